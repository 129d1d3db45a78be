/*
 * Writes one line to today's log and one to an example log in the given folder, deletes logs older
 * than the given days, then prints the remaining file names.
 */
using System;
using System.IO;
using DeleteLogFile;

namespace Example
{
    // Usage: dotnet run --project example -- FOLDER DAYS
    public class Program
    {
        public static void Main(string[] args)
        {
            string strPath = args[0];
            int days = int.Parse(args[1]);

            Helper.WriteLog("written to today's log", strPath);
            Helper.WriteLog("written to the example log", strPath, "example");
            Helper.DeleteLog(strPath, days);

            string[] files = Directory.GetFiles(strPath);
            // Sorting makes the printed order independent of the order the file system returns.
            Array.Sort(files);
            foreach (string file in files)
                Console.WriteLine(Path.GetFileName(file));
        }
    }
}
