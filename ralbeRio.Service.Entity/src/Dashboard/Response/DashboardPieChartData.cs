/*
 * A named pie series. The contract names differ in case: Name is used for the series and lowercase
 * data for its list of slices.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    [DataContract]
    public class DashboardPieChartData : IResponseDto
    {
        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "data")]
        public List<DashboardPieChartDataItem> Data { get; set; }
    }
}
