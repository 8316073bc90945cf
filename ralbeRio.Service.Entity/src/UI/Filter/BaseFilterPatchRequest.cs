/*
 * Request body for updating a filter, carrying the new title, condition list and filter type
 * together with the Id of the filter to change. It declares no route of its own, and as
 * IReturnVoid it returns no response body.
 */
namespace ralbeRio.Service.Entity.UI.Filter
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    public class BaseFilterPatchRequest : IRequestDto, IEntityIdSpecificDto<int>, IReturnVoid
    {
        [DataMember(Name = "Title")]
        [Description("The title of the filter")]
        public string Title { get; set; }

        [DataMember(Name = "Conditions")]
        [Description("An array of conditions")]
        public List<ConditionItem> Conditions { get; set; }

        [DataMember(Name = "FilterType")]
        public FilterType FilterType { get; set; }

        /// <summary>
        /// Documented as a path parameter, so a route that uses this type needs an {Id}
        /// placeholder.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The ID of the filter to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }
}
