using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using System.ComponentModel;
using ServiceStack;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.TestSets.V2
{
    /// <summary>
    /// Creates a new test set
    /// </summary>
    /// <remarks>
    /// The authenticating user must have the <i>Add</i> privilege for the <i>Test Sets</i>.
    /// </remarks>
    [Route("/api/v2/projects/{ProjectId}/testsets", "POST", Summary = "Creates a new test set", Notes = "The authenticating user must have the <i>Add</i> privilege for the <i>Test Sets</i>.")]
    [ApiAttribute("TestSet Service")]
    [Common.Attributes.EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSet)]
    public class RequestTestSetPostV2 : IRequestDto, IRequestTestSetWrite, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseTestSetSingle>
    {
        /// <summary>
        /// POST has no Id, because the server assigns one. ProjectId comes from the route path.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project you need to add a test set to", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId { get; set; }
    
        /// <summary>
        /// The title (name) of the test set. Cannot be empty
        /// </summary>
        [Description("The title (name) of the test set. Cannot be empty")]
        public string Title { get; set; }
    
        /// <summary>
        /// The ID of the folder to which the test set belongs
        /// </summary>
        [Description("The ID of the folder to which the test set belongs")]
        public int FolderId { get; set; }
    
        /// <summary>
        /// Specifies whether the tests in the test set will run in sequence
        /// </summary>
        [Description("Specifies whether the tests in the test set will run in sequence")]
        public bool IsSequential { get; set; }
    
        /// <summary>
        /// Specifies whether the test set is enabled (active)
        /// </summary>
        [Description("Specifies whether the test set is enabled (active)")]
        public bool? IsActive { get; set; }
    
        /// <summary>
        /// The ID of the user to whom the test set is assigned
        /// </summary>
        [Description("The ID of the user to whom the test set is assigned")]
        public int AssigneeUserId { get; set; }
    
        /// <summary>
        /// The test set status
        /// </summary>
        [Description("The test set status")]
        public string StatusCode { get; set; }
    
        /// <summary>
        /// The test set priority
        /// </summary>
        [Description("The test set priority")]
        public string PriorityCode { get; set; }
    
        /// <summary>
        /// Specifies how the test set will run. Possible values are based on the choice list
        /// </summary>
        [Description("Specifies how the test set will run. Possible values are based on the choice list")]
        public string ExecutionType { get; set; }
    
        /// <summary>
        /// The test set description. Can include HTML markup
        /// </summary>
        [Description("The test set description. Can include HTML markup")]
        public string Description { get; set; }
    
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
        [Description("The ID of the default host")]
        public int? DefaultHostId { get; set; }
    
        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [CustomFields]
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
