using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AlmeVia.Service.Entity.TestSets.V2
{

    /// <summary>
    /// The data of a single test set
    /// </summary>
    public class ResponseTestSetSingle : ICustomFieldsDto, IProjectSpecificDto, IResponseDto, IIdentifiableDto, IHasFolderDto
    {

        /// <summary>
        /// The unique identifier of the test set
        /// </summary>
        [Description("The unique identifier of the test set")]
        public int Id { get; set; }

        /// <summary>
        /// The ID of the project to which the test set belongs
        /// </summary>
        [Description("The ID of the project to which the test set belongs")]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the folder to which the test set belongs
        /// </summary>
        [Description("The ID of the folder to which the test set belongs")]
        public int? FolderId { get; set; }

        /// <summary>
        /// The ID of the user who created the test set
        /// </summary>
        [Description("The ID of the user who created the test set")]
        public int CreateUserId { get; set; }

        /// <summary>
        /// The ID of the user who modified the test set last
        /// </summary>
        [Description("The ID of the user who modified the test set last")]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// The ID of the user who owns the test set
        /// </summary>
        [Description("The ID of the user who owns the test set")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// The ID of the user to whom the test set is assigned
        /// </summary>
        [Description("The ID of the user to whom the test set is assigned. 0 if the test set is not assigned to anyone")]
        public int AssigneeUserId { get; set; }

        /// <summary>
        /// The title (name) of the test set
        /// </summary>
        [Description("The title (name) of the test set")]
        public string Title { get; set; }

        /// <summary>
        /// Specifies whether the test set is active
        /// </summary>
        [Description("Specifies whether the test set is active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// Specifies whether the tests in the test set will run in sequence
        /// </summary>
        [Description("Specifies whether the tests in the test set will run in sequence")]
        public bool IsSequential { get; set; }

        /// <summary>
        /// The status of the test set
        /// </summary>
        [Description("The status of the test set. Possible values are based on the choice list")]
        public string StatusCode { get; set; }

        /// <summary>
        /// The test set priority
        /// </summary>
        [Description("The test set priority. Possible values are based on the choice list")]
        public string PriorityCode { get; set; }

        /// <summary>
        /// Specifies how the test set will run
        /// </summary>
        [Description("Specifies how the test set will run. Possible values are based on the choice list")]
        public string ExecutionType { get; set; }

        /// <summary>
        /// The test set description
        /// </summary>
        [Description("The test set description")]
        public string Description { get; set; }

        /// <summary>
        /// The date when the test set was created
        /// </summary>
        [Description("The date when the test set was created")]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// The date when the test set was last modified
        /// </summary>
        [Description("The date when the test set was last modified")]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// The name of the folder to which the test set belongs
        /// </summary>
        [Description("The name of the folder to which the test set belongs")]
        public string FolderName { get; set; }

        /// <summary>
        /// The name of the user to whom the test set is assigned
        /// </summary>
        [Description("The name of the user to whom the test set is assigned, in the Last name, First name format")]
        public string AssignedToName { get; set; }

        /// <summary>
        /// The name of the user who updated the test set last
        /// </summary>
        [Description("The name of the user who updated the test set last, in the Last name, First name format")]
        public string UserName { get; set; }

        /// <summary>
        /// The name of the user who owns the test set
        /// </summary>
        [Description("The name of the user who owns the test set, in the Last name, First name format")]
        public string OwnerName { get; set; }

        /// <summary>
        /// The number of tests the test set has
        /// </summary>
        [Description("The number of tests the test set has")]
        public int NbrTests { get; set; }

        /// <summary>
        /// The status of the last test set run
        /// </summary>
        [Description("The status of the last test set run")]
        public string LastRunStatus { get; set; }

        /// <summary>
        /// The date when the test set ran last
        /// </summary>
        [Description("The date when the test set ran last")]
        public DateTime LastRunDate { get; set; }

        /// <summary>
        /// The ID of the user who ran the test set last
        /// </summary>
        [Description("The ID of the user who ran the test set last")]
        public int LastRunByUserId { get; set; }

        /// <summary>
        /// The name of the user who ran the test set last
        /// </summary>
        [Description("The name of the user who ran the test set last, in the Last name, First name format")]
        public string LastRunByUserName { get; set; }

        /// <summary>
        /// The number of times the test set ran
        /// </summary>
        [Description("The number of times the test set ran")]
        public int NbrTimesRun { get; set; }

        /// <summary>
        /// The test set's average run time, in seconds
        /// </summary>
        [Description("The test set's average run time, in seconds")]
        public int AvgRunTime { get; set; }

        /// <summary>
        /// The test set's average run time, in the hh:mm:ss format
        /// </summary>
        [Description("The test set's average run time, in the hh:mm:ss format")]
        public string AvgRunTimeFormatted { get; set; }

        /// <summary>
        /// The number of files attached to the test set
        /// </summary>
        [Description("The number of files attached to the test set")]
        public int NbrFiles { get; set; }

        /// <summary>
        /// The number of notes attached to the test set
        /// </summary>
        [Description("The number of notes attached to the test set")]
        public int NbrNotes { get; set; }

        /// <summary>
        /// The ID of the last release for which the test set ran
        /// </summary>
        [Description("The ID of the last release for which the test set ran")]
        public int LastRunReleaseId { get; set; }

        /// <summary>
        /// The name of the last release for which the test set ran
        /// </summary>
        [Description("The name of the last release for which the test set ran")]
        public string LastRunReleaseName { get; set; }

        /// <summary>
        /// The ID of the configuration for which the test set ran
        /// </summary>
        [Description("The ID of the configuration for which the test set ran")]
        public int LastRunTestConfigId { get; set; }

        /// <summary>
        /// The name of the configuration for which the test set ran
        /// </summary>
        [Description("The name of the configuration for which the test set ran")]
        public string LastRunTestConfigName { get; set; }

        /// <summary>
        /// Specifies whether the test set can run
        /// </summary>
        [Description("Specifies whether the test set can run")]
        public bool AllowRun { get; set; }

        /// <summary>
        /// The number of schedules attached to the test set
        /// </summary>
        [Description("The number of schedules attached to the test set")]
        public int NbrSchedules { get; set; }

        /// <summary>
        /// Estimated start date for runing of the test set
        /// </summary>
        [Description("Estimated start date for runing of the test set")]
        public DateTime EstStart { get; set; }

        /// <summary>
        /// Estimated finish date for the test set runing
        /// </summary>
        [Description("Estimated finish date for the test set runing")]
        public DateTime EstFinish { get; set; }

        /// <summary>
        /// Estimated hours to runing of the test set
        /// </summary>
        [Description("Estimated hours to runing of the test set")]
        public float EstHrs { get; set; }

        /// <summary>
        /// Estimated remaining hours for the test set runing
        /// </summary>
        [Description("Estimated remaining hours for the test set runing")]
        public float EstHrsRemaining { get; set; }

        /// <summary>
        /// Actual start date for the test set runing
        /// </summary>
        [Description("Actual start date for the test set runing")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// Actual date when the runing of the test set was finished
        /// </summary>
        [Description("Actual date when the runing of the test set was finished")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Actual hours spent runing of the test set
        /// </summary>
        [Description("Actual hours spent runing of the test set")]
        public float ActHrs { get; set; }

        /// <summary>
        /// Percentage complete of the test set runing
        /// </summary>
        [Description("Percentage complete of the test set runing")]
        public int PctComplete { get; set; }

        /// <summary>
        /// For importing: to retain the original key that was imported
        /// </summary>
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId { get; set; }

        /// <summary>
        /// For importing: the import batch number
        /// </summary>
        [Description("For importing: the import batch number")]
        public int ImportId { get; set; }

        /// <summary>
        /// The ID of the default host
        /// </summary>
        [ApiMember(Name = "DefaultHostId", DataType = "int", Description = "The ID of the default host", ParameterType = "body", IsRequired = false)]
        public int? DefaultHostId { get; set; }

        /// <summary>
        /// The name of the default host
        /// </summary>
        [ApiMember(Name = "DefaultHostName", DataType = "string", Description = "The name of the default host", ParameterType = "body", IsRequired = true)]
        public string DefaultHostName { get; set; }

        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [ApiMember(Name = "CustomFields", DataType = "Array", Description = "An array of objects that describe the test's custom fields and their values", ParameterType = "body", IsRequired = false)]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }

    }
}
