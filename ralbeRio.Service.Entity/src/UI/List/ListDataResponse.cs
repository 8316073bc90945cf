/*
 * Carries one list record back to the client as a flat data contract: identity and audit columns,
 * attachment counts, creator details, 35 generic Field slots, 90 Custom slots and linked-item
 * data. It has no behavior, and every member is an auto-property. Because [DataContract] sits on
 * the class, serializers that honor data contracts read and write only the [DataMember]
 * properties, under the Name each attribute gives. The implemented interfaces type the object by
 * role, so code written against those interfaces can handle it without naming this class.
 * Value-type members fall back to 0 or DateTime.MinValue when never assigned, while strings,
 * nullable types and collections fall back to null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ralbeRio.Service.Entity.UI.LinkedItem;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.List
{
    /// <summary>
    /// With [DataContract] present, membership in the payload is opt-in: a new property added
    /// without its own [DataMember] is left out of serialized output and ignored on input by
    /// contract-aware serializers.
    /// </summary>
    [DataContract]
    [Api(Description = "List service")]
    public class ListDataResponse :
        IEntityIdSpecificDto<int>,
        IResponseDto,
        IRelatedTo<ZALNETIA.Common.Domain.List>,
        ILinkedItemsDto,
        ICustomSpecificDto,
        ILinkedItemId
    {
        /// <summary>
        /// Non-nullable int, so an instance whose key was never assigned reads as 0 rather than
        /// null. Its int type matches the type argument passed to IEntityIdSpecificDto&lt;int&gt;
        /// in the class declaration.
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the list")]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, so a missing creation stamp can be carried as null instead of
        /// DateTime.MinValue. Readers must check HasValue before doing date arithmetic or
        /// formatting.
        /// </summary>
        [DataMember(Name = "DateCreated")]
        [Description("The date and time when the record about the list was created")]
        public DateTime? DateCreated { get; set; }       
        
        /// <summary>
        /// Nullable like DateCreated, so callers that compare or sort by this value need a rule for
        /// null entries.
        /// </summary>
        [DataMember(Name = "DateUpdated")]
        [Description("The date and time when the list was last updated")]
        public DateTime? DateUpdated { get; set; }
        
        /// <summary>
        /// Plain int: if no updater was filled in, this reads as 0, not null. UserName carries
        /// display text that its description ties to the same person, so the two can disagree if
        /// only one is set.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        [Description("The ID of the user who last updated the list")]
        public int UpdateUserId { get; set; }        

        /// <summary>
        /// Nullable here, while ListDeleteRequest declares its ListManagerId as a required,
        /// non-nullable int. Code that copies between the two has to decide what a null becomes.
        /// </summary>
        [DataMember(Name = "ListManagerId")]
        [Description("ListManager's Id the current list belongs to")]
        public int? ListManagerId { get; set; }

        /// <summary>
        /// Non-nullable, so a value that was never assigned reads as 0. A real original key of 0
        /// therefore cannot be told apart from no key at all.
        /// </summary>
        [DataMember(Name = "OriginalId")]
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId { get; set; }
        
        /// <summary>
        /// Same default rule as OriginalId: 0 means either "batch 0" or "not set", and nothing in
        /// this class distinguishes the two.
        /// </summary>
        [DataMember(Name = "ImportId")]
        [Description("For importing: the import batch number")]
        public int ImportId { get; set; }       

        /// <summary>
        /// Display string only, and null unless filled in. The numeric identity of the same user
        /// lives in UpdateUserId.
        /// </summary>
        [DataMember(Name = "UserName")]
        [Description("The name of the user who last updated the list4, in the Lastname, Firstname format")]
        public string UserName { get; set; }
        
        /// <summary>
        /// Numeric creator identity; like the other non-nullable ints it reads 0 when never set.
        /// The human-readable creator details follow in OpenedByName, OpenedByEmail and
        /// OpenedByCompany.
        /// </summary>
        [DataMember(Name = "OpenedBy")]
        [Description("The ID of the user who created the list")]
        public int OpenedBy { get; set; }
        
        /// <summary>
        /// Unlike DateCreated and DateUpdated, this is not nullable. An unset value therefore
        /// serializes as DateTime.MinValue rather than being absent or null, and consumers that
        /// treat it as a real timestamp will show that minimum date.
        /// </summary>
        [DataMember(Name = "DateOpened")]
        [Description("The date and time when the list was opened")]
        public DateTime DateOpened { get; set; }
        
        /// <summary>
        /// A single string rather than a collection of notes. The full count of notes is carried
        /// separately in NbrNotes.
        /// </summary>
        [DataMember(Name = "NotesDescription")]
        [Description("The latest note attached to the list")]
        public string NotesDescription { get; set; }
        
        /// <summary>
        /// The counters are plain ints that default to 0. For example, a response built without
        /// filling them in reports 0 files, 0 notes and 0 events, which looks the same as a list
        /// with nothing attached.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        [Description("The number of files attached to the list")]
        public int NbrFiles { get; set; }
        
        /// <summary>
        /// Counted independently of NotesDescription. A nonzero count with a null NotesDescription
        /// is representable, so readers should not assume one implies the other.
        /// </summary>
        [DataMember(Name = "NbrNotes")]
        [Description("The number of notes attached to the list")]
        public int NbrNotes { get; set; }
        
        /// <summary>
        /// Same default rule as NbrFiles and NbrNotes: 0 is both "none" and "not populated".
        /// </summary>
        [DataMember(Name = "NbrEvents")]
        [Description("The number of events attached to the list")]
        public int NbrEvents { get; set; }       

        /// <summary>
        /// The creator's name, email and company are carried as plain strings next to the numeric
        /// OpenedBy. Each string is null unless filled in, independently of the others.
        /// </summary>
        [DataMember(Name = "OpenedByName")]
        [Description("The name of the user who created the list, in the Lastname, Firstname format")]
        public string OpenedByName { get; set; }
        
        /// <summary>
        /// Independent of OpenedByName. Either can be null while the other is set.
        /// </summary>
        [DataMember(Name = "OpenedByEmail")]
        [Description("The email address of the user, who created the defect")]
        public string OpenedByEmail { get; set; }
        
        /// <summary>
        /// Free text; nothing in this class validates it or keeps it consistent with OpenedBy.
        /// </summary>
        [DataMember(Name = "OpenedByCompany")]
        [Description("The company name of the user who created the defect")]
        public string OpenedByCompany { get; set; }

        /// <summary>
        /// Field1 through Field35 are 35 string slots whose meaning this class does not fix. Each
        /// wire name equals its property name, so renaming the C# property alone keeps the payload
        /// key, but changing the DataMember Name changes the key clients read.
        /// </summary>
        [DataMember(Name = "Field1")]
        [Description("Field1 value")]
        public string Field1 { get; set; }
        
        [DataMember(Name = "Field2")]
        [Description("Field2 value")]
        public string Field2 { get; set; }

        [DataMember(Name = "Field3")]
        [Description("Field3 value")]
        public string Field3 { get; set; }
        
        [DataMember(Name = "Field4")]
        [Description("Field4 value")]
        public string Field4 { get; set; }

        [DataMember(Name = "Field5")]
        [Description("Field5 value")]
        public string Field5 { get; set; }
        
        [DataMember(Name = "Field6")]
        [Description("Field6 value")]
        public string Field6 { get; set; }

        [DataMember(Name = "Field7")]
        [Description("Field7 value")]
        public string Field7 { get; set; }
        
        [DataMember(Name = "Field8")]
        [Description("Field8 value")]
        public string Field8 { get; set; }

        [DataMember(Name = "Field9")]
        [Description("Field9 value")]
        public string Field9 { get; set; }
        
        [DataMember(Name = "Field10")]
        [Description("Field10 value")]
        public string Field10 { get; set; }

        [DataMember(Name = "Field11")]
        [Description("Field11 value")]
        public string Field11 { get; set; }
        
        [DataMember(Name = "Field12")]
        [Description("Field12 value")]
        public string Field12 { get; set; }

        [DataMember(Name = "Field13")]
        [Description("Field13 value")]
        public string Field13 { get; set; }
        
        [DataMember(Name = "Field14")]
        [Description("Field14 value")]
        public string Field14 { get; set; }

        [DataMember(Name = "Field15")]
        [Description("Field15 value")]
        public string Field15 { get; set; }
        
        [DataMember(Name = "Field16")]
        [Description("Field16 value")]
        public string Field16 { get; set; }

        [DataMember(Name = "Field17")]
        [Description("Field17 value")]
        public string Field17 { get; set; }
        
        /// <summary>
        /// The Field slots are separate properties with no indexer or collection behind them. Code
        /// that reads them by number must either name each property or look it up by name.
        /// </summary>
        [DataMember(Name = "Field18")]
        [Description("Field18 value")]
        public string Field18 { get; set; }

        [DataMember(Name = "Field19")]
        [Description("Field19 value")]
        public string Field19 { get; set; }
        
        [DataMember(Name = "Field20")]
        [Description("Field20 value")]
        public string Field20 { get; set; }

        [DataMember(Name = "Field21")]
        [Description("Field21 value")]
        public string Field21 { get; set; }
        
        [DataMember(Name = "Field22")]
        [Description("Field22 value")]
        public string Field22 { get; set; }

        [DataMember(Name = "Field23")]
        [Description("Field23 value")]
        public string Field23 { get; set; }
        
        [DataMember(Name = "Field24")]
        [Description("Field24 value")]
        public string Field24 { get; set; }

        [DataMember(Name = "Field25")]
        [Description("Field25 value")]
        public string Field25 { get; set; }
        
        [DataMember(Name = "Field26")]
        [Description("Field26 value")]
        public string Field26 { get; set; }

        [DataMember(Name = "Field27")]
        [Description("Field27 value")]
        public string Field27 { get; set; }
        
        [DataMember(Name = "Field28")]
        [Description("Field28 value")]
        public string Field28 { get; set; }

        [DataMember(Name = "Field29")]
        [Description("Field29 value")]
        public string Field29 { get; set; }
        
        [DataMember(Name = "Field30")]
        [Description("Field30 value")]
        public string Field30 { get; set; }

        [DataMember(Name = "Field31")]
        [Description("Field31 value")]
        public string Field31 { get; set; }
        
        [DataMember(Name = "Field32")]
        [Description("Field32 value")]
        public string Field32 { get; set; }

        [DataMember(Name = "Field33")]
        [Description("Field33 value")]
        public string Field33 { get; set; }
        
        [DataMember(Name = "Field34")]
        [Description("Field34 value")]
        public string Field34 { get; set; }

        /// <summary>
        /// Last of the 35 Field slots. A Field36 would need its own property with its own
        /// [DataMember] to appear in the payload.
        /// </summary>
        [DataMember(Name = "Field35")]
        [Description("Field35 value")]
        public string Field35 { get; set; }

        /// <summary>
        /// Maps string keys to int values. As a Dictionary it holds each key at most once:
        /// assigning through the indexer replaces an earlier value, while Add with a repeated key
        /// throws. It stays null unless assigned, and unlike most members it carries no Description
        /// attribute.
        /// </summary>
        [DataMember(Name = "LinkedItems")]
        public Dictionary<string, int> LinkedItems { get; set; }

        /// <summary>
        /// Linked items as LinkedItemResponse objects, kept apart from the LinkedItems dictionary.
        /// Being a List, it keeps insertion order and allows duplicates. It is null unless
        /// assigned, so iterating it without a null check can throw.
        /// </summary>
        [DataMember(Name = "LinkedItemsFromTest")]
        public List<LinkedItemResponse> LinkedItemsFromTest { get; set; }

        /// <summary>
        /// Custom1 through Custom90 are 90 string slots, distinct from the Field slots above, on a
        /// class that also implements ICustomSpecificDto. Every slot is string-typed, so any
        /// numeric or date value has to be converted to and from text by whoever fills and reads
        /// it.
        /// </summary>
        [DataMember(Name = "Custom1")]
        [Description("Custom1 field value")]
        public string Custom1 { get; set; }
        
        /// <summary>
        /// Like every Custom slot, this is null unless set. An empty string and null are separate
        /// values on the wire for contract-aware serializers.
        /// </summary>
        [DataMember(Name = "Custom2")]
        [Description("Custom2 field value")]
        public string Custom2 { get; set; }

        [DataMember(Name = "Custom3")]
        [Description("Custom3 field value")]
        public string Custom3 { get; set; }
        
        [DataMember(Name = "Custom4")]
        [Description("Custom4 field value")]
        public string Custom4 { get; set; }

        [DataMember(Name = "Custom5")]
        [Description("Custom5 field value")]
        public string Custom5 { get; set; }
        
        [DataMember(Name = "Custom6")]
        [Description("Custom6 field value")]
        public string Custom6 { get; set; }

        [DataMember(Name = "Custom7")]
        [Description("Custom7 field value")]
        public string Custom7 { get; set; }
        
        [DataMember(Name = "Custom8")]
        [Description("Custom8 field value")]
        public string Custom8 { get; set; }

        [DataMember(Name = "Custom9")]
        [Description("Custom9 field value")]
        public string Custom9 { get; set; }
        
        [DataMember(Name = "Custom10")]
        [Description("Custom10 field value")]
        public string Custom10 { get; set; }

        [DataMember(Name = "Custom11")]
        [Description("Custom11 field value")]
        public string Custom11 { get; set; }
        
        [DataMember(Name = "Custom12")]
        [Description("Custom12 field value")]
        public string Custom12 { get; set; }

        [DataMember(Name = "Custom13")]
        [Description("Custom13 field value")]
        public string Custom13 { get; set; }
        
        [DataMember(Name = "Custom14")]
        [Description("Custom14 field value")]
        public string Custom14 { get; set; }

        [DataMember(Name = "Custom15")]
        [Description("Custom15 field value")]
        public string Custom15 { get; set; }
        
        [DataMember(Name = "Custom16")]
        [Description("Custom16 field value")]
        public string Custom16 { get; set; }

        [DataMember(Name = "Custom17")]
        [Description("Custom17 field value")]
        public string Custom17 { get; set; }
        
        [DataMember(Name = "Custom18")]
        [Description("Custom18 field value")]
        public string Custom18 { get; set; }

        [DataMember(Name = "Custom19")]
        [Description("Custom19 field value")]
        public string Custom19 { get; set; }
        
        [DataMember(Name = "Custom20")]
        [Description("Custom20 field value")]
        public string Custom20 { get; set; }

        [DataMember(Name = "Custom21")]
        [Description("Custom21 field value")]
        public string Custom21 { get; set; }
        
        [DataMember(Name = "Custom22")]
        [Description("Custom22 field value")]
        public string Custom22 { get; set; }

        [DataMember(Name = "Custom23")]
        [Description("Custom23 field value")]
        public string Custom23 { get; set; }
        
        [DataMember(Name = "Custom24")]
        [Description("Custom24 field value")]
        public string Custom24 { get; set; }

        [DataMember(Name = "Custom25")]
        [Description("Custom25 field value")]
        public string Custom25 { get; set; }
        
        [DataMember(Name = "Custom26")]
        [Description("Custom26 field value")]
        public string Custom26 { get; set; }

        [DataMember(Name = "Custom27")]
        [Description("Custom27 field value")]
        public string Custom27 { get; set; }
        
        [DataMember(Name = "Custom28")]
        [Description("Custom28 field value")]
        public string Custom28 { get; set; }

        [DataMember(Name = "Custom29")]
        [Description("Custom29 field value")]
        public string Custom29 { get; set; }
        
        [DataMember(Name = "Custom30")]
        [Description("Custom30 field value")]
        public string Custom30 { get; set; }

        [DataMember(Name = "Custom31")]
        [Description("Custom31 field value")]
        public string Custom31 { get; set; }
        
        [DataMember(Name = "Custom32")]
        [Description("Custom32 field value")]
        public string Custom32 { get; set; }

        [DataMember(Name = "Custom33")]
        [Description("Custom33 field value")]
        public string Custom33 { get; set; }
        
        [DataMember(Name = "Custom34")]
        [Description("Custom34 field value")]
        public string Custom34 { get; set; }

        [DataMember(Name = "Custom35")]
        [Description("Custom35 field value")]
        public string Custom35 { get; set; }
        
        [DataMember(Name = "Custom36")]
        [Description("Custom36 field value")]
        public string Custom36 { get; set; }

        [DataMember(Name = "Custom37")]
        [Description("Custom37 field value")]
        public string Custom37 { get; set; }
        
        [DataMember(Name = "Custom38")]
        [Description("Custom38 field value")]
        public string Custom38 { get; set; }

        [DataMember(Name = "Custom39")]
        [Description("Custom39 field value")]
        public string Custom39 { get; set; }
        
        [DataMember(Name = "Custom40")]
        [Description("Custom40 field value")]
        public string Custom40 { get; set; }

        [DataMember(Name = "Custom41")]
        [Description("Custom41 field value")]
        public string Custom41 { get; set; }
        
        [DataMember(Name = "Custom42")]
        [Description("Custom42 field value")]
        public string Custom42 { get; set; }

        [DataMember(Name = "Custom43")]
        [Description("Custom43 field value")]
        public string Custom43 { get; set; }
        
        [DataMember(Name = "Custom44")]
        [Description("Custom44 field value")]
        public string Custom44 { get; set; }

        /// <summary>
        /// The Custom slots follow the same pattern throughout: an auto-property, a [DataMember]
        /// whose Name equals the property name, and a Description.
        /// </summary>
        [DataMember(Name = "Custom45")]
        [Description("Custom45 field value")]
        public string Custom45 { get; set; }
        
        [DataMember(Name = "Custom46")]
        [Description("Custom46 field value")]
        public string Custom46 { get; set; }

        [DataMember(Name = "Custom47")]
        [Description("Custom47 field value")]
        public string Custom47 { get; set; }
        
        [DataMember(Name = "Custom48")]
        [Description("Custom48 field value")]
        public string Custom48 { get; set; }

        [DataMember(Name = "Custom49")]
        [Description("Custom49 field value")]
        public string Custom49 { get; set; }
        
        [DataMember(Name = "Custom50")]
        [Description("Custom50 field value")]
        public string Custom50 { get; set; }

        [DataMember(Name = "Custom51")]
        [Description("Custom51 field value")]
        public string Custom51 { get; set; }
        
        [DataMember(Name = "Custom52")]
        [Description("Custom52 field value")]
        public string Custom52 { get; set; }

        [DataMember(Name = "Custom53")]
        [Description("Custom53 field value")]
        public string Custom53 { get; set; }
        
        [DataMember(Name = "Custom54")]
        [Description("Custom54 field value")]
        public string Custom54 { get; set; }

        [DataMember(Name = "Custom55")]
        [Description("Custom55 field value")]
        public string Custom55 { get; set; }
        
        [DataMember(Name = "Custom56")]
        [Description("Custom56 field value")]
        public string Custom56 { get; set; }

        [DataMember(Name = "Custom57")]
        [Description("Custom57 field value")]
        public string Custom57 { get; set; }
        
        [DataMember(Name = "Custom58")]
        [Description("Custom58 field value")]
        public string Custom58 { get; set; }

        [DataMember(Name = "Custom59")]
        [Description("Custom59 field value")]
        public string Custom59 { get; set; }
        
        [DataMember(Name = "Custom60")]
        [Description("Custom60 field value")]
        public string Custom60 { get; set; }

        [DataMember(Name = "Custom61")]
        [Description("Custom61 field value")]
        public string Custom61 { get; set; }
        
        [DataMember(Name = "Custom62")]
        [Description("Custom62 field value")]
        public string Custom62 { get; set; }

        [DataMember(Name = "Custom63")]
        [Description("Custom63 field value")]
        public string Custom63 { get; set; }
        
        [DataMember(Name = "Custom64")]
        [Description("Custom64 field value")]
        public string Custom64 { get; set; }

        [DataMember(Name = "Custom65")]
        [Description("Custom65 field value")]
        public string Custom65 { get; set; }
        
        [DataMember(Name = "Custom66")]
        [Description("Custom66 field value")]
        public string Custom66 { get; set; }

        [DataMember(Name = "Custom67")]
        [Description("Custom67 field value")]
        public string Custom67 { get; set; }
        
        [DataMember(Name = "Custom68")]
        [Description("Custom68 field value")]
        public string Custom68 { get; set; }

        [DataMember(Name = "Custom69")]
        [Description("Custom69 field value")]
        public string Custom69 { get; set; }
        
        [DataMember(Name = "Custom70")]
        [Description("Custom70 field value")]
        public string Custom70 { get; set; }

        [DataMember(Name = "Custom71")]
        [Description("Custom71 field value")]
        public string Custom71 { get; set; }
        
        [DataMember(Name = "Custom72")]
        [Description("Custom72 field value")]
        public string Custom72 { get; set; }

        [DataMember(Name = "Custom73")]
        [Description("Custom73 field value")]
        public string Custom73 { get; set; }
        
        [DataMember(Name = "Custom74")]
        [Description("Custom74 field value")]
        public string Custom74 { get; set; }

        [DataMember(Name = "Custom75")]
        [Description("Custom75 field value")]
        public string Custom75 { get; set; }
        
        [DataMember(Name = "Custom76")]
        [Description("Custom76 field value")]
        public string Custom76 { get; set; }

        [DataMember(Name = "Custom77")]
        [Description("Custom77 field value")]
        public string Custom77 { get; set; }
        
        [DataMember(Name = "Custom78")]
        [Description("Custom78 field value")]
        public string Custom78 { get; set; }

        [DataMember(Name = "Custom79")]
        [Description("Custom79 field value")]
        public string Custom79 { get; set; }
        
        [DataMember(Name = "Custom80")]
        [Description("Custom80 field value")]
        public string Custom80 { get; set; }

        [DataMember(Name = "Custom81")]
        [Description("Custom81 field value")]
        public string Custom81 { get; set; }
        
        [DataMember(Name = "Custom82")]
        [Description("Custom82 field value")]
        public string Custom82 { get; set; }

        [DataMember(Name = "Custom83")]
        [Description("Custom83 field value")]
        public string Custom83 { get; set; }
        
        [DataMember(Name = "Custom84")]
        [Description("Custom84 field value")]
        public string Custom84 { get; set; }

        [DataMember(Name = "Custom85")]
        [Description("Custom85 field value")]
        public string Custom85 { get; set; }
        
        [DataMember(Name = "Custom86")]
        [Description("Custom86 field value")]
        public string Custom86 { get; set; }

        [DataMember(Name = "Custom87")]
        [Description("Custom87 field value")]
        public string Custom87 { get; set; }
        
        [DataMember(Name = "Custom88")]
        [Description("Custom88 field value")]
        public string Custom88 { get; set; }

        [DataMember(Name = "Custom89")]
        [Description("Custom89 field value")]
        public string Custom89 { get; set; }
        
        /// <summary>
        /// Last of the 90 Custom slots. The count is fixed by the declared properties, so a 91st
        /// custom value has nowhere to go without adding a new member.
        /// </summary>
        [DataMember(Name = "Custom90")]
        [Description("Custom90 field value")]
        public string Custom90 { get; set; }
        
        /// <summary>
        /// Nullable int with a [DataMember] but no Description; the class also implements
        /// ILinkedItemId. Null here is distinct from 0, so checks must use HasValue rather than
        /// comparing against 0.
        /// </summary>
        [DataMember(Name="LinkedItemId")]
        public int? LinkedItemId { get; set; }
    }
}
