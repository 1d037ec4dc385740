// Stand-in for the ADOX type library (Microsoft ADO Ext. 6.0 for DDL and Security), compiled only off
// Windows, where COM references can't be resolved. Holds only what CreateDatabase calls.
using System.Data.Common;
using System.IO;

namespace ADOX
{
    public class Catalog
    {
        // Makes the empty file named by the connection string's Data Source.
        public object Create(string ConnectString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = ConnectString };
            File.Create(builder["Data Source"].ToString()).Close();
            return null;
        }
    }
}
