/*
 * Declares the ServiceStack request and response contracts for user profiles: department-scoped
 * list, get, create, full update, partial update and delete routes, plus project-scoped list and
 * get. List requests carry optional Offset, Limit and Filter query values and return
 * ResponsePersonsCollection, whose Results are ResponseSingleUser items; single-user requests
 * return ResponseSingleUser directly, and delete returns nothing. The PATCH request keeps each
 * assigned field in a per-instance dictionary, so a handler can tell a field that was sent, even
 * as null, from one that was left out by reading its HasValue flag. PUT and POST use plain
 * properties instead, where omitted fields arrive as null or false.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace AlmeVia.Service.Entity.Users
{
    /// <summary>
    /// Department-scoped list. Offset and Limit are nullable, so an omitted query value stays null
    /// and can be told apart from an explicit 0.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/depts/{DeptId}/users", "GET", Summary = "Get all users from specified department", Notes = "")]
    public class RequestUserAll : IRequestDto, IRequestAll, IDeptSpecificDto, IReturn<ResponsePersonsCollection>
    {
        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId", Description = "The ID of the department that includes the user profile", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        ///     Optional. The number of user profiles to skip before counting the returned user profiles
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of user profiles to skip before counting the returned user profiles",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        ///     Optional. The maximum number of users to return
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of users to return",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        ///     Optional. Only user profiles that meet the filter specification are returned.
        ///         The filter syntax is described in <a href="/documentation/overview/query_filters">Query filters</a>.
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of user profiles",
            ParameterType = "query",
            DataType = "string",
            IsRequired = false)]
        public string Filter { get; set; }
    }

    /// <summary>
    /// Project-scoped twin of RequestUserAll with the same paging and filter members; only the path
    /// key differs, ProjectId instead of DeptId.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/projects/{ProjectId}/users", "GET", Summary = "Get all users from specified project", Notes = "")]
    public class RequestProjectUserAll : IRequestDto, IRequestAll, IProjectSpecificDto, IReturn<ResponsePersonsCollection>
    {
        /// <summary>
        ///     Optional. The number of user profiles to skip before counting the returned user profiles
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of user profiles to skip before counting the returned user profiles",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        ///     Optional. The maximum number of user profiles to return
        /// </summary>
        [ApiMember(Name = "Limit", Description = "The maximum number of user profiles to return",
            ParameterType = "query",
            DataType = "int",
            IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        ///     Optional. Only user profiles that meet the filter specification are returned.
        ///         The filter syntax is described in <a href="/documentation/overview/query_filters">Query filters</a>.
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of user profiles",
            ParameterType = "query",
            DataType = "string",
            IsRequired = false)]
        public string Filter { get; set; }

        /// <summary>
        ///     Required. The ID of the project that includes user profiles
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that includes user profiles", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }
    }

    /// <summary>
    /// The overrides redeclare Metadata and Results as auto-properties carrying body-parameter
    /// ApiMember metadata; the element type of Results is fixed to ResponseSingleUser by the base
    /// type argument.
    /// </summary>
    public class ResponsePersonsCollection : CollectionResponseBase<ResponseSingleUser>
    {
        /// <summary>
        ///     Metadata about the user list
        /// </summary>
        [ApiMember(Name = "Metadata", Description = "Metadata about the user list",
            ParameterType = "body",
            DataType = "Metadata",
            IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        ///     An array of users
        /// </summary>
        [ApiMember(Name = "Results", Description = "An array of users",
            ParameterType = "body",
            DataType = "List",
            IsRequired = true)]
        public override ResponseSingleUser[] Results { get; set; }
    }

    /// <summary>
    /// Both DeptId and Id are bound from path segments, and the result is a single
    /// ResponseSingleUser rather than a collection.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}", "GET", Summary = "Return user by id", Notes = "")]
    public class RequestUserById : IRequestDto, IDeptSpecificDto, IIdentifiableDto, IReturn<ResponseSingleUser>
    {
        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId", Description = "The ID of the department that includes the user profile", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        ///     Required. The ID of the user profile you need to get
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the user profile you need to get", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Same lookup keyed by project instead of department; it implements IProjectSpecificDto where
    /// RequestUserById implements IDeptSpecificDto.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/projects/{ProjectId}/users/{Id}", "GET", Summary = "Get user from specified project", Notes = "")]
    public class RequestProjectUserById : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<ResponseSingleUser>
    {
        /// <summary>
        ///     Required. The ID of the project that includes the user profile
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that includes the user profile", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        ///     Required. The ID of the user profile you need to get
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the user profile you need to get", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }

    /// <summary>
    /// Full update: every body field is a plain property, so one left out of the request reaches
    /// the handler as null, or false for IsSecurityAdmin, with no way to tell omission from an
    /// explicit value. RequestUserPatch keeps that distinction.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}", "PUT", Summary = "Update user by id", Notes = "")]
    public class RequestUserPut : IRequestUserWrite, IRequestDto, IDeptSpecificDto, IIdentifiableDto, IReturn<ResponseSingleUser>
    {
        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId",
            Description = "The ID of the department that includes the user profile",
            DataType = "int",
            IsRequired = true,
            ParameterType = "path")]
        public int DeptId { get; set; }
        /// <summary>
        ///     Required. The ID of the user profile you need to update
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the user profile you need to update", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }

        /// <summary>
        /// Body fields carry no ApiMember attributes, unlike DeptId and Id. The set matches
        /// RequestUserPost except that PUT has no CompanyName.
        /// </summary>
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MiddleName { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// A plain bool, so a PUT body without this field yields false.
        /// </summary>
        public bool IsSecurityAdmin { get; set; }
        public string WorkPhone { get; set; }
        public string TimeZoneCode { get; set; }
        public string Fax { get; set; }
        public string CellPhone { get; set; }
        public string HomePhone { get; set; }
        public string OtherPhone { get; set; }
        public string Pager { get; set; }
    }

    /// <summary>
    /// Creation request: it has no Id, and DeptId from the path picks the department that receives
    /// the new profile, which comes back as ResponseSingleUser.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/depts/{DeptId}/users", "POST",
        Summary = "Creates a new user",
        Notes = "The authenticating user must have the <i>Add</i> privilege for <i>Users</i>.")]
    public class RequestUserPost : IRequestUserWrite, IDeptSpecificDto, IRequestDto, IReturn<ResponseSingleUser>
    {
        /// <summary>
        ///     Required. The ID of the department you want to add a user profile to
        /// </summary>
        [ApiMember(Name = "DeptId", Description = "The ID of the department you want to add a user profile to", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int DeptId { get; set; }

        /// <summary>
        /// Unlike RequestUserPut, POST accepts CompanyName; both implement IRequestUserWrite.
        /// </summary>
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string Email { get; set; }
        public string TimeZoneCode { get; set; }
        /// <summary>
        /// Defaults to false when the body omits it.
        /// </summary>
        public bool IsSecurityAdmin { get; set; }
        public string WorkPhone { get; set; }
        public string CompanyName { get; set; }
        public string Fax { get; set; }
        public string CellPhone { get; set; }
        public string HomePhone { get; set; }
        public string OtherPhone { get; set; }
        public string Pager { get; set; }
    }

    /// <summary>
    /// Partial update. Each writable property is backed by the _patchList dictionary rather than a
    /// field, and each has a companion HasValue flag that reports whether its setter ran. Example:
    /// a body with only Email and Fax adds two entries, so EmailHasValue and FaxHasValue are true
    /// and every other flag is false, and a handler can restrict itself to those two fields.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}", "PATCH", Summary = "Update user by id", Notes = "")]
    public class RequestUserPatch : IRequestUserWrite, IRequestDto, IDeptSpecificDto, IIdentifiableDto, IReturn<ResponseSingleUser>
    {
        /// <summary>
        /// Keys for _patchList. The enum is private, so code outside the class sees the entries
        /// only through the typed properties and HasValue flags.
        /// </summary>
        private enum FieldsEnum
        {
            FirstName,
            LastName,
            MiddleName,
            Email,
            IsSecurityAdmin,
            WorkPhone,
            IsAdAccount,
            AdSearchValue,
            Fax,
            CellPhone,
            HomePhone,
            OtherPhone,
            Pager,
            TimeZoneCode,
            IsActive
        }

        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId",
            Description = "The ID of the department that includes the user profile",
            DataType = "int",
            IsRequired = true,
            ParameterType = "path")]
        public int DeptId { get; set; }
        /// <summary>
        ///     Required. The ID of the user profile that has the fields you need to update
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the user profile that has the fields you need to update", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
        
        /// <summary>
        /// Created per instance and never reassigned, so entries from one request do not carry into
        /// another. A key is present exactly when its property setter has been called.
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();
        /// <summary>
        /// All property accessors read and write through this alias rather than the field.
        /// </summary>
        private IDictionary<FieldsEnum, object> Patch => _patchList;
        
        public string FirstName
        {
            get
            {
                // The setter only stores strings, so the cast holds for stored values. An absent
                // key returns null, the same as an explicit null, so callers check
                // FirstNameHasValue to tell them apart.
                if (Patch.TryGetValue(FieldsEnum.FirstName, out var value))
                    return (string) value;
                return null;
            }
            // The indexer adds or overwrites, so setting twice keeps the last value, and assigning
            // null still creates the entry and makes FirstNameHasValue true.
            set => Patch[FieldsEnum.FirstName] = value;
        }

        /// <summary>
        /// IgnoreDataMember keeps this computed flag out of the serialized data contract.
        /// </summary>
        [IgnoreDataMember]
        public bool FirstNameHasValue => Patch.ContainsKey(FieldsEnum.FirstName);
        
        /// <summary>
        /// Same dictionary-backed pattern as FirstName, keyed by LastName.
        /// </summary>
        public string LastName
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.LastName, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.LastName] = value;
        }

        [IgnoreDataMember]
        public bool LastNameHasValue => Patch.ContainsKey(FieldsEnum.LastName);
        
        public string MiddleName
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.MiddleName, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.MiddleName] = value;
        }

        [IgnoreDataMember]
        public bool MiddleNameHasValue => Patch.ContainsKey(FieldsEnum.MiddleName);
        
        /// <summary>
        /// An explicit null Email still counts as sent, because the setter adds the key;
        /// EmailHasValue then reports true.
        /// </summary>
        public string Email
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.Email, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.Email] = value;
        }

        [IgnoreDataMember]
        public bool EmailHasValue => Patch.ContainsKey(FieldsEnum.Email);
        
        /// <summary>
        /// The &amp;&amp; short-circuits, so the cast runs only when the key exists; with the key
        /// absent the getter returns false. An explicit false reads the same, so
        /// IsSecurityAdminHasValue is the only way to tell whether the client asked to change it.
        /// </summary>
        public bool IsSecurityAdmin
        {
            get => Patch.TryGetValue(FieldsEnum.IsSecurityAdmin, out var value)
                   && (bool) value;
            // The bool is boxed into the dictionary and unboxed by the getter's cast.
            set => Patch[FieldsEnum.IsSecurityAdmin] = value;
        }

        [IgnoreDataMember]
        public bool IsSecurityAdminHasValue => Patch.ContainsKey(FieldsEnum.IsSecurityAdmin);
        
        /// <summary>
        /// The phone, fax and pager properties below follow the FirstName pattern, each keyed by
        /// its own FieldsEnum member.
        /// </summary>
        public string WorkPhone
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.WorkPhone, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.WorkPhone] = value;
        }

        [IgnoreDataMember]
        public bool WorkPhoneHasValue => Patch.ContainsKey(FieldsEnum.WorkPhone);
        
        public string Fax
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.Fax, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.Fax] = value;
        }

        [IgnoreDataMember]
        public bool FaxHasValue => Patch.ContainsKey(FieldsEnum.Fax);
        
        public string CellPhone
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.CellPhone, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.CellPhone] = value;
        }

        [IgnoreDataMember]
        public bool CellPhoneHasValue => Patch.ContainsKey(FieldsEnum.CellPhone);
        
        public string HomePhone
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.HomePhone, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.HomePhone] = value;
        }

        [IgnoreDataMember]
        public bool HomePhoneHasValue => Patch.ContainsKey(FieldsEnum.HomePhone);
        
        public string OtherPhone
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.OtherPhone, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.OtherPhone] = value;
        }

        [IgnoreDataMember]
        public bool OtherPhoneHasValue => Patch.ContainsKey(FieldsEnum.OtherPhone);
        
        public string Pager
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.Pager, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.Pager] = value;
        }

        [IgnoreDataMember]
        public bool PagerHasValue => Patch.ContainsKey(FieldsEnum.Pager);
        
        public string TimeZoneCode
        {
            get
            {
                if (Patch.TryGetValue(FieldsEnum.TimeZoneCode, out var value))
                    return (string)value;
                return null;
            }
            set => Patch[FieldsEnum.TimeZoneCode] = value;
        }

        [IgnoreDataMember]
        public bool TimeZoneCodeHasValue => Patch.ContainsKey(FieldsEnum.TimeZoneCode);
        
        /// <summary>
        /// Same short-circuit getter as IsSecurityAdmin. Without IsActiveHasValue, a request that
        /// sets IsActive to false cannot be told from one that left it out.
        /// </summary>
        public bool IsActive
        {
            get => Patch.TryGetValue(FieldsEnum.IsActive, out var value)
                   && (bool) value;
            set => Patch[FieldsEnum.IsActive] = value;
        }
        /// <summary>
        /// Like the other flags, excluded from the data contract by IgnoreDataMember.
        /// </summary>
        [IgnoreDataMember]
        public bool IsActiveHasValue => Patch.ContainsKey(FieldsEnum.IsActive);
    }

    /// <summary>
    /// Shape returned by the get, create and update routes and used as the element of
    /// ResponsePersonsCollection. It carries no Route attribute.
    /// </summary>
    [Api("User service")]
    public class ResponseSingleUser : IResponseDto
    {
        public int Id { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string WorkPhone { get; set; }
        public string Title { get; set; }
        public string CompanyName { get; set; }
        public string Grouping { get; set; }
        public string SubGrouping { get; set; }
        public string Email { get; set; }
        public string WebSite { get; set; }
        public bool IsLoggedOn { get; set; }
        public bool IsSecurityAdmin { get; set; }
        public bool IsActive { get; set; }
        /// <summary>
        /// Nullable, so the logon dates can be left null rather than holding DateTime.MinValue.
        /// </summary>
        public DateTime? DateFirstLogon { get; set; }
        public DateTime? DateLastLogon { get; set; }
        /// <summary>
        /// A plain int, so 0 is the value when no count is set.
        /// </summary>
        public int NbrTimesLogon { get; set; }
        public string RemoteUserId { get; set; }
        public string Comments { get; set; }
        public string TimeZoneCode { get; set; }
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Non-nullable, unlike the logon dates, so these always hold a value, DateTime.MinValue if
        /// never assigned.
        /// </summary>
        public DateTime DateCreated { get; set; }
        public DateTime DateUpdated { get; set; }
        public int ImportId { get; set; }
        public int PrimaryDeptId { get; set; }
        public string Fax { get; set; }
        public string CellPhone { get; set; }
        public string HomePhone { get; set; }
        public string OtherPhone { get; set; }
        public string Pager { get; set; }
        public string UpdateUserName { get; set; }
    }

    /// <summary>
    /// Typed IReturnVoid, so the route declares no response body; DeptId and Id are both required
    /// path values.
    /// </summary>
    [Api("User service")]
    [Route("/api/v1/depts/{DeptId}/users/{Id}", "DELETE", Summary = "Deletes user", Notes = "This operation just makes the current user inactive. To delete the user, select Setup\\Security\\Permanently Delete User.\r\n        You must have the <i>Delete</i> privilege for <i>Users</i> to be able to delete users.")]
    public class RequestUserDelete : IRequestDto, IIdentifiableDto, IDeptSpecificDto, IReturnVoid
    {
        /// <summary>
        ///     Required. The ID of the department that includes the user profile
        /// </summary>
        [ApiMember(Name = "DeptId", Description = "The ID of the department that includes the user profile",
            ParameterType = "path",
            DataType = "int",
            IsRequired = true)]
        public int DeptId { get; set; }

        /// <summary>
        ///     Required. The ID of the user profile you need to delete
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the user profile you need to delete",
            ParameterType = "path",
            DataType = "int",
            IsRequired = true)]
        public int Id { get; set; }
    }

    
}
