using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

namespace LabelPrint
{
    /// <summary>
    /// klasa implementuje obsluge standardów GS1 do kodowania i dekodowania GTIN i GIAI do wartości hexadecymlanych zgodnie z zasadami storwania wartości zakodowanych w znacznikach RFID
    /// </summary>
    public class GS1
    {
        #region Partitions
        /// <summary>
        /// partycje do zakodowania GIAI za pomoca schematu GIAI-96
        /// </summary>
        private static string[] Partition = {
            "000",
            "001",
            "010",
            "011",
            "100",
            "101",
            "110",
            "111"
        };

        /// <summary>
        /// alokacja bitów pola Company Prefix dla schematu GIAI
        /// </summary>
        private static int[] CompanyPrefixLengthBits = {
            40,
            37,
            34,
            30,
            27,
            24,
            20
        };

        /// <summary>
        /// alokacja digitów pola Company Prefix dla schematu GIAI
        /// </summary>
        private static int[] CompanyPrefixLengthDigits = {
            12,
            11,
            10,
            9,
            8,
            7,
            6
        };

        /// <summary>
        /// alokacja bitów pola Asset Reference dla schematu GIAI
        /// </summary>
        private static int[] AssetRefLengthBits = {
            42,
            45,
            48,
            52,
            55,
            58,
            62
        };

        /// <summary>
        /// alokacja digitów pola Asset Reference dla schematu GIAI
        /// </summary>
        private static int[] AssetRefLengthDigits = {
            13,
            14,
            15,
            16,
            17,
            18,
            19
        };

        static readonly Dictionary<int, string> SGTINPartitionValues = new Dictionary<int, string>
        {
            { 12, "000" }, { 11, "001" }, { 10, "010" }, { 9, "011" }, { 8, "100" }, { 7, "101" }, { 6, "110" }
        };
        static readonly Dictionary<string, int> SGTINPartitionValuesRev = new Dictionary<string, int>
        {
            { "000", 12 }, { "001", 11 }, { "010", 10 }, { "011", 9 }, { "100", 8 }, { "101", 7 }, { "110", 6 }
        };

        static readonly Dictionary<int, int> SGTINCompanyPrefixBits = new Dictionary<int, int>
        {
            { 12, 40 }, { 11, 37 }, { 10, 34 }, { 9, 30 }, { 8, 27 }, { 7, 24 }, { 6, 20 }
        };
        static readonly Dictionary<int, int> SGTINCompanyPrefixBitsRev = new Dictionary<int, int>
        {
            { 40, 12 }, { 37, 11 }, { 34, 10 }, { 30, 9 }, { 27, 8 }, { 24, 7 }, { 20, 6 }
        };


        static readonly Dictionary<int, int> SGTINItemReferenceBits = new Dictionary<int, int>
        {
            { 1, 4 }, { 2, 7 }, { 3, 10 }, { 4, 14 }, { 5, 17 }, { 6, 20 }, { 7, 24 }
        };


        #endregion //Partitions

        /// <summary>
        /// dekodowanie wartości hexadecimalnej zapisanej w tagu do wartości sGTIN
        /// </summary>
        /// <param name="SGTINhex">wartość hexadecimalna</param>
        /// <returns>sGTIN lub null jeśli błędne dane</returns>
        public static sGTIN SGTINhex2GTIN(string SGTINhex)
        {
            string GTIN;
            // Non-hex characters make short.Parse throw; only a string that expands to exactly 96
            // bits, i.e. 24 hex digits, gets past the next check.
            string bin = HexToBin(SGTINhex);
            if (bin.Length != 96)
                return null;
            // The first byte must hold the SGTIN-96 header 0x30.
            string h = bin.Substring(0, 8);
            if (h != "00110000")
                return null;
            string partition = bin.Substring(11, 3);
            // A partition of "111" is not in the table and makes the lookup throw rather than
            // return null.
            int companyPrefixlengthDigit = SGTINPartitionValuesRev[partition];
            string companyPrefixHex = bin.Substring(14, SGTINCompanyPrefixBits[companyPrefixlengthDigit]);
            // The item reference field is 44 bits minus the company prefix width, so prefix and
            // item reference together always fill 44 bits after the partition. Its digits, 13 less
            // the prefix digits, start with the indicator digit.
            string itemReferenceHex = bin.Substring(14 + SGTINCompanyPrefixBits[companyPrefixlengthDigit], 44 - companyPrefixHex.Length);
            string itemReference = Convert.ToInt64(itemReferenceHex, 2).ToString().PadLeft(13 - companyPrefixlengthDigit, '0');
            string leadingDigit = itemReference.Substring(0, 1);
            // Skips to the last 38 bits: with 14 header bits, the prefix width and 44 combined
            // bits, the offset always comes to 58.
            string serialHex = bin.Substring(14 + SGTINCompanyPrefixBits[companyPrefixlengthDigit] + 1 + 96 - 38 - 14 - 1 - companyPrefixHex.Length);

            // The indicator digit leads, so the 13 digits before the check digit are handed to
            // dajCyfreKontrolnaGtin, which only accepts length 13.
            GTIN = leadingDigit
                + Convert.ToInt64(companyPrefixHex, 2).ToString().PadLeft(SGTINCompanyPrefixBitsRev[companyPrefixHex.Length], '0')
                + itemReference.Substring(1);
            GTIN += dajCyfreKontrolnaGtin(GTIN).ToString();

            return new sGTIN()
            {
                Gtin = GTIN,
                Serial = Convert.ToInt64(serialHex, 2)
            };


        }

        /// <summary>
        /// koduje numer GTIN i numer seryjny do ciągu hexadecymalnego
        /// 
        /// </summary>
        /// <param name="GTIN">numer GTIN</param>
        /// <param name="Serial">seryjny numer produktu</param>
        /// <returns>ciąg hexadecymalny zakodowany zgodnie ze standardem SGTIN</returns>
        public static string GTIN2SGTINhex(string GTIN, int CompanyPrefixLength, long Serial)
        {
            string CompanyPrefix = "";
            string ItemReference = "";
            string LeadingDigit = "";
            switch (GTIN.Length)
            {
                case 13 : //Ean 13 
                    CompanyPrefix = GTIN.Substring(0, CompanyPrefixLength);
                    // The item reference takes the digits between the prefix and the check digit;
                    // e.g. a 13-digit GTIN with a 7-digit prefix gives 5 digits, and the last
                    // digit is dropped.
                    ItemReference = GTIN.Substring(CompanyPrefixLength, 13 - CompanyPrefixLength - 1);
                    LeadingDigit = "0";
                    
                    break;
                case 14 : //EAN 14 
                    // For a 14-digit GTIN the first digit is the indicator and is carried
                    // separately as LeadingDigit.
                    CompanyPrefix = GTIN.Substring(1, CompanyPrefixLength);
                    ItemReference = GTIN.Substring(CompanyPrefixLength + 1, 13 - CompanyPrefixLength - 1);
                    LeadingDigit = GTIN.Substring(0, 1);
                    break;
                default:
	                return null;
            }
            string bin = "";
            // dodatnie nagłówka i filtra
            bin += "00110000";
            // Filter value 1 is fixed for every tag written here.
            bin += "001";

            //pole patryycji
            bin += SGTINPartitionValues[CompanyPrefixLength];

            //pole company prefixu
            bin += Convert.ToString(long.Parse(CompanyPrefix), 2).PadLeft(SGTINCompanyPrefixBits[CompanyPrefixLength], '0');

            // pole item referencji 
            bin += Convert.ToString(long.Parse(LeadingDigit + ItemReference), 2).PadLeft(SGTINItemReferenceBits[(LeadingDigit + ItemReference).Length], '0');

            //pole seryjnego
            bin += Convert.ToString(Serial, 2).PadLeft(38, '0');

            return BinToHex(bin);
        }

        #region util

        /// <summary>
        /// konwersja ciągu dwójkowego do postaci hexadecymalnej
        /// </summary>
        /// <param name="bin">ciąg dwójkowy</param>
        private static string BinToHex(string bin)
        {
            // Only whole groups of 4 bits are converted; any leftover bits are dropped.
            int charCount = bin.Length / 4;
            StringBuilder hex = new StringBuilder(charCount);
            for (int i = 0; i < charCount; i++)
            {
                hex.Append(Convert.ToInt32(bin.Substring(i * 4, 4), 2).ToString("X"));
            }
            return hex.ToString();
        }

        /// <summary>
        /// konwersja postaci ciągu hexadecymalnego do układu dwójkowego
        /// </summary>
        /// <param name="hex">ciąg hexadecymalny z oblczonymi paramatrami zwyklem stałymi dłogiem 24 znaków</param>
        private static string HexToBin(string hex)
        {
            var bin = new StringBuilder();
            for (int i = 0; i < hex.Length; i++)
            {
                short val = short.Parse(hex[i].ToString(), NumberStyles.HexNumber);
                bin.Append(Convert.ToString(val, 2).PadLeft(4, '0'));
            }
            return bin.ToString();
        }

        #endregion

        /// <summary>
        /// obliczanie cyfry kontrolnej GTIN
        /// </summary>
        public static int dajCyfreKontrolnaGtin(string gtin)
        {
            if (gtin.Length == 13)
            {
                // Digits in even positions (0, 2, 4, …) are weighted by 3 and the rest by 1,
                // counting from the left of a 13-digit string.
                int c = int.Parse(gtin[1].ToString()) + int.Parse(gtin[3].ToString()) + int.Parse(gtin[5].ToString()) + int.Parse(gtin[7].ToString()) + int.Parse(gtin[9].ToString()) + int.Parse(gtin[11].ToString())
                        + 3 * (int.Parse(gtin[0].ToString()) + int.Parse(gtin[2].ToString()) + int.Parse(gtin[4].ToString()) + int.Parse(gtin[6].ToString()) + int.Parse(gtin[8].ToString()) + int.Parse(gtin[10].ToString()) + int.Parse(gtin[12].ToString()));
                c = c % 10;
                // The outer modulo turns a remainder of 0 into check digit 0 instead of 10.
                c = (10 - c) % 10;
                return c;
            }
            else
                return -1;
        }

        /// <summary>
        /// koduje GIAI i numer seryjny do ciągu hexadecymalnego
        /// 
        /// </summary>
        /// <param name="GIAI">Code GIAI</param>
        /// <param name="Serial">seryjny numer produktu</param>
        /// <returns>ciąg hexadecymalny zakodowany zgodnie ze standardem GIAI</returns>
        public static string ConvertGIAIToEPCHex(string GIAI, long Serial)
        {
            // Always 0, so partition "000" with a 12-digit company prefix and a 13-digit asset
            // reference is used, and the partition check below never rejects anything.
            int company_prefix_length = 0;
            StringBuilder bin = new StringBuilder(96);

            // dodatnie nagłówka i filtra
            bin.Append("00110100");
            bin.Append("000");

            // dodatnie partycji
            if (company_prefix_length < 0 || company_prefix_length > 6)
                return null; // długość kodu nie pozwolona
            bin.Append(Partition[company_prefix_length]);

            // tworzenie joednolitego kodu
            string giai = GIAI.Replace("/", "");
            // The serial is appended as at least 9 digits, so everything after the first 12 digits
            // becomes the asset reference.
            giai += Serial.ToString().PadLeft(9, '0');

            // przetwarzanie kodu
            long cp = long.Parse(giai.Substring(0, CompanyPrefixLengthDigits[company_prefix_length]));
            string wsCp = Convert.ToString(cp, 2);

            wsCp = wsCp.PadLeft(CompanyPrefixLengthBits[company_prefix_length], '0');
            // dodanie client id do kodu
            bin.Append(wsCp);

            // dodanie assetReferencji
            long ar = long.Parse(giai.Substring(CompanyPrefixLengthDigits[company_prefix_length], giai.Length - CompanyPrefixLengthDigits[company_prefix_length]));
            string wsAr = Convert.ToString(ar, 2);
            // An asset reference wider than its field does not fit in 96 bits.
            if (wsAr.Length > AssetRefLengthBits[company_prefix_length])
                return null;
            wsAr = wsAr.PadLeft(AssetRefLengthBits[company_prefix_length], '0');
            bin.Append(wsAr);

            // konwersja kodu dwójkowego na hexadecymalny
            return BinToHex(bin.ToString());
        }

        /// <summary>
        /// kodowanie kodu EPCHex(postaci hexadecymalnej) na klasę Pallet
        /// 
        /// </summary>
        /// <param name="hex">ciąg hexadecymalny zakodowany zgodnie ze standardem GIAI</param>
        /// <returns>Pallet z polami serial i Code</returns>
        public static Pallet ConvertEPCHexToGIAI(string hex, int giaiLength)
        {
            // Only the 24-hex-digit, 96-bit form is decoded.
            if (hex.Length != 24)
                return null;

            // konwersja postaci hex do postaci dwójkowej
            string bin = HexToBin(hex);
            // sprawdzenie nagłówka
            if (!bin.StartsWith("00110100"))
                return null;

            // wyliczenie długości kodu kompanii
            int company_prefix_length = Convert.ToInt32(bin.Substring(11, 3), 2);
            // Partition 7 has no entry in the allocation tables.
            if (company_prefix_length == 7)
                return null;
            // pobranie kodu kompanii
            string company_prefix = bin.Substring(14, CompanyPrefixLengthBits[company_prefix_length]);
            long companyCode = Convert.ToInt64(company_prefix, 2);

            // pobranie kodu assetreference włącznie z seriaql number
            string assetCode = bin.Substring(14 + CompanyPrefixLengthBits[company_prefix_length], AssetRefLengthBits[company_prefix_length]);
            long assetRefCode = Convert.ToInt64(assetCode, 2);

            // połączenie części assed reference z seriaql number
            string serialCode = companyCode.ToString().PadLeft(CompanyPrefixLengthDigits[company_prefix_length], '0') + assetRefCode.ToString().PadLeft(giaiLength, '0');


            return new Pallet()
            {
                Code = serialCode.Substring(0, 18),
                Serial = long.Parse(serialCode.Substring(18))
            };
        }




    }

    public class sGTIN
    {
        public string Gtin { get; set; }
        public long Serial { get; set; }
    }

    public class Pallet
    {
        public string Code { get; set; }
        public long Serial { get; set; }
    }
}
