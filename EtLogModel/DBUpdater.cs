using NorveNex;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SQLite;
using System.Linq;

namespace EtLogModel
{
    public class DBUpdater
    {
        /// <summary>
        /// Order matters: the Countries table must exist before ImportCountries seeds it, while the
        /// later calls do not depend on each other.
        /// </summary>
        public void DBUpdate()
        {
            TableUpdate<LabelsLog>("Countries");
            ImportCountries();
            TableUpdate<Products>("Products");
            TableUpdate<Companies>("Companies");
            TableUpdate<LabelsLog>("LabelsLog");
        }

        /// <summary>
        /// TableName picks both the SQLite table and the model class that supplies the columns; T
        /// is used only to read the entity key names when the table is created.
        /// </summary>
        private void TableUpdate<T>(string TableName) where T : class
        {
            try
            {
                int rowCount = 0;
                // The name is bound as a parameter, so the count is 1 when the table exists and 0
                // otherwise.
                string sqlCheckTable = "SELECT count(name) FROM sqlite_master WHERE type='table' AND name=@name;";
                string sqlTable = string.Format("PRAGMA table_info([{0}]);", TableName);
                List<RecordInfo> myHeaders = new List<RecordInfo>();
                // The columns that the model class asks for, without its navigation properties.
                List<System.Reflection.PropertyInfo> properties = Type.GetType("EtLogModel." + TableName).GetProperties().Where(p => !p.GetGetMethod().IsVirtual).ToList();

                // Each step opens the connection and closes it afterwards, so every Open call
                // below meets a closed connection.
                using (var cn = new System.Data.SQLite.SQLiteConnection(string.Format("data source={0}/EtLog.db", TaltaLin.Config.Get("AppPath"))))
                {
                    var cmd = new SQLiteCommand(sqlCheckTable, cn);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandTimeout = 120;
                    cmd.Parameters.AddWithValue("@name", TableName);
                    cn.Open();
                    var tableExists = int.Parse(cmd.ExecuteScalar().ToString());
                    cn.Close();

                    if (tableExists == 0)
                    {
                        var objectContext = ((System.Data.Entity.Infrastructure.IObjectContextAdapter)DataObjects.DbContext).ObjectContext;
                        var sample = objectContext.CreateObjectSet<T>();
                        // Any property whose name matches a key member or the literal id, compared
                        // case-sensitively, gets PRIMARY KEY AUTOINCREMENT NOT NULL.
                        var sKeyList = sample.EntitySet.ElementType.KeyMembers.Select(k => k.Name).Concat(new string[] { "id" }); //MÓJ CELOWY HACK - DOPISZĘ ID DO KLUCZY

                        string sFieldList = string.Empty;
                        foreach (System.Reflection.PropertyInfo prop in properties)
                        {
                            // Nullable types are unwrapped to their argument, so an int? property
                            // maps through System.Int32 to int, just as a plain int would.
                            System.Type curType = prop.PropertyType.GetGenericArguments().Count() > 0 ? prop.PropertyType.GetGenericArguments()[0] : prop.PropertyType;
                            // Each property adds its name, SQLite type and key clause,
                            // comma-separated; a string property code that is not a key gives
                            // "code nvarchar " with a trailing space.
                            sFieldList += (string.IsNullOrEmpty(sFieldList) ? "" : ", ") + string.Format("{0} {1} {2}", prop.Name, TypeMapToSQLite(curType.FullName), sKeyList.Contains(prop.Name) ? "PRIMARY KEY AUTOINCREMENT NOT NULL" : "");
                        }

                        string sSqlCreate = string.Format("CREATE TABLE [{0}] ({1});", TableName, sFieldList);
                        cmd = new SQLiteCommand(sSqlCreate, cn);
                        cmd.CommandType = System.Data.CommandType.Text;
                        cmd.CommandTimeout = 120;
                        cn.Open();
                        tableExists = cmd.ExecuteNonQuery();
                        cn.Close();
                    }

                    // Runs for both new and existing tables, so a table just created is read back
                    // and every column is found present.
                    cmd = new SQLiteCommand(sqlTable, cn);
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandTimeout = 120;
                    cn.Open();
                    var reader = cmd.ExecuteReader();
                    if (rowCount == 0)
                    {

                        if (reader.Read())
                        {
                            do
                            {
                                myHeaders.Add(new RecordInfo()
                                {
                                    DfltValue = reader.GetValue(reader.GetOrdinal("dflt_value")).ToString(),
                                    Name = reader.GetValue(reader.GetOrdinal("name")).ToString(),
                                    NotNull = reader.GetValue(reader.GetOrdinal("notnull")).ToString() != "0",
                                    Type = reader.GetValue(reader.GetOrdinal("type")).ToString()
                                });
                                rowCount++;
                            }
                            while (reader.Read());
                        }
                        // The reader is closed, but the connection stays open for the ALTER
                        // statements that follow.
                        reader.Close();
                        cmd.Dispose();

                        foreach (System.Reflection.PropertyInfo prop in properties)
                        {
                            // Column names are matched exactly against property names, so a column
                            // that differs only in case counts as missing.
                            if (myHeaders.Find(p => p.Name == prop.Name) == null)
                            {
                                System.Type curType = prop.PropertyType.GetGenericArguments().Count() > 0 ? prop.PropertyType.GetGenericArguments()[0] : prop.PropertyType;
                                // New columns use the same type map but never a key clause, and
                                // existing rows hold NULL in them.
                                cmd = new SQLiteCommand(string.Format("alter table {2} add column {0} {1}", prop.Name, TypeMapToSQLite(curType.FullName), TableName), cn);
                                cmd.CommandType = System.Data.CommandType.Text;
                                cmd.CommandTimeout = 120;
                                cmd.ExecuteNonQuery();
                                cmd.Dispose();
                            }
                        }

                    }
                    cn.Close();
                }

            }
            catch (Exception ex)
            {
                // Catching here confines a failure to this table, and DBUpdate still runs the
                // remaining updates.
                NorveNex.Tools.LogErr(ex);
            }
        }

        /// <summary>
        /// Seeds countries from countries.csv in the program folder, but only while the table is
        /// empty. Otherwise it renames code 528, where there is one.
        /// </summary>
        private void ImportCountries()
        {
            // Load brings the rows into the context's local cache; Count then asks the database
            // how many rows the table holds.
            DataObjects.DbContext.Countries.Load();
            if (DataObjects.DbContext.Countries.Count() == 0)
            {
                using (var reader = new System.IO.StreamReader(System.IO.Path.Combine(TaltaLin.Config.Get("AppPath"), "countries.csv"), System.Text.Encoding.GetEncoding("UTF-8")))
                {
                    // Fields are split on commas and parsed with the invariant culture, while the
                    // file text itself is decoded by the UTF-8 reader above.
                    var config = new CsvHelper.Configuration.CsvConfiguration(System.Globalization.CultureInfo.InvariantCulture)
                    {
                        Delimiter = ",",
                        Encoding = System.Text.Encoding.Default
                    };

                    using (var csv = new CsvHelper.CsvReader(reader, config))
                    {
                        try
                        {
                            // ToList reads the whole file before any row is added, so a malformed
                            // row throws into the catch with nothing added.
                            var records = csv.GetRecords<Countries>().ToList();
                            foreach (var record in records)
                            {
                                // Only code and name are copied into a fresh entity, so any other
                                // column in the file is not stored.
                                var country = new Countries()
                                {
                                    code = record.code,
                                    name = record.name
                                };
                                DataObjects.DbContext.Countries.Add(country);
                                Console.WriteLine(country.name);
                            }
                            // All rows are saved in one call; if it fails, the error is logged,
                            // the table stays empty and the import is tried again on the next
                            // update.
                            DataObjects.DbContext.SaveChanges();
                        }
                        catch (Exception ex)
                        {
                            Tools.LogErr(ex);
                        }
                    }
                }
            }
            else
            {
                //zmienimy nazwę z Holland na Niderlandy
                Countries c = DataObjects.DbContext.Countries.Where(x => x.code == "528").FirstOrDefault();
                if (c != null)
                {
                    c.name = "Niderlandy";
                    DataObjects.DbContext.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Maps a CLR full type name to a SQLite column type; any name not listed, such as
        /// System.DateTime or System.Boolean, falls back to nvarchar.
        /// </summary>
        private string TypeMapToSQLite(string CLRType)
        {
            switch (CLRType)
            {
                case "System.String":
                    return "nvarchar";
                case "System.Int64":
                    return "integer";
                case "System.Int32":
                    return "int";
                case "System.Decimal":
                    return "numeric(18,4)";
                default:
                    return "nvarchar";
            }
        }

    }
    public class RecordInfo
    {
        public string Name;
        public string Type;
        public bool NotNull;
        public string DfltValue;

    }

}
