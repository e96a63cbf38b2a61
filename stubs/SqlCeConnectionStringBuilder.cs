// Stand-in for SQL Server Compact's SqlCeConnectionStringBuilder: Microsoft.SqlServer.Compact is not served by
// NuGet here. It holds what ConfigEditor calls (the two constructors, Add, enumeration and ConnectionString,
// all from DbConnectionStringBuilder) and one property per keyword that the editor's defaults name, each with
// that keyword as its DisplayName.
using System.ComponentModel;
using System.Data.Common;
using System.Linq;

namespace System.Data.SqlServerCe
{
    public class SqlCeConnectionStringBuilder : DbConnectionStringBuilder
    {
        private static readonly string[] Keywords = { "Data Source", "Max Database Size", "Temp File Max Size", "Default Lock Timeout" };

        public SqlCeConnectionStringBuilder()
        {
        }

        public SqlCeConnectionStringBuilder(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// A known keyword is stored as spelled above, whatever its case in the connection string.
        /// </summary>
        public override object this[string keyword]
        {
            get { return base[Keywords.FirstOrDefault(k => k.Equals(keyword, StringComparison.OrdinalIgnoreCase)) ?? keyword]; }
            set { base[Keywords.FirstOrDefault(k => k.Equals(keyword, StringComparison.OrdinalIgnoreCase)) ?? keyword] = value; }
        }

        [DisplayName("Data Source")]
        public string DataSource
        {
            get { return ContainsKey("Data Source") ? Convert.ToString(this["Data Source"]) : string.Empty; }
            set { this["Data Source"] = value; }
        }

        [DisplayName("Max Database Size")]
        public int MaxDatabaseSize
        {
            get { return ContainsKey("Max Database Size") ? Convert.ToInt32(this["Max Database Size"]) : 0; }
            set { this["Max Database Size"] = value; }
        }

        [DisplayName("Temp File Max Size")]
        public int TempFileMaxSize
        {
            get { return ContainsKey("Temp File Max Size") ? Convert.ToInt32(this["Temp File Max Size"]) : 0; }
            set { this["Temp File Max Size"] = value; }
        }

        [DisplayName("Default Lock Timeout")]
        public int DefaultLockTimeout
        {
            get { return ContainsKey("Default Lock Timeout") ? Convert.ToInt32(this["Default Lock Timeout"]) : 0; }
            set { this["Default Lock Timeout"] = value; }
        }
    }
}
