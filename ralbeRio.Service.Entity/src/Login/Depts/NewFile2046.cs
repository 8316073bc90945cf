/*
 * Defines the department-selection contracts under /login/depts. Two GET requests list the depts
 * available at login, one of them narrowed by a DeptId in the path, and a POST picks one dept by a
 * DeptId in the body. Both GETs return LoginAvailableDeptsResponse, which is a metadata block plus
 * a list of LoginDeptResponseSingle entries that carry per-dept user settings. All three requests
 * carry the INoDeptSessionDto marker.
 */
using System;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common;
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using System.ComponentModel;

namespace ralbeRio.Service.Entity.Login.Depts
{
    [DataContract]
    [Api]
    [Route("/login/depts/{DeptId}", "GET")]
    public class LoginAvailableDeptsGetByIdRequest : IRequestDto, IReturn<LoginAvailableDeptsResponse>, INoDeptSessionDto
    {
        /// <summary>
        /// Bound from the {DeptId} route segment, so GET /login/depts/7 yields DeptId = 7.
        /// </summary>
        [DataMember(Name = "DeptId")]
        [Description("The ID of the department")]
        [ApiMember(Name = "DeptId", ParameterType = "path")]
        public int DeptId { get; set; }
    }

    /// <summary>
    /// Shares the /login/depts path with LoginSetDeptPostRequest; the verb, GET or POST, decides
    /// which request type a call binds to.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/login/depts", "GET")]
    public class LoginAvailableDeptsGetRequest : IRequestDto, IReturn<LoginAvailableDeptsResponse>, INoDeptSessionDto
    {
    }

    public class LoginAvailableDeptsResponse : IResponseDto
    {
        [DataMember(Name = "Metadata")]
        public CollectionResponseMetadata Metadata { get; set; }

        [DataMember(Name = "Results")]
        [Description("An array of available depts")]
        public List<LoginDeptResponseSingle> Results { get; set; }
    }

    [DataContract]
    [Api]
    public class LoginDeptResponseSingle : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("Name of department")]
        public string Name { get; set; }

        [DataMember(Name = "Logo")]
        [Description("Logo of department")]
        public string Logo { get; set; }

        [DataMember(Name = "DeptId")]
        [Description("Department ID")]
        public int DeptId { get; set; }

        /// <summary>
        /// LastVisit and Selected are nullable, so either can be null on the wire, which gives
        /// Selected three states: true, false or absent.
        /// </summary>
        [DataMember(Name = "LastVisit")]
        [Description("Last Visit")]
        public DateTime? LastVisit { get; set; }

        /// <summary>
        /// Not nullable, so an unset value is sent as 0.
        /// </summary>
        [DataMember(Name = "LastProjectId")]
        [Description("Last project")]
        public int LastProjectId { get; set; }

        [DataMember(Name = "Selected")]
        [Description("Selected")]
        public bool? Selected { get; set; }

        [DataMember(Name = "IsTrial")]
        [Description("Is trial")]
        public bool IsTrial { get; set; }

        [DataMember(Name = "DateFormat")]
        [Description("Date format for current user")]
        public string DateFormat { get; set; }

        /// <summary>
        /// Both offsets are float, so they can hold fractional values such as 5.5; this type does
        /// not fix their unit.
        /// </summary>
        [DataMember(Name = "TimeZoneOffset")]
        [Description("Time zone offset for current user")]
        public float TimeZoneOffset { get; set; }

        [DataMember(Name = "ServerTimeOffset")]
        [Description("Time zone offset for server")]
        public float ServerTimeOffset { get; set; }

        /// <summary>
        /// An array, which stays null when it is never set.
        /// </summary>
        [DataMember(Name = "AllowedProjects")]
        [Description("Allowed projects for current user")]
        public int[] AllowedProjects { get; set; }
    }

    [DataContract]
    [Api]
    [Route("/login/depts", "POST")]
    public class LoginSetDeptPostRequest : IRequestDto, IReturnVoid, INoDeptSessionDto
    {
        /// <summary>
        /// No route placeholder names DeptId, so it is read from the POST body.
        /// </summary>
        [DataMember(Name = "DeptId")]
        [Description("The ID of the department")]
        public int DeptId { get; set; }
    }
}
