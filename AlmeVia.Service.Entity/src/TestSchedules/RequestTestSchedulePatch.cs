using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSchedules
{
    /// <summary>
    /// Defines a service call, which patches a test schedule
    /// </summary>
    [Api("Test Schedule Service")]
    [Route("/api/v2/projects/{ProjectId}/testschedules/{Id}", ApiVerb.Patch, Summary = "Updates the specified fields of a test schedule", Notes = "The authenticating user must have the <i>Update</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSchedule)]
    public class RequestTestSchedulePatch : IRequestDto, IIdentifiableDto, IRequestTestScheduleWrite, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseTestScheduleSingle>
    {
        #region Private/Protected

        /// <summary>
        /// The keys of the patch dictionary, one per patchable schedule field. CustomFields,
        /// TestsIdsToRun and TestSetsIdsToRun are plain properties and are not tracked here, so
        /// leaving them out of a request cannot be told apart from sending null.
        /// </summary>
        private enum FieldsEnum
        {
            HostId,
            Agents,
            DaysRun,
            DateBegin,
            DateEnd,
            TimeRun,
            IsActive,
            Title
        }

        /// <summary>
        /// List of patching fields and their values
        /// </summary>
        IDictionary<FieldsEnum, object> Patch => _patchList;

        /// <summary>
        /// Holds the list of patching fields and their values
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        #endregion

        #region Public

        /// <summary>
        /// The project ID the test schedule belongs
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test schedule", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// The test schedule ID
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test schedule that has the fields you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
        /// <summary>
        /// The ID of the test host used to run tests on schedule
        /// </summary>
        [Description("The ID of the test host used to run tests on schedule")]
        public int? HostId
        {
            // The type is nullable, yet a field that was never sent reads as 0, not null. Check
            // HostIdHasValue before treating 0 as a requested host.
            get => (Patch.TryGetValue(FieldsEnum.HostId, out var value)) ? (int?) value : 0;
            // Stores whatever arrives, including null, and marks the field as sent.
            set => Patch[FieldsEnum.HostId] = value;
        }
        /// <summary>
        /// Kept out of serialization. It is true only when the setter ran, for example when the
        /// field was present in the request body.
        /// </summary>
        [IgnoreDataMember]
        public bool HostIdHasValue => Patch.ContainsKey(FieldsEnum.HostId);
        /// <summary>
        /// The automation agent used to run tests for this schedule
        /// </summary>
        [Description("The automation agent used to run tests for this schedule")]
        public string Agents
        {
            // A field that was never sent reads as null. A client may also send null explicitly,
            // in which case AgentsHasValue is true.
            get => (Patch.TryGetValue(FieldsEnum.Agents, out var value)) ? (string) value : null;
            set => Patch[FieldsEnum.Agents] = value;
        }
        [IgnoreDataMember]
        public bool AgentsHasValue => Patch.ContainsKey(FieldsEnum.Agents);
        /// <summary>
        /// The days when the test schedule is active, comma separated (Mon, Tue, Wed, Thu, Fri, Sat, Sun)
        /// </summary>
        [Description(
            "The days when the test schedule is active, comma separated (Mon, Tue, Wed, Thu, Fri, Sat, Sun)")]
        public string DaysRun
        {
            get => (Patch.TryGetValue(FieldsEnum.DaysRun, out var value)) ? (string) value : null;
            set => Patch[FieldsEnum.DaysRun] = value;
        }
        [IgnoreDataMember]
        public bool DaysRunHasValue => Patch.ContainsKey(FieldsEnum.DaysRun);
        /// <summary>
        /// The date when the test schedule becomes active
        /// </summary>
        [Description("The date when the test schedule becomes active")]
        public DateTime? DateBegin
        {
            // A field that was never sent reads as default(DateTime), not null. DateBeginHasValue
            // must be checked to know whether a begin date was sent.
            get => (Patch.TryGetValue(FieldsEnum.DateBegin, out var value)) ? (DateTime?) value : default(DateTime);
            set => Patch[FieldsEnum.DateBegin] = value;
        }
        [IgnoreDataMember]
        public bool DateBeginHasValue => Patch.ContainsKey(FieldsEnum.DateBegin);
        /// <summary>
        /// The date when the test schedule becomes inactive
        /// </summary>
        [Description("The date when the test schedule becomes inactive")]
        public DateTime? DateEnd
        {
            // A field that was never sent reads as default(DateTime). DateEndHasValue tells
            // whether the client sent it.
            get => (Patch.TryGetValue(FieldsEnum.DateEnd, out var value)) ? (DateTime?) value : default(DateTime);
            set => Patch[FieldsEnum.DateEnd] = value;
        }
        [IgnoreDataMember]
        public bool DateEndHasValue => Patch.ContainsKey(FieldsEnum.DateEnd);

        /// <summary>
        /// The time when the test run starts according to the test schedule (e.g., '12:00 AM')
        /// </summary>
        [Description("The time when the test run starts according to the test schedule (e.g., '12:00 AM')")]
        public string TimeRun
        {
            get => (Patch.TryGetValue(FieldsEnum.TimeRun, out var value)) ? (string) value : null;
            set => Patch[FieldsEnum.TimeRun] = value;
        }
        [IgnoreDataMember]
        public bool TimeRunHasValue => Patch.ContainsKey(FieldsEnum.TimeRun);

        /// <summary>
        /// Defines whether the test schedule is currently active
        /// </summary>
        [Description("Defines whether the test schedule is currently active")]
        public bool IsActive
        {
            // A field that was never sent reads as false, the same as an explicit false. Use
            // IsActiveHasValue to tell whether the client asked to deactivate the schedule.
            get => (Patch.TryGetValue(FieldsEnum.IsActive, out var value)) && (bool) value;
            set => Patch[FieldsEnum.IsActive] = value;
        }
        [IgnoreDataMember]
        public bool IsActiveHasValue => Patch.ContainsKey(FieldsEnum.IsActive);
        /// <summary>
        /// The name of the test schedule
        /// </summary>
        [Description("The name of the test schedule")]
        public string Title
        {
            // A field that was never sent reads as null. TitleHasValue separates an omitted title
            // from one sent as null.
            get => (Patch.TryGetValue(FieldsEnum.Title, out var value)) ? (string) value : null;
            set => Patch[FieldsEnum.Title] = value;
        }
        /// <summary>
        /// Each HasValue flag is the only record of which fields the client sent. The stored values
        /// alone cannot show it, because absent fields read as type defaults.
        /// </summary>
        [IgnoreDataMember]
        public bool TitleHasValue => Patch.ContainsKey(FieldsEnum.Title);
        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }
        
        /// <summary>
        /// An array of Test IDs that should be run on the test host
        /// </summary>
        [Description("An array of Test IDs that should be run on the test host")]
        public int[] TestsIdsToRun { get; set; }
        
        /// <summary>
        /// An array of Test Set IDs that should be run on the test host
        /// </summary>
        [Description("An array of Test Set IDs that should be run on the test host")]
        public int[] TestSetsIdsToRun { get; set; }

        #endregion
    }
}
