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
    /// Updates a test set
    /// </summary>
    /// <remarks>
    /// The test set with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Sets</i>.
    /// </remarks>
    [Route("/api/v2/projects/{ProjectId}/testsets/{Id}", "PUT", Summary = "Updates a test set", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Sets</i>.")]
    [ApiAttribute("TestSet Service")]
    [Common.Attributes.EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSet)]
    public class RequestTestSetPutV2 : IRequestDto, IRequestTestSetWrite, IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseTestSetSingle>
    {
        /// <summary>
        /// PUT replaces every field. Unlike PATCH, it keeps no record of which fields were sent, so
        /// omitted value-type fields arrive as 0, false or DateTime.MinValue.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test set", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId  { get; set; }
        /// <summary>
        /// Id from the path selects the test set to replace; it shares its path with the GET, PATCH
        /// and DELETE routes and differs only by verb.
        /// </summary>
        [ApiMember(Name="Id", Description="The ID of the test you need to update", ParameterType="path", DataType="int", IsRequired=true)]
        public int Id { get; set; }
    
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
        /// The ID of the user who owns the test set
        /// </summary>
        [Description("The ID of the user who owns the test set")]
        public int OwnerUserId { get; set; }
    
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
