/*
 * One pie slice, serialized as name and y. Y is an int, so fractional slice values cannot be
 * carried.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.Dashboard.Response
{
    [DataContract]
    public class DashboardPieChartDataItem : IResponseDto
    {
        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "y")]
        public int Y { get; set; }
    }
}
