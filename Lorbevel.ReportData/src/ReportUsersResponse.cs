using System.Collections.Generic;
using static Lorbevel.ReportData.Entity.JsonClasses;

namespace Lorbevel.ReportData
{
    /// <summary>
    /// Reply of GetUsers: the users to pick from, as value (person id) and caption (name) pairs
    /// like the project list.
    /// </summary>
    public class ReportUsersResponse
    {
        public bool Success { get; set; }
        public string Msg { get; set; }
        public List<ReportDataValuesItem> Users { get; set; }
    }
}
