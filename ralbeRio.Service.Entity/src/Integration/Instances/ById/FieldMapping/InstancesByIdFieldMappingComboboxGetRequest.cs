/*
 * GET request for the existing mappings of one integration instance, shaped for a combobox and
 * answered with ComboboxResponse. The instance Guid comes from the path and an optional
 * InternalEntityId from the query string.
 */
using System;
using System.ComponentModel;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;

namespace ralbeRio.Service.Entity.Integration.Instances.ById.FieldMapping
{
    [DataContract]
    [Api]
    [Route(
    "/integration/instances/{Id}/fieldmapping/combobox",
    "GET",
    Summary = "Returns a list of existing mappings.")]
    public class InstancesByIdFieldMappingComboboxGetRequest : IRequestDto, IEntityIdSpecificDto<Guid>, IReturn<ComboboxResponse>
    {
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", Description = "The unique identifier of the instance", ParameterType = "path", IsRequired = true)]
        public Guid Id { get; set; }

        /// <summary>
        /// Optional filter. When it is left out of the query it stays null, being a string.
        /// </summary>
        [DataMember(Name = "InternalEntityId")]
        [ApiMember(Name = "InternalEntityId", Description = "The unique identifier of the internal entity", ParameterType = "query", IsRequired = false)]
        public string InternalEntityId { get; set; }
    }
}
