/*
 * Declares ServiceStack request DTOs, one per entity kind, each bound to a GET route ending in
 * /workflow and typed through IReturn to come back as a WorkflowResponse. Every request carries
 * the same three query values: WorkflowValues, Editable and Type. Requests whose route has a
 * {ProjectId} segment also bind ProjectId from the path and implement IProjectSpecificDto. Two
 * list requests add ListManagerId, one from the query and one from the path, and the test schedule
 * request adds an optional Id. The classes hold no logic and only carry values bound from the
 * request URL.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.Field.Edit.Workflow
{
    #region PersonWorkflowGetRequest
    /// <summary>
    /// The route has no project segment, so unlike most requests here this one has no ProjectId and
    /// does not implement IProjectSpecificDto. IReturn&lt;WorkflowResponse&gt; lets a typed
    /// ServiceStack client know the reply type without naming it at each call.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Person)]
    [Api]
    [Route("/ui/persons/workflow", "GET")]
    public class PersonWorkflowGetRequest : IRequestDto, IReturn<WorkflowResponse>
    {
        /// <summary>
        /// Bound from the query string; when the query has no WorkflowValues the property keeps its
        /// default and stays null, so code reading it must allow for null as well as an empty list.
        /// </summary>
        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        /// <summary>
        /// A plain bool, so an absent query value leaves it false; a caller cannot tell "not sent"
        /// from an explicit false, unlike the nullable ShowAll on the combobox request.
        /// </summary>
        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        /// <summary>
        /// Free-form text; nothing in this DTO limits the accepted values, and it is null when the
        /// query omits it.
        /// </summary>
        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region ProjectWorkflowGetRequest(common)
    /// <summary>
    /// Tagged with the Project entity code but not scoped to one project, so its route has no
    /// {ProjectId} and the request carries only the three shared query values.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Project)]
    [Api]
    [Route("/ui/projects/workflow", "GET")]
    public class ProjectWorkflowGetRequest : IRequestDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region WorkHourWorkflowGetRequest
    /// <summary>
    /// The first project-scoped request: its route adds a {ProjectId} segment and the class
    /// implements IProjectSpecificDto alongside the matching ProjectId property.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    [Api]
    [Route("/ui/projects/{ProjectId}/workhours/workflow", "GET")]
    public class WorkHourWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        /// <summary>
        /// Required in both the data contract and the API metadata; because it is a path segment, a
        /// URL without it does not match this route at all.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region EmailAlertWorkflowGetRequest
    /// <summary>
    /// Uses the Alerts entity code, while the list alert request below uses ListAlerts; the two are
    /// kept apart by both route and code.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Alerts)]
    [Api]
    [Route("/ui/projects/{ProjectId}/emailalerts/workflow", "GET")]
    public class EmailAlertWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region ListAlertWorkflowGetRequest
    /// <summary>
    /// Implements IListManagerIdDto like ListWorkflowGetRequest, but here ListManagerId comes from
    /// the query string and is optional rather than from the path.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ListAlerts)]
    [Api]
    [Route("/ui/projects/{ProjectId}/listalerts/workflow", "GET")]
    public class ListAlertWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }

        /// <summary>
        /// Optional query value; when it is not sent, ListManagerId is 0, so a request for
        /// /listalerts/workflow with no ListManagerId arrives with 0 here.
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [ApiMember(Name = "ListManagerId", ParameterType = "query")]
        public int ListManagerId { get; set; }
    }
    #endregion

    #region ListManagerWorkflowGetRequest
    /// <summary>
    /// Scoped to a project but, unlike the list and list alert requests, carries no ListManagerId
    /// and does not implement IListManagerIdDto.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ListManager)]
    [Api]
    [Route("/ui/projects/{ProjectId}/listmanager/workflow", "GET")]
    public class ListManagerWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region ListWorkflowGetRequest
    /// <summary>
    /// The list manager ID is a path segment here, so every matching URL names it, for example
    /// /ui/projects/5/lists/12/workflow binds ProjectId 5 and ListManagerId 12.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.List)]
    [Api]
    [Route("/ui/projects/{ProjectId}/lists/{ListManagerId}/workflow", "GET")]
    public class ListWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IListManagerIdDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// ListManager Id the current list belongs to
        /// </summary>
        [DataMember(Name = "ListManagerId", IsRequired = true)]
        [ApiMember(Name = "ListManagerId", Description = "ListManager Id the current list belongs to", ParameterType = "path", IsRequired = true)]
        public int ListManagerId { get; set; }

        /// <summary>
        /// Declared after ListManagerId, but binding is by name, so the order of properties does
        /// not change which query value fills which property.
        /// </summary>
        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region ProjectTaskWorkflowGetRequest
    /// <summary>
    /// Same shape as the other project-scoped requests, distinguished only by the ProjectTask
    /// entity code and the projecttasks route segment.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.ProjectTask)]
    [Api]
    [Route("/ui/projects/{ProjectId}/projecttasks/workflow", "GET")]
    public class ProjectTaskWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region TestHostWorkflowGetRequest
    /// <summary>
    /// Same shape as the other project-scoped requests, distinguished by the TestHost entity code
    /// and the testhosts route segment.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestHost)]
    [Api]
    [Route("/ui/projects/{ProjectId}/testhosts/workflow", "GET")]
    public class TestHostWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region TestScheduleWorkflowGetRequest
    /// <summary>
    /// The only request in this group with an Id of its own, read from the query and not required,
    /// beside the path-bound ProjectId.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSchedule)]
    [Api]
    [Route("/ui/projects/{ProjectId}/testschedules/workflow", "GET")]
    public class TestScheduleWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        /// <summary>
        /// Bound from the Id query value. When it is not sent, Id is 0.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = false)]
        [ApiMember(Name = "Id", ParameterType = "query", IsRequired = false)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region DefectWorkflowGetRequest
    /// <summary>
    /// The route segment is bugs while the entity code is Defect, matching the defect combobox
    /// route, which also sits under /bugs/.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Defect)]
    [Api]
    [Route("/ui/projects/{ProjectId}/bugs/workflow", "GET")]
    public class DefectWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion

    #region ReleaseWorkflowGetRequest
    /// <summary>
    /// Same shape as the other project-scoped requests, distinguished by the Release entity code
    /// and the releases route segment.
    /// </summary>
    [DataContract]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Release)]
    [Api]
    [Route("/ui/projects/{ProjectId}/releases/workflow", "GET")]
    public class ReleaseWorkflowGetRequest : IRequestDto, IProjectSpecificDto, IReturn<WorkflowResponse>
    {
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = "WorkflowValues")]
        [ApiMember(Name = "WorkflowValues", ParameterType = "query")]
        public List<string> WorkflowValues { get; set; }

        [DataMember(Name = "Editable")]
        [ApiMember(Name = "Editable", ParameterType = "query")]
        public bool Editable { get; set; }

        [DataMember(Name = "Type")]
        [ApiMember(Name = "Type", ParameterType = "query")]
        public string Type { get; set; }
    }
    #endregion
}
