using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;

namespace AlmeVia.Service.Entity.UserSecurityGroup
{
    /// <summary>
    /// Offset and Limit are nullable, so leaving them out is distinct from sending 0. This request
    /// takes no filter, unlike the user lists.
    /// </summary>
    [Api("User security groups service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}/securitygroups", "GET", Summary = "Returns list of user security groups", Notes = "")]
    public class RequestUserSecurityGroup : IRequestDto, IRequestAll, IDeptSpecificDto, IIdentifiableDto,
        IReturn<ResponseUserSecurityGroupsCollection>
    {

        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId",
            DataType = "int",
            Description = "The ID of the department that includes the user profile",
            IsRequired = true,
            ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        ///     Required. The ID of the user profile with security groups you need to get
        /// </summary>
        [ApiMember(Name = "Id",
            DataType = "int",
            Description = "The ID of the user profile with security groups you need to get",
            IsRequired = true,
            ParameterType = "path")]
        public int Id { get; set; }

        /// <summary>
        ///     Optional. The number of security groups to skip before counting the returned security groups
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of security groups to skip before counting the returned security groups",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        ///     Optional. The maximum number of groups to return
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of groups to return",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Limit { get; set; }
    }

    /// <summary>
    /// These overrides exist only to document the Metadata and Results members of the base
    /// collection.
    /// </summary>
    public class ResponseUserSecurityGroupsCollection : CollectionResponseBase<ResponseSingleUserSecurityGroup>
    {
        /// <summary>
        ///     Metadata about the user security groups list
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the user security groups list",
            ParameterType = "body",
            DataType = "Metadata",
            IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        ///     An array of user security groups
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of user security groups",
            ParameterType = "body",
            DataType = "List",
            IsRequired = true)]
        public override ResponseSingleUserSecurityGroup[] Results { get; set; }
    }

    /// <summary>
    /// This shares its route with the PUT and GET contracts and differs only by verb. It returns
    /// the resulting group collection.
    /// </summary>
    [Api("User security groups service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}/securitygroups", "PATCH", Summary = "Updates user security groups", Notes = "")]
    public class RequestUserSecurityGroupPatch : IRequestDto, IDeptSpecificDto, IIdentifiableDto,
        IReturn<ResponseUserSecurityGroupsCollection>
    {
        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId",
            DataType = "int",
            Description = "The ID of the department that includes the user profile",
            IsRequired = true,
            ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        ///     Required. The ID of the user profile that is in the security groups with the fields you need to update
        /// </summary>
        [ApiMember(Name = "Id",
            DataType = "int",
            Description = "The ID of the user profile that is in the security groups with the fields you need to update",
            IsRequired = true,
            ParameterType = "path")]
        public int Id { get; set; }

        /// <summary>
        /// Groups are identified by project ID and group name, not by a numeric group ID.
        /// </summary>
        public UserSecurityGroup[] Groups { get; set; }
    }

    /// <summary>
    /// This has the same body shape as the PATCH contract. The verb is the only thing that
    /// distinguishes the two requests on this route.
    /// </summary>
    [Api("User security groups service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}/securitygroups", "PUT", Summary = "Updates user security groups", Notes = "")]
    public class RequestUserSecurityGroupPut : IRequestDto, IDeptSpecificDto, IIdentifiableDto,
        IReturn<ResponseUserSecurityGroupsCollection>
    {

        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId",
            DataType = "int",
            Description = "The ID of the department that includes the user profile",
            IsRequired = true,
            ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        ///     Required. The ID of the user profile with security groups you need to update
        /// </summary>
        [ApiMember(Name = "Id",
            DataType = "int",
            Description = "The ID of the user profile with security groups you need to update",
            IsRequired = true,
            ParameterType = "path")]
        public int Id { get; set; }

        public UserSecurityGroup[] Groups { get; set; }
    }

    /// <summary>
    /// Input pairs use ProjId and GroupName. The response type uses ProjectId and Name instead, so
    /// the JSON field names differ between request and reply.
    /// </summary>
    public class UserSecurityGroup
    {
        public int ProjId { get; set; }
        public String GroupName { get; set; }
    }

    /// <summary>
    /// Each item pairs a project with the name of one group the user belongs to in it.
    /// </summary>
    public class ResponseSingleUserSecurityGroup : IResponseDto
    {
        public int ProjectId { get; set; }
        public string Name { get; set; }
    }
}
