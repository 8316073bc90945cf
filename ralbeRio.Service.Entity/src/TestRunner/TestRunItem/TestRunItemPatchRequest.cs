/*
 * Carries the body of a PATCH that saves one test run item. The item is identified by ProjectId
 * and TestRunItemId from the route, and the request declares SaveTestResponse as its reply. Most
 * scalar members are nullable, so an omitted JSON member deserializes to null rather than 0, false
 * or a default date, which keeps "not sent" apart from an explicit value. Steps nests a list of
 * TestStepItem objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.TestRunItem
{
    [DataContract, Api]
    [Route("/projects/{ProjectId}/testrunitems/{TestRunItemId}/save", "PATCH", Summary = "Save test run item", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the Test Runs.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestRunItemPatchRequest : IRequestDto, IProjectSpecificDto, IReturn<SaveTestResponse>
    {
        [DataMember(Name = nameof(Seq))]
        [Description("The ordinal number of the item in the test run")]
        public int? Seq { get; set; }

        [DataMember(Name = nameof(RunByUserId))]
        [Description("The ID of the user who ran the test")]
        public int? RunByUserId { get; set; }
        
        [DataMember(Name = nameof(RunByHostId))]
        [Description("The ID of the host where ran the test")]
        public int? RunByHostId { get; set; }
        
        [DataMember(Name = nameof(TestName))]
        [Description("The name of test")]
        public string TestName { get; set; }

        /// <summary>
        /// StatusCode is a free string; no set of allowed codes is enforced in this class, and the
        /// same holds for LastRunStatus.
        /// </summary>
        [DataMember(Name = nameof(StatusCode))]
        [Description("The status of the test run")]
        public string StatusCode { get; set; }

        [DataMember(Name = nameof(TestId))]
        [Description("The unique identifier of the test")]
        public int? TestId { get; set; }
        
        [DataMember(Name = nameof(RunTime))]
        [Description("The test set's run time")]
        public int? RunTime { get; set; }
        
        /// <summary>
        /// DateLastRun and DateStarted are nullable DateTime values, and how their format and time
        /// zone are read is left to the serializer.
        /// </summary>
        [DataMember(Name = nameof(DateLastRun))]
        [Description("The date when the test set ran last")]
        public DateTime? DateLastRun { get; set; }

        [DataMember(Name = nameof(DateStarted))]
        [Description("The date when the test set ran last")]
        public DateTime? DateStarted { get; set; }

        [DataMember(Name = nameof(LastRunBy))]
        [Description("The name of the user who ran the test set last, in the Last name, First name format")]
        public string LastRunBy { get; set; }
        
        [DataMember(Name = nameof(LastRunStatus))]
        [Description("The status of the last run")]
        public string LastRunStatus { get; set; }
        
        [DataMember(Name = nameof(Critical))]
        [Description("Specifies whether the test run item is critical")]
        public bool? Critical { get; set; }
        
        /// <summary>
        /// When omitted, Steps stays null, which is distinct from an explicit [] that deserializes
        /// to an empty list.
        /// </summary>
        [DataMember(Name = nameof(Steps))]
        [Description("An array of steps")]
        public List<TestStepItem> Steps { get; set; }
        
        /// <summary>
        /// Unlike the plain bool of the same name in TestRunItemPatchCustomFieldsRequest, this is
        /// bool?, so omitting it gives null rather than false.
        /// </summary>
        [DataMember(Name = nameof(SaveToTestLibrary))]
        [Description("Specifies whether the test run item is saving to test library")]
        public bool? SaveToTestLibrary { get; set; }


        /// <summary>
        /// ProjectId and TestRunItemId are non-nullable ints taken from the path. They are the only
        /// members here marked IsRequired.
        /// </summary>
        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), Description = "The ID of the project to which the test run belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        [DataMember(Name = nameof(TestRunItemId), IsRequired = true)]
        [ApiMember(Name = nameof(TestRunItemId), Description = "The unique identifier of the test run item", ParameterType = "path", IsRequired = true)]
        public int TestRunItemId { get; set; }
    }
}
