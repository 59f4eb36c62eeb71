/*
 * Holds what the camera reports about itself, and turns the database version text into a
 * translated display string carrying a date.
 */
using System;
using Torvador.Core.Helpers;

namespace FentaLix.Services
{
    public class Version
    {

        public string DatabaseVersion { get; set; }
        public string DatabaseVersionDisplay
        {
            get
            {
                try
                {
                    int startOffset = 2;
                    if (DatabaseVersion.StartsWith("SPP"))
                    {
                        startOffset = 3;
                    }

                    // First two digits are the year.
                    int year = 2000 + int.Parse(DatabaseVersion.Substring(startOffset, 2));

                    // Right after is month.
                    int month = int.Parse(DatabaseVersion.Substring(startOffset + 2, 2));

                    // Right after is the day.
                    int day = int.Parse(DatabaseVersion.Substring(startOffset + 4, 2));

                    DateTime date = new DateTime(year, month, day);

                    // The "/" in the pattern is replaced by the current culture's date separator.
                    return String.Format(TranslationHelper.GetText("FentaLix.MainForm.DatabaseVersionDisplay", null),
                                             date.ToString("dd/MM/yyyy"));
                }
                catch
                {
                    return String.Empty;
                }
            }
        }

        public string DistributorName { get; set; }

        public string DllVersion { get; set; }

        public double FirmwareVersion { get; set; }

        public string Map { get; set; }

        public ModuleName ModuleName { get; set; }

        /// <summary>
        /// Filled from the long serial number the device reports.
        /// </summary>
        public double SerialNumber { get; set; }
    }
}
