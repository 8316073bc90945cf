/*
 * Defines the GET contract at /projects/{ProjectId}/run/{TestRunId}/config and the settings object
 * it returns, so a client can fetch the options that apply to one test run. ConfigResponse mixes
 * plain booleans, which read as false when unset, with nullable booleans, which can be sent as
 * null and so keep "not set" apart from false.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.TestRunner.Config
{
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/config", "GET")]
    public class ConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ConfigResponse>
    { 
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project", IsRequired = true, ParameterType = "path")]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from the {TestRunId} path segment; ConfigResponse carries a TestRunId of its own,
        /// and nothing in these types ties the two together.
        /// </summary>
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", IsRequired = true, ParameterType = "path")]
        public int TestRunId { get; set; }        
    }

    [DataContract]
    [Api]
    public class ConfigResponse : IResponseDto
    {
        [DataMember(Name = "TestRunId")]
        public int TestRunId { get; set; }

        [DataMember(Name = "UseRte")]
        public bool UseRte { get; set; }

        [DataMember(Name = "DateFormat")]
        public string DateFormat { get; set; }

        /// <summary>
        /// A double, so fractional offsets such as 5.5 can be carried; this type does not fix the
        /// unit.
        /// </summary>
        [DataMember(Name = "TimeZoneOffset")]
        public double TimeZoneOffset { get; set; }

        /// <summary>
        /// Nullable, like the next three flags, so null can be sent in place of true or false; the
        /// flags after those four are plain bools and fall back to false.
        /// </summary>
        [DataMember(Name = "AllowEditTests")]
        public bool? AllowEditTests { get; set; }

        [DataMember(Name = "AllowSaveToLibrary")]
        public bool? AllowSaveToLibrary { get; set; }

        [DataMember(Name = "AutoTestSwitch")]
        public bool? AutoTestSwitch { get; set; }

        [DataMember(Name = "AllowSelectHost")]
        public bool? AllowSelectHost { get; set; }

        [DataMember(Name = "CanCreateDefect")]
        public bool CanCreateDefect { get; set; }

        [DataMember(Name = "AllowEditTestsDuringRun")]
        public bool AllowEditTestsDuringRun { get; set; }

        [DataMember(Name = "IsActualResultRequired")]
        public bool IsActualResultRequired { get; set; }

        [DataMember(Name = "CanReadDefectFolders")]
        public bool CanReadDefectFolders { get; set; }

        [DataMember(Name = "AllowCriteriaField")]
        public bool AllowCriteriaField { get; set; }
    }
}
