/*
 * Keeps timestamped copies of the data file in a Backup folder under App.dataPath and restores
 * them. The constructor creates the folder if needed. Backup copies the data file in and then
 * prunes the folder to the ten newest copies as ranked by BackupList. PeriodicBackup calls Backup
 * only when no copy exists or the newest is old enough. Restore copies a chosen file over the data
 * file and then deletes that file through the shared FileName.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuestionBank.Class
{
    class ClsBackup
    {
        private readonly string backupFolderName;
        /// <summary>
        /// Static, so it is shared by all instances; Restore sets it and DeleteFile reads it.
        /// </summary>
        private static string FileName { get; set; }

        public ClsBackup()
        {
            backupFolderName = Path.Combine(App.dataPath, "Backup");
            if (!Directory.Exists(backupFolderName))
            {
                Directory.CreateDirectory(backupFolderName);
            }
        }
        public void Backup()
        {
            string tarihDosya = "qb" + DateTime.Now.ToString("yyyyMMddHHmmss");
            string filename = tarihDosya + ".mdb";
            string destinationPath = Path.Combine(backupFolderName, filename);
            string sourcePath = Path.Combine(App.dataPath, App.ProgramData);
            File.Copy(sourcePath, destinationPath, true);
            DeleteOldFiles();
        }

        internal void Restore(string backupFile)
        {
            File.Copy(backupFile, Path.Combine(App.dataPath, App.ProgramData), true);
            FileName = backupFile;
            DeleteFile();
        }

        public void DeleteOldFiles()
        {
            List<FileProperty> bkList = BackupList();
            // BackupList is sorted newest first, so index 10 onward holds the older copies; with
            // 13 copies the last three are deleted.
            if (bkList.Count > 10)
            {
                for (int i = 10; i < bkList.Count; i++)
                {
                    File.Delete(bkList[i].FullPath);
                }
            }
        }
        internal List<FileProperty> BackupList()
        {
            var dir = Directory.EnumerateFiles(backupFolderName, "*.mdb");
            var bklist = new List<FileProperty>();
            foreach (var file in dir)
            {
                DateTime createTime = File.GetCreationTime(file);
                bklist.Add(new FileProperty() { FullPath = file, FileCreateTime = createTime });
            }
            bklist = bklist.OrderByDescending(x => x.FileCreateTime).ToList();
            return bklist;
        }

        internal void PeriodicBackup()
        {
            if (BackupList().Count != 0)
            {
                // This compares against midnight today. If the newest copy is from yesterday at
                // 15:00, adding a day gives today 15:00, which is not earlier, so nothing runs. If
                // it is from two days ago at 10:00, it gives yesterday 10:00 and a backup is made.
                if ((BackupList()[0].FileCreateTime).AddDays(1) < DateTime.Today)
                {
                    Backup();
                }
            }
            else
            {
                Backup();
            }
        }

        internal void DeleteFile()
        {
            if (File.Exists(FileName))
            {
                File.Delete(FileName);
            }
        }
    }

    class FileProperty
    {
        public DateTime FileCreateTime { get; internal set; }
        public string FullPath { get; internal set; }
    }
}
