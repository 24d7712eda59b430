/*
 * Prints a text block to a chosen printer through one shared PrintDocument, and can wrap text into
 * fixed-width rows first. SetPrinter picks the printer and sets a ready flag. Print checks that
 * flag, keeps the text in a field and hooks OnPrintPage for a single job, and OnPrintPage draws
 * that text and unhooks itself. FormatText counts double-byte characters as two columns when it
 * breaks rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows;

namespace Common
{
    internal sealed class PrinterService
    {
        private static PrinterService instance;
        private System.Drawing.Printing.PrintDocument printDoc;
        private List<string> printers;
        private string printInfo;
        bool printerReady = true;

        internal static PrinterService Instance()
        {
            // Creates the shared instance on first call and returns that same one on every later
            // call.
            return (instance == null) ? (instance = new PrinterService()) : instance;
        }

        public PrinterService()
        {
            printDoc = new System.Drawing.Printing.PrintDocument();
            // StandardPrintController sends pages without the progress dialog that the default
            // controller shows.
            printDoc.PrintController = new System.Drawing.Printing.StandardPrintController();
        }

        public List<string> GetInstalledPrinters()
        {
            // Builds a fresh list on each call, replacing the one held in the field.
            printers = new List<string>();
            foreach (string printer in System.Drawing.Printing.PrinterSettings.InstalledPrinters)
            {
                printers.Add(printer);
            }
            return printers;
        }

        public void SetPrinter(string printerName)
        {
            if (printerName != null && printerName != String.Empty)
            {
                this.printDoc.PrinterSettings.PrinterName = printerName;
                printerReady = true;
            }
            else
            {
                // A null or empty name keeps the previous printer name but blocks Print until a
                // non-empty name is set; the flag starts true, so the default printer works before
                // any call.
                printerReady = false;
            }
        }

        public void Print(string text)
        {
            if (printerReady)
            {
                // Kept in a field because OnPrintPage reads the text from here, not from its
                // arguments.
                this.printInfo = text;
                // OnPrintPage removes this subscription on its first page, so each Print call adds
                // exactly one handler and an earlier job cannot draw twice.
                this.printDoc.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
                this.printDoc.Print();
            }
            else
            {
                MessageBox.Show(lanvalin.ui.vip_Sell.StringDecryptor.DecodeString(1250636940), lanvalin.ui.login.StringDecoder.DecodeString(1250637017), MessageBoxButton.OK);
            }
        }

        private void OnPrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            // HasMorePages is never set, so each job prints one page with the text drawn at the
            // top-left in a 9-point font.
            this.printDoc.PrintPage -= new System.Drawing.Printing.PrintPageEventHandler(this.OnPrintPage);
            using (System.Drawing.Font font = new System.Drawing.Font(lanvalin.ui.setting.StringDecoder.DecodeString(1250636932), 9))
            {
                e.Graphics.DrawString(this.printInfo,
                                      font,
                                      System.Drawing.Brushes.Black,
                                      0,
                                      0
                                      );
            }
            e.Graphics.Dispose();
        }

        public string FormatText(string text)
        {
            if (text == null)
            {
                return string.Empty;
            }
            // With single-width text, the 28th character moves the count from 27 to 28, so the
            // first newline goes before it: 27 characters on the first row, then 28 on each later
            // row.
            int row_width = 28;
            int char_count = 0;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < text.Length; )
            {
                int row = char_count / row_width;
                // A character counts as double width when the system default encoding needs more
                // than one byte for it.
                if(Encoding.Default.GetBytes(text.Substring(i,1)).Length > 1)
                {
                    char_count+=2;
                }
                else
                {
                    char_count+=1;
                }
                // A newline goes in when the count reaches or steps past a multiple of 28; a
                // double-width character stepping from 27 to 29 goes on the next row.
                if (char_count / row_width != row)
                {
                    sb.Append('\n');
                }
                sb.Append(text[i]);
                i++;
            }
            return sb.ToString();
        }

        public string GetLabelText()
        {
            return lanvalin.ui.login.StringDecoder.DecodeString(1250636933);
        }

        public string GetVersionText()
        {
            return Lookup.StringResolver.GetString(1250636952);
        }
    }
}
