-- Schema of EtLog.db, the program's local database (see ModelEtLog.ssdl). The build makes an
-- EtLog.db from it beside each program that has none; DBUpdater adds what an older file lacks.
CREATE TABLE [Countries] (id integer PRIMARY KEY AUTOINCREMENT NOT NULL, code nvarchar, name nvarchar);
CREATE TABLE [Products] (prod_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, prod_name nvarchar, prod_gtin nvarchar, prod_basegtin nvarchar, prod_numberinpackage int, prod_sscc nvarchar, prod_symbol nvarchar, prod_jim nvarchar, prod_netweight numeric(18,4), prod_numberofitems int, prod_nsn nvarchar, prod_shelflife int, prod_shelflifeunit int, prod_description nvarchar, prod_weight numeric(18,4), prod_tareweight numeric(18,4), prod_numberinset int, prod_length numeric(18,4), country_id integer REFERENCES [Countries] (id));
CREATE TABLE [Companies] (com_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, com_symbol nvarchar, com_short_name nvarchar, com_long_name nvarchar, com_addr_street nvarchar, com_addr_city nvarchar, com_addr_zip nvarchar, com_gln nvarchar, com_email nvarchar, com_tel nvarchar, com_fax nvarchar, com_location nvarchar, com_www nvarchar, com_nip nvarchar, com_image nvarchar, com_country nvarchar);
CREATE TABLE [LabelsLog] (log_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, log_sscc nvarchar, log_date datetime, log_product nvarchar, log_company nvarchar, log_template nvarchar, log_count int);
CREATE TABLE [NIFs] (nif_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, nif_value nvarchar, nif_active bit);
CREATE TABLE [SSCCCounters] (cnt_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, cnt_nif_id integer NOT NULL REFERENCES [NIFs] (nif_id), cnt_prefix_digit nvarchar, cnt_value integer NOT NULL, cnt_active bit NOT NULL);
CREATE TABLE [Mix] (mix_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, mix_sscc nvarchar);
CREATE TABLE [GTINs] (gts_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, gts_gtin nvarchar, gts_mix_id integer REFERENCES [Mix] (mix_id));
CREATE TABLE [AIs] (ais_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, ais_ai nvarchar, ais_value nvarchar, ais_gts_id integer REFERENCES [GTINs] (gts_id));
CREATE TABLE [ProductImportColumns] (col_id integer PRIMARY KEY AUTOINCREMENT NOT NULL, col_name nvarchar, col_description nvarchar, col_index int NOT NULL, col_exists bit, col_help nvarchar);
