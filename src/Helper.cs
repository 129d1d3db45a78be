/*
 * Appends timestamped lines to daily text log files and purges old files from a directory. The
 * two-argument WriteLog picks today's yyyyMMdd.txt name and hands off to the three-argument
 * overload, which normalizes the directory path and file name before appending. DeleteLog removes
 * a file once its creation time, last write time or name date is more than the given number of
 * days old.
 */
using System; 
using System.IO;

namespace DeleteLogFile
{
    public class Helper
    {
        //写日志
        public static void WriteLog(string strMsg, string strPath,string fileName)
        {
            string strDirctory = strPath;


            // Adds a separator only when one is missing, so "logs" and "logs/" give the same
            // prefix before the file name is appended.
            if (!(strDirctory.EndsWith("\\") || strDirctory.EndsWith("/")))
                strDirctory += Path.DirectorySeparatorChar;

            if (!Directory.Exists(strDirctory))
                Directory.CreateDirectory(strDirctory);

            if(fileName=="")
                fileName = DateTime.Now.ToString("yyyyMMdd")+".txt";

            if(!fileName.EndsWith(".txt"))
                fileName+=".txt";

            // Failures while appending are swallowed, so write errors never reach the caller.
            try
            {
                using StreamWriter sw = File.AppendText(strDirctory + fileName);
                sw.WriteLine("{0}：{1}", DateTime.Now.ToString("yyyyMMdd HH:mm:ss:fff"), strMsg);
                sw.Flush();
                sw.Close();
            }
            catch
            { }

        }

        //写日志
        public static void WriteLog(string strMsg, string strPath)
        {
            string fileName = DateTime.Now.ToString("yyyyMMdd") + ".txt";
            WriteLog(strMsg, strPath,fileName);
        }

        //删除日志
        public static void DeleteLog(string strPath, int days)
        {
            if (Directory.Exists(strPath))
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(strPath);
                FileInfo[] files = directoryInfo.GetFiles();
                foreach (FileInfo file in files)
                {
                    try
                    {
                        if (DateTime.Compare(file.CreationTime.AddDays(days), DateTime.Now) < 0)
                        {
                            file.Delete();
                        }

                        if (DateTime.Compare(file.LastWriteTime.AddDays(days), DateTime.Now) < 0)
                        {
                            file.Delete();
                        }

                        // The first eight characters must parse as yyyyMMdd; shorter or non-date
                        // names throw, and the catch skips to the next file.
                        if (DateTime.Compare(DateTime.ParseExact(file.Name.Substring(0, 8), "yyyyMMdd", null), DateTime.Now.AddDays(-days)) < 0)
                        {
                            file.Delete();
                        }
                    }
                    catch (Exception)
                    {
                        continue;
                    }
                }
            }
        }


    }
}
