/*
 * Summary of one filter, returned by the get-by-id route and, as list items, inside
 * ResponseFilterCollection.
 */
namespace ralbeRio.Service.Entity.UI.Filter
{
    using System.Runtime.Serialization;
    using ServiceStack.ServiceHost;
    using System.ComponentModel;
    using ralbeRio.Service.Entity.Common.Interfaces;

    [DataContract]
    [Api(Description = "Filter service")]
    public class FilterResponse : IEntityIdSpecificDto<int>, IResponseDto
    {
        [DataMember(Name = "Id")]
        [Description("The Id of the filter")]
        public int Id { get; set; }

        [DataMember(Name = "Name")]
        [Description("The name of the filter")]
        public string Name { get; set; }

        /// <summary>
        /// Carries the filter type as a string, while the requests and the full response use the
        /// FilterType enum.
        /// </summary>
        [DataMember(Name = "FilterType")]
        [Description("The type of the filter")]
        public string FilterType { get; set; }
    }
}
