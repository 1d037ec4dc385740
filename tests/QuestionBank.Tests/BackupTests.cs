using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using QuestionBank.Class;
using Xunit;

namespace QuestionBank.Tests
{
    // ClsBackup.Backup prunes the Backup folder with DeleteOldFiles, keeping the ten newest files.
    public class BackupTests
    {
        [Fact]
        public void PruningKeepsTenOfTwelveBackups()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            try
            {
                for (int i = 0; i < 12; i++)
                {
                    File.WriteAllText(Path.Combine(folder, "qb" + i + ".mdb"), "");
                }
                // The constructor reads App.dataPath, which needs WPF: the folder is set directly.
                var backup = (ClsBackup)FormatterServices.GetUninitializedObject(typeof(ClsBackup));
                typeof(ClsBackup).GetField("backupFolderName", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(backup, folder);

                backup.DeleteOldFiles();

                Assert.Equal(10, Directory.GetFiles(folder, "*.mdb").Length);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
