// STAND-IN: replaces the Windows spooler's raw printing (a label printer is a device that
// cannot be had here). Instead of sending the bytes to the printer, it writes them to a file
// named after the printer, in the folder named by the ETLOG_RAW_PRINTER_DIR environment
// variable (the temporary folder when it is not set). Compiled into LabelPrint.
using System;
using System.IO;
using System.Text;

namespace LabelPrint
{
    public static class RawPrinterHelper
    {
        public static bool SendStringToPrinter(string printerName, string text)
        {
            string folder = Environment.GetEnvironmentVariable("ETLOG_RAW_PRINTER_DIR") ?? Path.GetTempPath();
            File.WriteAllBytes(Path.Combine(folder, printerName + ".prn"), Encoding.Default.GetBytes(text));
            return true;
        }
    }
}
