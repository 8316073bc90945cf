using System.Collections.Generic;
using ReportEngine.Entity;

namespace ReportEngine.Reports.Contracts
{
    /// <summary>
    /// A report whose columns are laid out at run time from the requested fields.
    /// </summary>
    public interface IAdHocReport
    {
        void PrepareHeaders(IEnumerable<ReportColumnInfo> columnInfos);
    }
}
