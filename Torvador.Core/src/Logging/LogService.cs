/*
 * Appends timestamped error lines to Error.log in a Torvador folder under the user's roaming
 * application data folder, creating the folder on demand. LogError swallows every exception, so a
 * failure to log never reaches the caller. Filename returns an empty string when the folder cannot
 * be resolved or created.
 */
using System;
using System.IO;

namespace Torvador.Core.Logging
{
    public static class LogService
    {
        public static string Filename
        {
            get
            {
                try
                {
                    return Path + "\\Error.log";
                }
                catch
                {
                   return string.Empty;
                }
            }
        }

        private static string Path
        {
            get
            {
                string appData = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string outPath = appData + "\\Torvador";

                if (!Directory.Exists(outPath))
                {
                    Directory.CreateDirectory(outPath);
                }

                return outPath;
            }
        }

        public static void LogError(string message)
        {
            try
            {
                // AppendText creates the file when it does not exist; an empty Filename makes it
                // throw, and that is swallowed below.
                StreamWriter sw = File.AppendText(Filename);
                // Each line is DateTime.Now in current-culture format, a space, the message and a
                // '\n' line end.
                sw.Write("{0} {1}\n", DateTime.Now, message);
                sw.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
