/*
 * Carries one test configuration as returned to the UI: its ID, name and description, who ran it
 * last and when, a flag, and operating system, browser and resolution strings.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRunConfiguration
{
    [DataContract]
    [Api(Description = "TestRunConfiguration service")]
    public class TestRunConfigurationTestConfigResponse : IResponseDto, IEntityIdSpecificDto<int>
    {
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the test configuration")]
        public int Id { get; set; }

        [DataMember(Name = "Configuration")]
        [Description("The name of the test configuration")]
        public string Configuration { get; set; }

        [DataMember(Name = "Description")]
        [Description("The description of the test configuration")]
        public string Description { get; set; }

        /// <summary>
        /// LastRunDate is nullable, so a configuration with no recorded run can send null instead
        /// of a default date.
        /// </summary>
        [DataMember(Name = "LastRunDate")]
        [Description("Last Run Date")]
        public DateTime? LastRunDate { get; set; }

        [DataMember(Name = "LastRunByName")]
        [Description("Last Run By Name")]
        public string LastRunByName { get; set; }

        /// <summary>
        /// IsCBT is a plain bool and is false when unset. OperatingSystem, Browser and Resolution
        /// are independent strings whether or not it is set.
        /// </summary>
        [DataMember(Name = "IsCBT")]
        [Description("Is CBT")]
        public bool IsCBT { get; set; }

        [DataMember(Name = "OperatingSystem")]
        [Description("Operating System")]
        public string OperatingSystem { get; set; }

        [DataMember(Name = "Browser")]
        [Description("Browser")]
        public string Browser { get; set; }

        [DataMember(Name = "Resolution")]
        [Description("Resolution")]
        public string Resolution { get; set; }
    }
}
