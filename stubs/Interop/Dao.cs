// Stand-in for the Access database engine's DAO type library (Microsoft.Office.Interop.Access.Dao),
// compiled only off Windows, where COM references can't be resolved. Holds only what WinDatabase.Repair calls.
using System.IO;

namespace Microsoft.Office.Interop.Access.Dao
{
    public class DBEngine
    {
        // Copies the source file to the target; no compaction is done.
        public void CompactDatabase(string SrcName, string DstName, object DstLocale, object Options, object SrcLocale)
        {
            File.Copy(SrcName, DstName);
        }
    }
}
