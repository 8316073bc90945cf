/*
 * One named chart series, serialized with the lowercase member names name and data. Nullable
 * decimals let the series hold points that have no value.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    [DataContract]
    public class DashboardChartDataItem : IResponseDto
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "data")]
        public List<decimal?> Data { get; set; }
    }
}
