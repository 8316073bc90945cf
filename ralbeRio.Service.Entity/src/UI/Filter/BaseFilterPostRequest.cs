/*
 * Request body for creating a filter, with the same title, condition list and filter type as the
 * patch request but no Id. It declares no route and returns no response body.
 */
namespace ralbeRio.Service.Entity.UI.Filter
{
    using ZALNETIA.Common.Constants;
    using ralbeRio.Service.Entity.Common.Interfaces;
    using ServiceStack.ServiceHost;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;

    public class BaseFilterPostRequest : IRequestDto, IReturnVoid
    {
        [DataMember(Name = "Title")]
        [Description("The title of the filter")]
        public string Title { get; set; }

        [DataMember(Name = "Conditions")]
        [Description("An array of the conditions")]
        public List<ConditionItem> Conditions { get; set; }

        [DataMember(Name = "FilterType")]
        public FilterType FilterType { get; set; }
    }
}
