/*
 * Response to CallTestFilterSettingsGetRequest, carrying the project's saved filters as a map from
 * string keys to combobox items.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Test
{
    [DataContract]
    [Api]
    public class CallTestFilterSettingsResponse : IResponseDto
    {
        /// <summary>
        /// Serialized under the name SavedFilters, and null unless it is set.
        /// </summary>
        [DataMember(Name = "SavedFilters")]
        public Dictionary<string, ComboboxItem> SavedFilters { get; set; }
    }
}
