// Stands in for CrystalDecisions.CrystalReports.Engine.Database, Tables and Table: the report's database tables
// and their logons. Without the report engine a loaded report lists no tables.
using System.Collections;
using System.Collections.Generic;
using CrystalDecisions.Shared;

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Database
    {
        public Database()
        {
            Tables = new Tables();
        }

        public Tables Tables { get; private set; }
    }

    public class Tables : IEnumerable
    {
        private readonly List<Table> _tables = new List<Table>();

        public int Count
        {
            get { return _tables.Count; }
        }

        public IEnumerator GetEnumerator()
        {
            return _tables.GetEnumerator();
        }
    }

    public class Table
    {
        private TableLogOnInfo _logOnInfo = new TableLogOnInfo();

        public TableLogOnInfo LogOnInfo
        {
            get { return _logOnInfo; }
        }

        public void ApplyLogOnInfo(TableLogOnInfo logonInfo)
        {
            _logOnInfo = logonInfo;
        }
    }
}
