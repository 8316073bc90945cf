/*
 * Request DTOs for fetching and deleting one requirement by ID within a project. A shared base
 * class carries the two path values, ProjectId and Id. The two subclasses differ only in their
 * ServiceStack route verb and return contract: GET returns a single requirement, and DELETE
 * declares no response body.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Requirements
{
    /// <summary>
    /// Holds the fields that both routes bind from the URL path, so a field added here changes GET
    /// and DELETE requests alike.
    /// </summary>
    [Api]
public class RequestRequirementByIdBase : IProjectSpecificDto, IIdentifiableDto, IRequestDto
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the requirement", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// There is one ApiMember per verb so that Id appears in the generated metadata for both
        /// the GET and the DELETE operation; a new verb on this base would need its own entry.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the requirement", ParameterType = "path", DataType = "int", IsRequired = true, Verb = "GET")]
        [ApiMember(Name = "Id", Description = "The ID of the requirement", ParameterType = "path", DataType = "int", IsRequired = true, Verb = "DELETE")]
        public int Id { get; set; }
    }
    /// <summary>
    /// The request to retrieve a single requirement from the product.
    /// </summary>
    [Route(
        "/api/v1/projects/{ProjectId}/requirements/{Id}",
        "GET",
        Summary = "Returns a requirement by its ID",
        Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Requirements</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequestRequirementById : RequestRequirementByIdBase, IReturn<ResponseSingleRequirement>
    {
    }

    /// <summary>
    /// The request to delete a requirement in the product.
    /// </summary>
    [Route(
        "/api/v1/projects/{ProjectId}/requirements/{Id}",
        "DELETE",
        Summary = "Deletes a requirement",
        Notes = "The requirement with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Requirements</i>. ")]
    [EntityCodeSpecificRequest(EntityCode.Requirement)]
    public class RequestRequirementDelete : RequestRequirementByIdBase, IReturnVoid
    {
    }
}
