using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.TestSets.V2;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlmeVia.Service.Entity.TestSets.V1
{
    /// <summary>
    /// Returns a list of the project's test sets
    /// </summary>
    [ExcludeFromSwagger]
    [EntityCodeSpecificRequest(EntityCode.ELSTest)]
    [Api("TestSet Service")]
    [Route("/api/v1/projects/{ProjectId}/testsets", "GET", Summary = "Returns a list of project's test sets", Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Sets</i>.")]
    public class RequestTestSetAll : IRequestAll, IReturn<ResponseTestSetCollection>, IProjectSpecificDto, IRequestDto
    {

        /// <summary>
        /// The ID of the project that contains the test sets
        /// </summary>
        [ApiMember(Name = "ProjectId", DataType = "int", Description = "The ID of the project that contains test sets", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The number of test sets that should be skipped before starting to count or return test sets
        /// </summary>
        [ApiMember(Name = "Offset", DataType = "int", Description = "The number of test sets to skip before counting the returned test sets", ParameterType = "query", IsRequired = false)]
        public int? Offset { get; set; }

        /// <summary>
        /// The maximum number of items to return
        /// </summary>
        [ApiMember(Name = "Limit", DataType = "int", Description = "The maximum number of test sets to return", ParameterType = "query", IsRequired = false)]
        public int? Limit { get; set; }

        /// <summary>
        /// A filter that specifies which test sets to return
        /// </summary>
        [ApiMember(Name = "Filter", DataType = "string", Description = "The filter expression to apply to the list of test sets", ParameterType = "query", IsRequired = false)]
        public string Filter { get; set; }

    }

    /// <summary>
    /// A collection of test sets
    /// </summary>
    public class ResponseTestSetCollection : CollectionResponseBase<ResponseTestSetSingle>
    {
        /// <summary>
        /// This overrides the base metadata only to attach API documentation for this list. The
        /// value itself is still set by whatever builds the response.
        /// </summary>
        [ApiMember(Name = "Metadata", DataType = "Metadata", Description = "Metadata about the test set list", ParameterType = "body", IsRequired = true)]
        public override CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// This override exists only to document the array of test sets this endpoint returns.
        /// </summary>
        [ApiMember(Name = "Results", DataType = "List", Description = "An array of test sets", ParameterType = "body", IsRequired = true)]
        public override ResponseTestSetSingle[] Results { get; set; }
    }


    /// <summary>
    /// Returns the data of the specified test set
    /// </summary>
    [ExcludeFromSwagger]
    [EntityCodeSpecificRequest(EntityCode.ELSTest)]
    [Route("/api/v1/projects/{ProjectId}/testsets/{Id}", "GET", Summary = "Returns a test set by its ID", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Read</i> privilege for <i>Test Sets</i>.")]
    public class RequestTestSetById : IRequestDto, IIdentifiableDto, IReturn<ResponseTestSetSingle>, IProjectSpecificDto
    {
        /// <summary>
        /// The ID of the test set you need to get
        /// </summary>
        [ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set you need to get", ParameterType = "path", Verb = "GET", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The ID of the project that contains the test set
        /// </summary>
        [ApiMember(Name = "ProjectId", DataType = "int", Description = "The ID of the project that contains the test set", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

    }

    /// <summary>
    /// Patches the data of the specified test set
    /// </summary>
    [ExcludeFromSwagger]
    [EntityCodeSpecificRequest(EntityCode.ELSTest)]
    [Api("TestSet Service")]
    [Route("/api/v1/projects/{ProjectId}/testsets/{Id}", "PATCH", Summary = "Updates the specified fields of a test set", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Sets</i>.")]
    public class RequestTestSetPatch : IRequestDto, IReturn<ResponseTestSetSingle>, IProjectSpecificDto, IIdentifiableDto
    {

        /// <summary>
        /// Each member of this enum keys one patchable field in the patch dictionary. Adding a
        /// patchable field needs a new member here, plus a property that reads and writes under
        /// that key and a matching HasValue property.
        /// </summary>
        enum FieldsEnum
        {
            Title,
            FolderId,
            IsSequential,
            AssigneeUserId,
            StatusCode,
            PriorityCode,
            ExecutionType,
            Description,
            OwnerUserId,
            IsActive,
            EstStart,
            EstFinish,
            EstHrs,
            EstHrsRemaining,
            ActStart,
            ActFinish,
            ActHrs,
            PctComplete,
            OriginalId,
            ImportId
        }
        /// <summary>
        /// Every setter stores its value here under its own key, so key presence records which
        /// fields the client actually sent. A field that was never set has no entry, while one sent
        /// as null or zero has an entry with that value; the HasValue properties tell these two
        /// cases apart.
        /// </summary>
        private IDictionary<FieldsEnum, object> Patch
        {
            get
            {
                return _patchList;
            }
        }
        /// <summary>
        /// The dictionary is created fresh with each request object and is never shared between
        /// requests. Each setter overwrites its key, so a field assigned twice keeps only the last
        /// value and leaves a single entry.
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        /// <summary>
        /// The ID of the project that contains the test set
        /// </summary>
        [ApiMember(Name = "ProjectId", DataType = "int", Description = "The ID of the project that contains the test set", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the test set whose fields you need to update
        /// </summary>
        [ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set that has fields you need to update", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// The title (name) of the test set. Cannot be empty
        /// </summary>
        [Description("The title (name) of the test set. Cannot be empty")]
        public string Title
        {
            // This getter reads the stored patch value rather than a backing field, so it reflects
            // whatever the setter last recorded.
            get
            {
                // A missing Title reads as null, which is also what an explicit null reads as. Use
                // TitleHasValue, not a null check, to decide whether the title should be changed.
                return Patch.TryGetValue(FieldsEnum.Title, out var result) ? (string)result : null;
            }
            set
            {
                // Any assignment, null included, adds or replaces the entry, so the title counts
                // as sent from then on.
                Patch[FieldsEnum.Title] = value;
            }
        }
        /// <summary>
        /// This flag is excluded from serialization so it does not show up as a request field. It
        /// is true for any sent title, including null or an empty string, so the rule that a title
        /// cannot be empty has to be checked separately.
        /// </summary>
        [IgnoreDataMember]
        public bool TitleHasValue
        {
            // This is true once the setter has run, whatever value was sent.
            get { return Patch.ContainsKey(FieldsEnum.Title); }
        }

        /// <summary>
        /// The ID of the folder to which the test set belongs
        /// </summary>
        [Description("The ID of the folder to which the test set belongs")]
        public int FolderId
        {
            get
            {
                // An absent FolderId reads as 0, the same as an explicit 0, so only
                // FolderIdHasValue shows whether the client wants to change the folder. The cast
                // to int assumes the setter stored an int, and the typed setter guarantees this.
                return Patch.TryGetValue(FieldsEnum.FolderId, out var result) ? (int)result : 0;
            }
            set
            {
                Patch[FieldsEnum.FolderId] = value;
            }
        }
        [IgnoreDataMember]
        public bool FolderIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.FolderId); }
        }

        /// <summary>
        /// Specifies whether the tests in the test set will run in sequence
        /// </summary>
        [Description("Specifies whether the tests in the test set will run in sequence")]
        public bool IsSequential
        {
            get
            {
                // The && short-circuits, so the cast only runs when a value is present, and an
                // absent flag reads as false. Because false is also a valid value sent on purpose,
                // IsSequentialHasValue decides whether the flag is updated.
                return (Patch.TryGetValue(FieldsEnum.IsSequential, out var result)) && ((bool)result);
            }
            set
            {
                Patch[FieldsEnum.IsSequential] = value;
            }
        }
        [IgnoreDataMember]
        public bool IsSequentialHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.IsSequential); }
        }

        /// <summary>
        /// The ID of the user to whom the test set is assigned
        /// </summary>
        [Description("The ID of the user to whom the test set is assigned")]
        public int AssigneeUserId
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.AssigneeUserId, out var result) ? (int)result : 0;
            }
            set
            {
                Patch[FieldsEnum.AssigneeUserId] = value;
            }
        }
        [IgnoreDataMember]
        public bool AssigneeUserIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.AssigneeUserId); }
        }

        /// <summary>
        /// The test set status
        /// </summary>
        [Description("The test set status")]
        public string StatusCode
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.StatusCode, out var result) ? (string)result : null;
            }
            set
            {
                Patch[FieldsEnum.StatusCode] = value;
            }
        }
        [IgnoreDataMember]
        public bool StatusCodeHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.StatusCode); }
        }

        /// <summary>
        /// The test set priority
        /// </summary>
        [Description("The test set priority")]
        public string PriorityCode
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.PriorityCode, out var result) ? (string)result : null;
            }
            set
            {
                Patch[FieldsEnum.PriorityCode] = value;
            }
        }
        [IgnoreDataMember]
        public bool PriorityCodeHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.PriorityCode); }
        }

        /// <summary>
        /// Specifies how the test set will run. Possible values are based on the choice list
        /// </summary>
        [Description("Specifies how the test set will run. Possible values are based on the choice list")]
        public string ExecutionType
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.ExecutionType, out var result) ? (string)result : null;
            }
            set
            {
                Patch[FieldsEnum.ExecutionType] = value;
            }
        }
        [IgnoreDataMember]
        public bool ExecutionTypeHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.ExecutionType); }
        }

        /// <summary>
        /// The test set description. Can include HTML markup
        /// </summary>
        [Description("The test set description. Can include HTML markup")]
        public string Description
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.Description, out var result) ? (string)result : null;
            }
            set
            {
                Patch[FieldsEnum.Description] = value;
            }
        }
        [IgnoreDataMember]
        public bool DescriptionHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.Description); }
        }

        /// <summary>
        /// The ID of the user who owns the test set
        /// </summary>
        [Description("The ID of the user who owns the test set")]
        public int OwnerUserId
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.OwnerUserId, out var result) ? (int)result : 0;
            }
            set
            {
                Patch[FieldsEnum.OwnerUserId] = value;
            }
        }
        [IgnoreDataMember]
        public bool OwnerUserIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.OwnerUserId); }
        }

        /// <summary>
        /// Specifies whether the test set is enabled (active)
        /// </summary>
        [Description("Specifies whether the test set is enabled (active)")]
        public bool IsActive
        {
            get
            {
                // An absent IsActive reads as false, which would deactivate the test set if the
                // handler ignored IsActiveHasValue. Always check the flag before applying this
                // field.
                return (Patch.TryGetValue(FieldsEnum.IsActive, out var result)) && ((bool)result);
            }
            set
            {
                Patch[FieldsEnum.IsActive] = value;
            }
        }
        [IgnoreDataMember]
        public bool IsActiveHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.IsActive); }
        }


        /// <summary>
        /// Estimated start date for runing of the test set
        /// </summary>
        [Description("Estimated start date for runing of the test set")]
        public DateTime EstStart
        {
            get
            {
                // An unsent date reads as default(DateTime), which is DateTime.MinValue. That
                // value can also be sent on purpose, so EstStartHasValue separates "not sent" from
                // "sent as the minimum date". The same holds for EstFinish, ActStart and
                // ActFinish.
                return Patch.TryGetValue(FieldsEnum.EstStart, out var result) ? (DateTime)result : default(DateTime);
            }
            set
            {
                Patch[FieldsEnum.EstStart] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstStartHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.EstStart); }
        }

        /// <summary>
        /// Estimated finish date for the test set runing
        /// </summary>
        [Description("Estimated finish date for the test set runing")]
        public DateTime EstFinish
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.EstFinish, out var result) ? (DateTime)result : default(DateTime);
            }
            set
            {
                Patch[FieldsEnum.EstFinish] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstFinishHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.EstFinish); }
        }

        /// <summary>
        /// Estimated hours to runing of the test set
        /// </summary>
        [Description("Estimated hours to runing of the test set")]
        public float EstHrs
        {
            get
            {
                // An absent EstHrs reads as 0, which matches an explicit 0 hours, so use
                // EstHrsHasValue to detect an update. The unboxing cast must be to float exactly,
                // because a boxed double or int would throw, and only the typed setter writes this
                // key.
                return Patch.TryGetValue(FieldsEnum.EstHrs, out var result) ? (float)result : 0;
            }
            set
            {
                Patch[FieldsEnum.EstHrs] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstHrsHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.EstHrs); }
        }

        /// <summary>
        /// Estimated remaining hours for the test set runing
        /// </summary>
        [Description("Estimated remaining hours for the test set runing")]
        public float EstHrsRemaining
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.EstHrsRemaining, out var result) ? (float)result : 0;
            }
            set
            {
                Patch[FieldsEnum.EstHrsRemaining] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstHrsRemainingHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.EstHrsRemaining); }
        }

        /// <summary>
        /// Actual start date for the test set runing
        /// </summary>
        [Description("Actual start date for the test set runing")]
        public DateTime ActStart
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.ActStart, out var result) ? (DateTime)result : default(DateTime);
            }
            set
            {
                Patch[FieldsEnum.ActStart] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActStartHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.ActStart); }
        }

        /// <summary>
        /// Actual date when the runing of the test set was finished
        /// </summary>
        [Description("Actual date when the runing of the test set was finished")]
        public DateTime ActFinish
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.ActFinish, out var result) ? (DateTime)result : default(DateTime);
            }
            set
            {
                Patch[FieldsEnum.ActFinish] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActFinishHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.ActFinish); }
        }

        /// <summary>
        /// Actual hours spent runing of the test set
        /// </summary>
        [Description("Actual hours spent runing of the test set")]
        public float ActHrs
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.ActHrs, out var result) ? (float)result : 0;
            }
            set
            {
                Patch[FieldsEnum.ActHrs] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActHrsHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.ActHrs); }
        }

        /// <summary>
        /// Percentage complete of the test set runing
        /// </summary>
        [Description("Percentage complete of the test set runing")]
        public int PctComplete
        {
            get
            {
                // An absent PctComplete reads as 0. No range check is applied here, so any int,
                // including negatives or values above 100, is stored as sent.
                return Patch.TryGetValue(FieldsEnum.PctComplete, out var result) ? (int)result : 0;
            }
            set
            {
                Patch[FieldsEnum.PctComplete] = value;
            }
        }
        [IgnoreDataMember]
        public bool PctCompleteHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.PctComplete); }
        }

        /// <summary>
        /// For importing: to retain the original key that was imported
        /// </summary>
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId
        {
            get
            {
                // An absent OriginalId reads as 0, and OriginalIdHasValue separates that from an
                // explicit 0. The same pattern applies to ImportId.
                return Patch.TryGetValue(FieldsEnum.OriginalId, out var result) ? (int)result : 0;
            }
            set
            {
                Patch[FieldsEnum.OriginalId] = value;
            }
        }
        [IgnoreDataMember]
        public bool OriginalIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.OriginalId); }
        }

        /// <summary>
        /// For importing: the import batch number
        /// </summary>
        [Description("For importing: the import batch number")]
        public int ImportId
        {
            get
            {
                return Patch.TryGetValue(FieldsEnum.ImportId, out var result) ? (int)result : 0;
            }
            set
            {
                Patch[FieldsEnum.ImportId] = value;
            }
        }
        [IgnoreDataMember]
        public bool ImportIdHasValue
        {
            get { return Patch.ContainsKey(FieldsEnum.ImportId); }
        }

        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }

    }

    /// <summary>
    /// Deletes the specified test set
    /// </summary>
    [ExcludeFromSwagger]
    [EntityCodeSpecificRequest(EntityCode.ELSTest)]
    [Route("/api/v1/projects/{ProjectId}/testsets/{Id}", "DELETE", Summary = "Deletes a test set", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Delete</i> privilege for <i>Test Sets</i>. ")]
    public class RequestTestSetDelete : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturnVoid
    {
        /// <summary>
        /// The ID of the project that contains the test set
        /// </summary>
        [ApiMember(Name = "ProjectId", DataType = "int", Description = "The ID of the project that contains the test set", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// The ID of the test set to delete
        /// </summary>
        [ApiMember(Name = "Id", DataType = "int", Description = "The ID of the test set you need to delete", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }
    }

    /// <summary>
    /// Creates a new test set
    /// </summary>
    [ExcludeFromSwagger]
    [EntityCodeSpecificRequest(EntityCode.ELSTest)]
    [Api("TestSet Service")]
    [Route("/api/v1/projects/{ProjectId}/testsets", "POST", Summary = "Creates a new test set", Notes = "The authenticating user must have the <i>Add</i> privilege for the <i>Test Sets</i>.")]
    public class RequestTestSetPost : IRequestDto, IRequestTestSetWrite, ICustomFieldsDto, IProjectSpecificDto, IReturn<ResponseTestSetSingle>
    {

        /// <summary>
        /// The ID of the project to which the test set will belong
        /// </summary>
        [ApiMember(Name = "ProjectId", DataType = "int", Description = "The ID of the project you need to add a test set to", ParameterType = "path", IsRequired = true)]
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
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }

    }
}
