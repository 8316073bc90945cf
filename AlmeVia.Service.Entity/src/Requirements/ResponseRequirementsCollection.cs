/*
 * Describes the body returned by both requirement list requests: paging metadata together with an
 * array of single-requirement responses.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using System.Collections.Generic;
using System.ComponentModel;

namespace AlmeVia.Service.Entity.Requirements
{
    #region Responses

    /// <summary>
    /// Overrides the base class's Metadata and Results only to attach ApiMember documentation to
    /// each of them in the generated API description.
    /// </summary>
    public class ResponseRequirementsCollection : CollectionResponseBase<ResponseSingleRequirement>
    {
        [ApiMember(Name="Metadata", Description="Metadata about the requirement list", ParameterType = "body", DataType="Metadata", IsRequired=true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        [ApiMember(Name="Results", Description="An array of requirements", ParameterType = "body", DataType="List", IsRequired=true)]
        public override ResponseSingleRequirement[] Results { get; set; }
    }

    #endregion
}
