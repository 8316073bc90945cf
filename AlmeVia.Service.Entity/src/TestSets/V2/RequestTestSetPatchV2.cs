/*
 * Carries a partial update for one test set, so that only the fields a caller actually supplies
 * change. Each tracked property writes into a private dictionary keyed by a field enum, so setting
 * a property, even to null, false or zero, records that field as present, while an untouched field
 * leaves no entry. The matching ...HasValue flags read that presence, which lets the handler tell
 * "not sent" apart from "sent with the default value". ProjectId, Id and CustomFields are plain
 * properties outside this tracking.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using System.ComponentModel;
using ServiceStack;
using System.Collections.Generic;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.TestSets.V2
{
    /// <summary>
    /// Updates the specified fields of a test set
    /// </summary>
    /// <remarks>
    /// The test set with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Sets</i>.
    /// </remarks>
    [Route("/api/v2/projects/{ProjectId}/testsets/{Id}", "PATCH", Summary = "Updates the specified fields of a test set", Notes = "The test set with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Sets</i>.")]
    [ApiAttribute("TestSet Service")]
    [Common.Attributes.EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.TestSet)]
    public class RequestTestSetPatchV2 : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<ResponseTestSetSingle>
    {
        /// <summary>
        /// Private keys for the patch dictionary, one per tracked property. The members are used
        /// only as dictionary keys within an instance, so their order and underlying numbers carry
        /// no meaning in the shown code. A new patchable field needs a member here, plus a property
        /// and a HasValue flag that use it.
        /// </summary>
        private enum FieldsEnum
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
            ImportId,
            DefaultHostId,
        }

        /// <summary>
        /// Each instance creates its own dictionary, so each request object has its own set of
        /// supplied fields. The field is readonly, so the reference never changes, though its
        /// entries do. Entries are only added or overwritten, never removed, so once a field is
        /// marked present it stays present for the life of the object.
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();
        /// <summary>
        /// Private alias that the accessors go through; it returns the same dictionary, so reads
        /// and writes here act on _patchList directly.
        /// </summary>
        private IDictionary<FieldsEnum, object> Patch { get { return _patchList; } }

        /// <summary>
        /// Filled from the route path rather than the patch body and not recorded in the
        /// dictionary, so it has no HasValue counterpart.
        /// </summary>
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains the test set", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId  { get; set; }
        /// <summary>
        /// Like ProjectId, an untracked path value; it selects the test set the patch applies to.
        /// </summary>
        [ApiMember(Name="Id", Description="The ID of the test set that has fields you need to update", ParameterType="path", DataType="int", IsRequired=true)]
        public int Id { get; set; }
    
        /// <summary>
        /// The title (name) of the test set. Cannot be empty
        /// </summary>
        [Description("The title (name) of the test set. Cannot be empty")]
        public string Title 
        {
          // TryGetValue reports whether the setter has run. If it has, the stored object is cast
          // back to string; otherwise the getter returns null. From this getter alone, a caller
          // can't tell an absent Title from one explicitly set to null, and TitleHasValue covers
          // that case.
          get
            {
            object val;
            // The cast succeeds because only the Title setter writes this key, and it stores a
            // string or null; casting null to string yields null.
            return (Patch.TryGetValue(FieldsEnum.Title, out val))
                ? (string)val
                : null;
            }
            set
            {
            // Indexer assignment adds or overwrites, so setting Title twice keeps the last value,
            // and sending null still counts as supplied. Example: Title = null leaves
            // TitleHasValue true and Title null.
            Patch[FieldsEnum.Title] = value;
            }
        }
        
        /// <summary>
        /// Marked IgnoreDataMember so that serializers honoring the attribute neither emit nor
        /// expect it as a field; its value comes only from key presence.
        /// </summary>
        [IgnoreDataMember]
        public bool TitleHasValue { get { return Patch.ContainsKey(FieldsEnum.Title); } }
    
        /// <summary>
        /// The ID of the folder to which the test set belongs
        /// </summary>
        [Description("The ID of the folder to which the test set belongs")]
        public int FolderId 
        {
          get
            {
            object val;
            // Unboxing to int works because the FolderId setter stores a boxed int. An absent key
            // gives 0, the same as an explicit 0, so FolderIdHasValue must be checked to tell them
            // apart.
            return (Patch.TryGetValue(FieldsEnum.FolderId, out val))
                ? (int)val
                : default(int);
            }
            set
            {
            Patch[FieldsEnum.FolderId] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool FolderIdHasValue { get { return Patch.ContainsKey(FieldsEnum.FolderId); } }
    
        /// <summary>
        /// Specifies whether the tests in the test set will run in sequence
        /// </summary>
        [Description("Specifies whether the tests in the test set will run in sequence")]
        public bool IsSequential 
        {
          get
            {
            object val;
            // For a bool, an absent key reads as false, so IsSequential alone can't distinguish
            // "turn off" from "leave alone"; IsSequentialHasValue decides which applies.
            return (Patch.TryGetValue(FieldsEnum.IsSequential, out val))
                ? (bool)val
                : default(bool);
            }
            set
            {
            Patch[FieldsEnum.IsSequential] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool IsSequentialHasValue { get { return Patch.ContainsKey(FieldsEnum.IsSequential); } }
    
        /// <summary>
        /// The ID of the user to whom the test set is assigned
        /// </summary>
        [Description("The ID of the user to whom the test set is assigned")]
        public int AssigneeUserId 
        {
          get
            {
            object val;
            // Example: a request that sets only AssigneeUserId to 5 leaves one entry in the
            // dictionary. AssigneeUserId then reads 5, and every other tracked int reads 0 with
            // its HasValue false.
            return (Patch.TryGetValue(FieldsEnum.AssigneeUserId, out val))
                ? (int)val
                : default(int);
            }
            set
            {
            Patch[FieldsEnum.AssigneeUserId] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool AssigneeUserIdHasValue { get { return Patch.ContainsKey(FieldsEnum.AssigneeUserId); } }
    
        /// <summary>
        /// The test set status
        /// </summary>
        [Description("The test set status")]
        public string StatusCode 
        {
          get
            {
            object val;
            // Works like Title: the stored object is a string or null, and the getter returns null
            // when the key is missing.
            return (Patch.TryGetValue(FieldsEnum.StatusCode, out val))
                ? (string)val
                : null;
            }
            set
            {
            Patch[FieldsEnum.StatusCode] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool StatusCodeHasValue { get { return Patch.ContainsKey(FieldsEnum.StatusCode); } }
    
        /// <summary>
        /// The test set priority
        /// </summary>
        [Description("The test set priority")]
        public string PriorityCode 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.PriorityCode, out val))
                ? (string)val
                : null;
            }
            set
            {
            Patch[FieldsEnum.PriorityCode] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool PriorityCodeHasValue { get { return Patch.ContainsKey(FieldsEnum.PriorityCode); } }
    
        /// <summary>
        /// Specifies how the test set will run. Possible values are based on the choice list
        /// </summary>
        [Description("Specifies how the test set will run. Possible values are based on the choice list")]
        public string ExecutionType 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.ExecutionType, out val))
                ? (string)val
                : null;
            }
            set
            {
            Patch[FieldsEnum.ExecutionType] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool ExecutionTypeHasValue { get { return Patch.ContainsKey(FieldsEnum.ExecutionType); } }
    
        /// <summary>
        /// The test set description. Can include HTML markup
        /// </summary>
        [Description("The test set description. Can include HTML markup")]
        public string Description 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.Description, out val))
                ? (string)val
                : null;
            }
            set
            {
            // The string is stored exactly as given; nothing in this class alters or inspects any
            // HTML markup it contains.
            Patch[FieldsEnum.Description] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool DescriptionHasValue { get { return Patch.ContainsKey(FieldsEnum.Description); } }
    
        /// <summary>
        /// The ID of the user who owns the test set
        /// </summary>
        [Description("The ID of the user who owns the test set")]
        public int OwnerUserId 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.OwnerUserId, out val))
                ? (int)val
                : default(int);
            }
            set
            {
            Patch[FieldsEnum.OwnerUserId] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool OwnerUserIdHasValue { get { return Patch.ContainsKey(FieldsEnum.OwnerUserId); } }
    
        /// <summary>
        /// Specifies whether the test set is enabled (active)
        /// </summary>
        [Description("Specifies whether the test set is enabled (active)")]
        public bool IsActive 
        {
          get
            {
            object val;
            // Setting false records the key, so IsActiveHasValue is true and the getter returns
            // false, the same result an absent key gives.
            return (Patch.TryGetValue(FieldsEnum.IsActive, out val))
                ? (bool)val
                : default(bool);
            }
            set
            {
            Patch[FieldsEnum.IsActive] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool IsActiveHasValue { get { return Patch.ContainsKey(FieldsEnum.IsActive); } }
    
        /// <summary>
        /// Estimated start date for runing of the test set
        /// </summary>
        [Description("Estimated start date for runing of the test set")]
        public DateTime EstStart 
        {
          get
            {
            object val;
            // An absent key reads as default(DateTime), which is DateTime.MinValue. A stored value
            // is returned exactly as the setter received it, including its Kind.
            return (Patch.TryGetValue(FieldsEnum.EstStart, out val))
                ? (DateTime)val
                : default(DateTime);
            }
            set
            {
            Patch[FieldsEnum.EstStart] = value;
            }
        }
        
        /// <summary>
        /// Without this flag, an omitted start date and an explicit DateTime.MinValue would look
        /// the same to the handler.
        /// </summary>
        [IgnoreDataMember]
        public bool EstStartHasValue { get { return Patch.ContainsKey(FieldsEnum.EstStart); } }
    
        /// <summary>
        /// Estimated finish date for the test set runing
        /// </summary>
        [Description("Estimated finish date for the test set runing")]
        public DateTime EstFinish 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.EstFinish, out val))
                ? (DateTime)val
                : default(DateTime);
            }
            set
            {
            Patch[FieldsEnum.EstFinish] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool EstFinishHasValue { get { return Patch.ContainsKey(FieldsEnum.EstFinish); } }
    
        /// <summary>
        /// Estimated hours to runing of the test set
        /// </summary>
        [Description("Estimated hours to runing of the test set")]
        public float EstHrs 
        {
          get
            {
            object val;
            // Unboxing needs a boxed float. Only the EstHrs setter writes this key, so the stored
            // object is always a float; an absent key reads as 0f.
            return (Patch.TryGetValue(FieldsEnum.EstHrs, out val))
                ? (float)val
                : default(float);
            }
            set
            {
            Patch[FieldsEnum.EstHrs] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool EstHrsHasValue { get { return Patch.ContainsKey(FieldsEnum.EstHrs); } }
    
        /// <summary>
        /// Estimated remaining hours for the test set runing
        /// </summary>
        [Description("Estimated remaining hours for the test set runing")]
        public float EstHrsRemaining 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.EstHrsRemaining, out val))
                ? (float)val
                : default(float);
            }
            set
            {
            Patch[FieldsEnum.EstHrsRemaining] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool EstHrsRemainingHasValue { get { return Patch.ContainsKey(FieldsEnum.EstHrsRemaining); } }
    
        /// <summary>
        /// Actual start date for the test set runing
        /// </summary>
        [Description("Actual start date for the test set runing")]
        public DateTime ActStart 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.ActStart, out val))
                ? (DateTime)val
                : default(DateTime);
            }
            set
            {
            Patch[FieldsEnum.ActStart] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool ActStartHasValue { get { return Patch.ContainsKey(FieldsEnum.ActStart); } }
    
        /// <summary>
        /// Actual date when the runing of the test set was finished
        /// </summary>
        [Description("Actual date when the runing of the test set was finished")]
        public DateTime ActFinish 
        {
          get
            {
            object val;
            // Same pattern as EstStart: an absent key reads as DateTime.MinValue, and
            // ActFinishHasValue separates that case from an explicit value.
            return (Patch.TryGetValue(FieldsEnum.ActFinish, out val))
                ? (DateTime)val
                : default(DateTime);
            }
            set
            {
            Patch[FieldsEnum.ActFinish] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool ActFinishHasValue { get { return Patch.ContainsKey(FieldsEnum.ActFinish); } }
    
        /// <summary>
        /// Actual hours spent runing of the test set
        /// </summary>
        [Description("Actual hours spent runing of the test set")]
        public float ActHrs 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.ActHrs, out val))
                ? (float)val
                : default(float);
            }
            set
            {
            Patch[FieldsEnum.ActHrs] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool ActHrsHasValue { get { return Patch.ContainsKey(FieldsEnum.ActHrs); } }
    
        /// <summary>
        /// Percentage complete of the test set runing
        /// </summary>
        [Description("Percentage complete of the test set runing")]
        public int PctComplete 
        {
          get
            {
            object val;
            // The int is kept as given. An absent key reads as 0, the same as an explicit 0.
            return (Patch.TryGetValue(FieldsEnum.PctComplete, out val))
                ? (int)val
                : default(int);
            }
            set
            {
            Patch[FieldsEnum.PctComplete] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool PctCompleteHasValue { get { return Patch.ContainsKey(FieldsEnum.PctComplete); } }
    
        /// <summary>
        /// For importing: to retain the original key that was imported
        /// </summary>
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.OriginalId, out val))
                ? (int)val
                : default(int);
            }
            set
            {
            Patch[FieldsEnum.OriginalId] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool OriginalIdHasValue { get { return Patch.ContainsKey(FieldsEnum.OriginalId); } }
    
        /// <summary>
        /// For importing: the import batch number
        /// </summary>
        [Description("For importing: the import batch number")]
        public int ImportId 
        {
          get
            {
            object val;
            return (Patch.TryGetValue(FieldsEnum.ImportId, out val))
                ? (int)val
                : default(int);
            }
            set
            {
            Patch[FieldsEnum.ImportId] = value;
            }
        }
        
        [IgnoreDataMember]
        public bool ImportIdHasValue { get { return Patch.ContainsKey(FieldsEnum.ImportId); } }
    
        /// <summary>
        /// The ID of the default host
        /// </summary>
        [Description("The ID of the default host")]
        public int? DefaultHostId 
        {
          get
            {
            object val;
            // The setter takes an int?, so assigning null stores a null entry. The getter then
            // casts that null to int? and returns null, while DefaultHostIdHasValue reports true.
            // Example: DefaultHostId = null gives a present key holding null.
            return (Patch.TryGetValue(FieldsEnum.DefaultHostId, out val))
                ? (int?)val
                : default(int);
            }
            set
            {
            // Unlike the other int keys, this one can hold null, because the property type is
            // int?.
            Patch[FieldsEnum.DefaultHostId] = value;
            }
        }
        
        /// <summary>
        /// Last tracked flag. CustomFields below sits outside the dictionary, so it has no HasValue
        /// flag, and a null value is the only way to see that it was not supplied.
        /// </summary>
        [IgnoreDataMember]
        public bool DefaultHostIdHasValue { get { return Patch.ContainsKey(FieldsEnum.DefaultHostId); } }
    
        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [CustomFields]
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }
    }
}
