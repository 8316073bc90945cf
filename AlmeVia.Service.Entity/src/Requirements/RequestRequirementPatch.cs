/*
 * Holds a partial update of one requirement, recording for each field whether the caller supplied
 * it as well as its value. Each patchable property keeps its value in one private dictionary keyed
 * by a nested enum, so calling a setter is what marks a field as present. Getters read back from
 * that dictionary and return the type's default when the key is absent. The matching HasValue
 * properties report presence, so code that applies the patch can tell a field sent as 0, null or
 * false from one not sent. Id, ProjectId and CustomFields are ordinary auto-properties outside
 * that tracking.
 */
using ServiceStack;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace AlmeVia.Service.Entity.Requirements
{
    /// <summary>
    /// This type uses the same route template as the PUT request but the PATCH verb. The PUT and
    /// POST requests hold plain auto-properties, with Active declared as bool?. This type instead
    /// routes its write fields through a dictionary, so an omitted field stays distinguishable from
    /// one set to its default.
    /// </summary>
    [Api]
    [Route("/api/v1/projects/{ProjectId}/requirements/{Id}", "PATCH",
        Summary = "Updates the specified fields of a requirement",
        Notes = "The requirement with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Requirements</i>. ")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.RequirementXWork)]
    public class RequestRequirementPatch : IIdentifiableDto, IRequestRequirementWrite, ICustomFieldsDto, IRequestDto, IReturn<ResponseSingleRequirement>
    {
        #region IIdentifiableDto Members

        /// <summary>
        /// The ID of the requirement to update
        /// </summary>
        [ApiMember(Name="Id", Description = "The ID of the requirement that has fields you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }

        #endregion

        #region IRequestRequirementWrite Members

        /// <summary>
        /// This defines all the patched fields that the API consumer passed with the request. We are using type-safe
        /// Dictionary here to ensure that the values the API consumer is passing in are type safe with what they are
        /// trying to patch. Note: we are just using some basic types such as strings, ints, enums. You should use
        /// similar primitive types when you add your own fields to the Patch dictionary
        /// </summary>
        private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();

        /// <summary>
        /// Every getter, setter and HasValue check goes through this accessor, so all of them share
        /// the one per-instance dictionary. It has no setter, so the dictionary itself can never be
        /// replaced; entries can only be added or overwritten.
        /// </summary>
        private IDictionary<FieldsEnum, object> Patch
        {
            get
            {
                // Returns the field itself rather than a copy, so assignments made through Patch
                // land directly in _patchList and are immediately visible to every other accessor.
                return _patchList;
            }

        }

        /// <summary>
        /// The requirement title (name). Cannot be empty
        /// </summary>
        [Description("The requirement title (name). Cannot be empty")]
        public string Title
        {
            get
            {
                object value;
                // TryGetValue separates a missing key from a stored null. After Title = null, the
                // key exists, the value is null and TitleHasValue is true. An untouched Title also
                // reads null, but TitleHasValue is false.
                if (Patch.TryGetValue(FieldsEnum.Title, out value))
                {
                    // The cast holds because the Title setter is the only writer for this key and
                    // it stores a string or null. Casting a null object to string yields null
                    // rather than throwing.
                    return (string)value;
                }
                else
                {
                    // An absent key reads as null, just like an explicit null, so callers must
                    // consult TitleHasValue rather than test the returned value to learn whether
                    // the field was sent.
                    return default(String);
                }
            }
            set
            {
                // Indexer assignment inserts or overwrites. Setting a field twice keeps only the
                // last value and never throws on a duplicate key. No check on the value happens
                // here, so an empty or null title is stored as given.
                Patch[FieldsEnum.Title] = value;
            }
        }
        /// <summary>
        /// IgnoreDataMember tells serializers that honour data-contract attributes to leave this
        /// read-only flag out of the request's wire format. Its value is derived solely from the
        /// dictionary and cannot be supplied by a client.
        /// </summary>
        [IgnoreDataMember]
        public bool TitleHasValue
        {
            get
            {
                // Becomes true once the Title setter has run, whatever value it was given. It
                // never turns false again, because nothing in this class removes keys from the
                // dictionary.
                return Patch.ContainsKey(FieldsEnum.Title);
            }
        }

        /// <summary>
        /// Specifies whether the requirement is enabled (active)
        /// </summary>
        [Description("Specifies whether the requirement is enabled (active)")]
        public bool Active
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.Active, out value))
                {
                    // Unboxing to bool works only because the Active setter always boxes a bool. A
                    // value of any other type under this key would throw InvalidCastException,
                    // which is why the dictionary must be written only through the typed setters.
                    return (bool)value;
                }
                else
                {
                    // default(Boolean) is false. A consumer that ignored ActiveHasValue would
                    // therefore see an omitted Active exactly as if the caller had sent false.
                    return default(Boolean);
                }
            }
            set
            {
                Patch[FieldsEnum.Active] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActiveHasValue
        {
            get
            {
                // This flag is the only way to distinguish an explicit false from an omitted
                // Active. The plain bool property cannot carry a null the way the POST and PUT
                // requests' bool? can.
                return Patch.ContainsKey(FieldsEnum.Active);
            }
        }

        /// <summary>
        /// The requirement status based on a choice list. Cannot be empty
        /// </summary>
        [Description("The requirement status based on a choice list. Cannot be empty")]
        public string Status
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.Status, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.Status] = value;
            }
        }
        [IgnoreDataMember]
        public bool StatusHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.Status);
            }
        }

        /// <summary>
        /// The actual date when the requirement was completed
        /// </summary>
        [Description("The actual date when the requirement was completed")]
        public DateTime ActFinish
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.ActFinish, out value))
                {
                    // Example: a request that sets only ActFinish yields a dictionary with one
                    // entry. ActStart, EstStart and EstFinish then read as DateTime.MinValue with
                    // their HasValue flags false, while ActFinish returns the stored date.
                    return (DateTime)value;
                }
                else
                {
                    // default(DateTime) is DateTime.MinValue, not the current time. An absent date
                    // is therefore indistinguishable by value from a caller who explicitly sent
                    // DateTime.MinValue; only ActFinishHasValue tells them apart.
                    return default(DateTime);
                }
            }
            set
            {
                Patch[FieldsEnum.ActFinish] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActFinishHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.ActFinish);
            }
        }

        /// <summary>
        /// Long description of the requirement. Can include HTML markup
        /// </summary>
        [Description("Long description of the requirement. Can include HTML markup")]
        public float ActHrs
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.ActHrs, out value))
                {
                    // Unboxing needs a boxed float exactly. The float-typed setter guarantees
                    // this, because an int argument is converted to float before boxing, so 3 is
                    // stored as 3f.
                    return (float)value;
                }
                else
                {
                    return default(float);
                }
            }
            set
            {
                Patch[FieldsEnum.ActHrs] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActHrsHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.ActHrs);
            }
        }

        /// <summary>
        /// Actual start date for working on the requirement
        /// </summary>
        [Description("Actual start date for working on the requirement")]
        public DateTime ActStart
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.ActStart, out value))
                {
                    return (DateTime)value;
                }
                else
                {
                    return default(DateTime);
                }
            }
            set
            {
                Patch[FieldsEnum.ActStart] = value;
            }
        }
        [IgnoreDataMember]
        public bool ActStartHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.ActStart);
            }
        }

        /// <summary>
        /// The ID of the user the requirement is assigned to, or 0 if the requirement is not assigned to anyone
        /// </summary>
        [Description("The ID of the user the requirement is assigned to, or 0 if the requirement is not assigned to anyone")]
        public int AssigneeUserId
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.AssigneeUserId, out value))
                {
                    // An explicit 0 and an omitted field both read as 0 here. Only
                    // AssigneeUserIdHasValue reveals whether the caller sent 0.
                    return (int)value;
                }
                else
                {
                    return default(Int32);
                }
            }
            set
            {
                // Stores the int boxed. The matching getter's (int) unbox depends on no other
                // setter ever writing a different type under AssigneeUserId.
                Patch[FieldsEnum.AssigneeUserId] = value;
            }
        }
        [IgnoreDataMember]
        public bool AssigneeUserIdHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.AssigneeUserId);
            }
        }

        /// <summary>
        /// Business rule associated with the requirement.
        /// </summary>
        [Description("Business rule associated with the requirement.")]
        public string BusinessRule
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.BusinessRule, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.BusinessRule] = value;
            }
        }
        [IgnoreDataMember]
        public bool BusinessRuleHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.BusinessRule);
            }
        }

        /// <summary>
        /// Comments to the requirement. Can include HTML markup
        /// </summary>
        [Description("Comments to the requirement. Can include HTML markup")]
        public string Comments
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.Comments, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.Comments] = value;
            }
        }
        [IgnoreDataMember]
        public bool CommentsHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.Comments);
            }
        }

        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>
        /// Long description of the requirement. Can include HTML markup
        /// </summary>
        [Description("Long description of the requirement. Can include HTML markup")]
        public string Description
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.Description, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.Description] = value;
            }
        }
        [IgnoreDataMember]
        public bool DescriptionHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.Description);
            }
        }

        /// <summary>
        /// The estimate date of the finishing the requirement
        /// </summary>
        [Description("The estimate date of the finishing the requirement")]
        public DateTime EstFinish
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.EstFinish, out value))
                {
                    return (DateTime)value;
                }
                else
                {
                    return default(DateTime);
                }
            }
            set
            {
                Patch[FieldsEnum.EstFinish] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstFinishHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.EstFinish);
            }
        }

        /// <summary>
        /// Estimated hours to finish the requirement
        /// </summary>
        [Description("Estimated hours to finish the requirement")]
        public float EstHrs
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.EstHrs, out value))
                {
                    // Example: EstHrs = 4.5f stores a boxed 4.5f under key EstHrs (8), and reading
                    // it back unboxes the same 4.5f. EstHrsHasValue becomes true, while
                    // EstHrsRemaining still reads 0 with its flag false.
                    return (float)value;
                }
                else
                {
                    return default(float);
                }
            }
            set
            {
                Patch[FieldsEnum.EstHrs] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstHrsHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.EstHrs);
            }
        }
        

        /// <summary>
        /// Estimated remaining hours for finishing the requirement
        /// </summary>
        [Description("Estimated remaining hours for finishing the requirement")]
        public float EstHrsRemaining
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.EstHrsRemaining, out value))
                {
                    return (float)value;
                }
                else
                {
                    return default(float);
                }
            }
            set
            {
                // EstHrsRemaining has its own key, separate from EstHrs. Patching one never
                // changes what the other reads or reports as present.
                Patch[FieldsEnum.EstHrsRemaining] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstHrsRemainingHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.EstHrsRemaining);
            }
        }

        /// <summary>
        /// Estimated start date for working on the requirement
        /// </summary>
        [Description("Estimated start date for working on the requirement")]
        public DateTime EstStart
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.EstStart, out value))
                {
                    return (DateTime)value;
                }
                else
                {
                    return default(DateTime);
                }
            }
            set
            {
                Patch[FieldsEnum.EstStart] = value;
            }
        }
        [IgnoreDataMember]
        public bool EstStartHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.EstStart);
            }
        }

        /// <summary>
        /// The ID of the folder containing the requirement, or 0 if the requirement not in any folder
        /// </summary>
        [Description("The ID of the folder containing the requirement, or 0 if the requirement not in any folder")]
        public int FolderId
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.FolderId, out value))
                {
                    // A stored 0 and an absent key both read as 0, matching the no-folder
                    // convention in the summary. FolderIdHasValue is what separates them.
                    return (int)value;
                }
                else
                {
                    return default(Int32);
                }
            }
            set
            {
                Patch[FieldsEnum.FolderId] = value;
            }
        }
        [IgnoreDataMember]
        public bool FolderIdHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.FolderId);
            }
        }

        /// <summary>
        /// The group that contains the requirement
        /// </summary>
        [Description("The group that contains the requirement")]
        public string Grouping
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.Grouping, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.Grouping] = value;
            }
        }
        [IgnoreDataMember]
        public bool GroupingHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.Grouping);
            }
        }

        /// <summary>
        /// Keywords of the requirement
        /// </summary>
        [Description("Keywords of the requirement")]
        public string Keywords
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.Keywords, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.Keywords] = value;
            }
        }
        [IgnoreDataMember]
        public bool KeywordsHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.Keywords);
            }
        }

        /// <summary>
        /// For importing: to retain the original key that was imported
        /// </summary>
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.OriginalId, out value))
                {
                    // Like the other int fields, OriginalId returns 0 both when absent and when 0
                    // was sent. OriginalIdHasValue is the presence signal.
                    return (int)value;
                }
                else
                {
                    return default(Int32);
                }
            }
            set
            {
                Patch[FieldsEnum.OriginalId] = value;
            }
        }
        [IgnoreDataMember]
        public bool OriginalIdHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.OriginalId);
            }
        }
        
        /// <summary>
        /// The ID of the user who owns the requirement
        /// </summary>
        [Description("The ID of the user who owns the requirement")]
        public int OwnerUserId
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.OwnerUserId, out value))
                {
                    // The cast to int relies on the OwnerUserId setter having stored an int. The
                    // getter never converts from other numeric types.
                    return (int)value;
                }
                else
                {
                    return default(Int32);
                }
            }
            set
            {
                Patch[FieldsEnum.OwnerUserId] = value;
            }
        }
        [IgnoreDataMember]
        public bool OwnerUserIdHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.OwnerUserId);
            }
        }

        /// <summary>
        /// Percentage complete of requirement completing
        /// </summary>
        [Description("Percentage complete of requirement completing")]
        public int PctComplete
        {
            get
            {
                object value;
                if (Patch.TryGetValue(FieldsEnum.PctComplete, out value))
                {
                    // No range is enforced here. Any int, including negatives or values above 100,
                    // is stored and returned unchanged.
                    return (int)value;
                }
                else
                {
                    return default(Int32);
                }
            }
            set
            {
                // Each assignment replaces any earlier PctComplete in the dictionary. Only the
                // last value set on this instance is kept.
                Patch[FieldsEnum.PctComplete] = value;
            }
        }
        [IgnoreDataMember]
        public bool PctCompleteHasValue
        {
            get
            {
                return Patch.ContainsKey(FieldsEnum.PctComplete);
            }
        }

        /// <summary>
        /// The sub group that contains the requirement
        /// </summary>
        [Description("The sub group that contains the requirement")]
        public string SubGrouping
        {
            get
            {
                object value;
                // Grouping and SubGrouping use separate keys, so either can be patched alone.
                // Setting SubGrouping does not mark Grouping as present.
                if (Patch.TryGetValue(FieldsEnum.SubGrouping, out value))
                {
                    return (string)value;
                }
                else
                {
                    return default(String);
                }
            }
            set
            {
                Patch[FieldsEnum.SubGrouping] = value;
            }
        }
        [IgnoreDataMember]
        public bool SubGroupingHasValue
        {
            get
            {
                // Like every HasValue flag here, this one reflects only whether the setter was
                // called. A null or empty SubGrouping still counts as supplied.
                return Patch.ContainsKey(FieldsEnum.SubGrouping);
            }
        }
        #endregion

        #region IProjectSpecificDto Members
        /// <summary>
        /// The ID of the project that contains the requirement
        /// </summary>
        [ApiMember(Name="ProjectId", Description = "The ID of the project that contains the requirement", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        /// <summary>
        /// The fields that can be patched
        /// </summary>
        private enum FieldsEnum
        {
            /// <summary>
            /// Private to the class, so only the typed properties above can create keys. Each of
            /// the 21 members backs exactly one patchable property. The explicit numbers serve only
            /// as dictionary keys within this class.
            /// </summary>
            Active = 0,
            Title = 1,
            Status = 2,
            Keywords = 3,
            Grouping = 4,
            SubGrouping = 5,
            Description = 6,
            BusinessRule = 7,
            EstHrs = 8,
            ActHrs = 9,
            EstFinish = 10,
            ActFinish = 11,
            Comments = 12,
            OwnerUserId = 13,
            FolderId = 14,
            EstStart = 15,
            ActStart = 16,
            PctComplete = 17,
            EstHrsRemaining = 18,
            OriginalId = 19,
            /// <summary>
            /// Adding a patchable field means adding a member here plus a property whose getter,
            /// setter and HasValue all use that same member. Sharing one member between two
            /// properties would make them overwrite each other and could break the getters'
            /// unboxing.
            /// </summary>
            AssigneeUserId = 20
        }
    }
}
