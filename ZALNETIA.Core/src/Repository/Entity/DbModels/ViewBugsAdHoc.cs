/*
 * Maps rows of the dbo.View_BugsAdHoc view onto an OrmLite model keyed by the view's BugId column.
 * Every mapped property carries NotUpdatableField, and eleven date, user and project properties
 * also carry DoNotCopyToRecordset. Besides the core bug fields, the view supplies display strings
 * such as user, folder and project names, counts, escalation data and ninety string columns,
 * Custom1 to Custom90. One unmapped array, CustomValues, sits beside them.
 */
using ZALNETIA.Core;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// Schema and Alias name the database object OrmLite queries, so reads target
    /// dbo.View_BugsAdHoc rather than a table named after the class; renaming the view means
    /// changing this Alias.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_BugsAdHoc")]
    public class ViewBugsAdHoc : IDbEntity, IHasId<int>, IIdentifiableEntity<int>, ICustomSpecificEntity 
    {
        /// <summary>
        /// Alias binds Id to the BugId column, so code working through IHasId&lt;int&gt; or
        /// IIdentifiableEntity&lt;int&gt; gets the bug key without knowing the view's column name;
        /// as a non-nullable int it holds 0 on an instance that was never loaded.
        /// </summary>
        [Alias("BugId")]
        [PrimaryKey]
        [NotUpdatableField]
        [Required]
        public int Id {get;set;} 
        /// <summary>
        /// DateOpened is the first of the eleven DoNotCopyToRecordset properties: the four
        /// lifecycle dates, ProjId, OpenedBy, ClosedBy, ResolvedBy, DateCreated, UpdateUserId and
        /// ImportId; adding or dropping that tag changes this set.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateOpened {get;set;} 
        /// <summary>
        /// DateResolved and DateClosed are nullable, so a NULL column maps to null rather than
        /// DateTime.MinValue, while DateOpened and DateUpdated are plain DateTime and marked
        /// Required.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime? DateResolved {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime? DateClosed {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated {get;set;} 
        [NotUpdatableField]
        public string Title  {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId {get;set;} 
        /// <summary>
        /// The properties ending in Code hold the code strings exactly as the view returns them;
        /// nothing in this class turns them into descriptions, so comparisons must use the raw
        /// values.
        /// </summary>
        [NotUpdatableField]
        public string StatusCode  {get;set;} 
        [NotUpdatableField]
        public string SeverityCode  {get;set;} 
        [NotUpdatableField]
        public string PriorityCode  {get;set;} 
        [NotUpdatableField]
        public string SoftwareVersionCode  {get;set;} 
        [NotUpdatableField]
        public string HowFoundCode  {get;set;} 
        [NotUpdatableField]
        public string ModuleCode  {get;set;} 
        [NotUpdatableField]
        public string FunctionalAreaCode  {get;set;} 
        [NotUpdatableField]
        public string IssueCode  {get;set;} 
        [NotUpdatableField]
        public string ResolutionCode  {get;set;} 
        /// <summary>
        /// AssigneeUserId is Required and non-nullable, unlike OwnerUserId, ClosedBy and
        /// ResolvedBy, which are int? and read as null when the view has no value.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int AssigneeUserId {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int OpenedBy {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ClosedBy {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ResolvedBy {get;set;} 
        [NotUpdatableField]
        public string Description  {get;set;} 
        [NotUpdatableField]
        public string StepsToRepro  {get;set;} 
        [NotUpdatableField]
        public string ExpectedResults  {get;set;} 
        [NotUpdatableField]
        public string Resolution  {get;set;} 
        /// <summary>
        /// Custom1 to Custom10 are declared here and Custom11 to Custom90 further down, all as
        /// strings mapped by property name; a new custom column in the view is only read once a
        /// property with that exact name exists.
        /// </summary>
        [NotUpdatableField]
        public string Custom1  {get;set;} 
        [NotUpdatableField]
        public string Custom2  {get;set;} 
        [NotUpdatableField]
        public string Custom3  {get;set;} 
        [NotUpdatableField]
        public string Custom4  {get;set;} 
        [NotUpdatableField]
        public string Custom5  {get;set;} 
        [NotUpdatableField]
        public string Custom6  {get;set;} 
        [NotUpdatableField]
        public string Custom7  {get;set;} 
        [NotUpdatableField]
        public string Custom8  {get;set;} 
        [NotUpdatableField]
        public string Custom9  {get;set;} 
        [NotUpdatableField]
        public string Custom10  {get;set;} 
        /// <summary>
        /// Compute tells OrmLite that DateCreated is calculated by the database, so it is read on
        /// selects but left out of inserts and updates.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Compute]
        public DateTime? DateCreated {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? UpdateUserId {get;set;} 
        [NotUpdatableField]
        public int? OriginalId {get;set;} 
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId {get;set;} 
        [NotUpdatableField]
        public int? OwnerUserId {get;set;} 
        [NotUpdatableField]
        public string TypeCode  {get;set;} 
        [NotUpdatableField]
        public string OriginCode  {get;set;} 
        [NotUpdatableField]
        public int? TestCaseId {get;set;} 
        [NotUpdatableField]
        public int? FolderId {get;set;} 
        /// <summary>
        /// EstHrs, ActHrs and EstHrsRemaining are decimal? rather than double, so hour values keep
        /// exact decimal fractions, for example 1.1 stays 1.1, and null means the row has no value.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrs {get;set;} 
        [NotUpdatableField]
        public DateTime? EstStart {get;set;} 
        [NotUpdatableField]
        public DateTime? EstFinish {get;set;} 
        /// <summary>
        /// PctComplete is a nullable byte, so it can only hold 0 to 255; a 0 to 100 percentage
        /// fits, but a view value outside that range cannot be held here.
        /// </summary>
        [NotUpdatableField]
        public byte? PctComplete {get;set;} 
        [NotUpdatableField]
        public decimal? ActHrs {get;set;} 
        [NotUpdatableField]
        public DateTime? ActStart {get;set;} 
        [NotUpdatableField]
        public DateTime? ActFinish {get;set;} 
        [NotUpdatableField]
        public decimal? EstHrsRemaining {get;set;} 
        [NotUpdatableField]
        public string ActualResults  {get;set;} 
        [NotUpdatableField]
        public string IntegrationKeys  {get;set;} 
        /// <summary>
        /// AssignedToName through ProjName carry text the view supplies beside the numeric ids
        /// above; they are plain strings, so a missing value arrives as null.
        /// </summary>
        [NotUpdatableField]
        public string AssignedToName  {get;set;}  
        [NotUpdatableField]
        public string OpenedByName  {get;set;}  
        [NotUpdatableField]
        public string OpenedByEmail  {get;set;}  
        [NotUpdatableField]
        public string OpenedByCompany  {get;set;}  
        [NotUpdatableField]
        public string ClosedByName  {get;set;}  
        [NotUpdatableField]
        public string ResolvedByName  {get;set;}  
        [NotUpdatableField]
        public string UserName  {get;set;}  
        [NotUpdatableField]
        public string OwnerName  {get;set;}  
        [NotUpdatableField]
        public string ProjName  {get;set;}  
        [NotUpdatableField]
        public int? DeptId {get;set;}  
        /// <summary>
        /// NbrFiles and NbrNotes are int?, so null means the view gave no count and must not be
        /// read as 0 without a check, while NbrEscalations below is a Required non-nullable int.
        /// </summary>
        [NotUpdatableField]
        public int? NbrFiles {get;set;}  
        [NotUpdatableField]
        public int? NbrNotes {get;set;}  
        [NotUpdatableField]
        public string FolderName  {get;set;}  
        /// <summary>
        /// FolderIsActive is typed as string, not bool, so callers compare it against the text the
        /// view returns rather than testing it as a flag.
        /// </summary>
        [NotUpdatableField] 
        public string FolderIsActive {get; set;}
        [NotUpdatableField]
        [Required]
        public int NbrEscalations {get;set;}
        [NotUpdatableField]
        public DateTime? DateLastEscalated {get;set;}
        [NotUpdatableField]
        public int? LastEscalationRuleId {get;set;}
        /// <summary>
        /// LastEscalationRule is marked Required, while the escalation id and date above it are
        /// nullable.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string LastEscalationRule { get; set; }
        /// <summary>
        /// Custom11 to Custom90 continue the numbered series with one NotUpdatableField string per
        /// view column, so extending the range means adding properties with the next numbers.
        /// </summary>
        [NotUpdatableField]
        public string Custom11  {get;set;} 
        [NotUpdatableField]
        public string Custom12  {get;set;} 
        [NotUpdatableField]
        public string Custom13  {get;set;} 
        [NotUpdatableField]
        public string Custom14  {get;set;} 
        [NotUpdatableField]
        public string Custom15  {get;set;} 
        [NotUpdatableField]
        public string Custom16  {get;set;} 
        [NotUpdatableField]
        public string Custom17  {get;set;} 
        [NotUpdatableField]
        public string Custom18  {get;set;} 
        [NotUpdatableField]
        public string Custom19  {get;set;} 
        [NotUpdatableField]
        public string Custom20  {get;set;} 
        [NotUpdatableField]
        public string Custom21  {get;set;}
        [NotUpdatableField]
        public string Custom22  {get;set;} 
        [NotUpdatableField]
        public string Custom23  {get;set;} 
        [NotUpdatableField]
        public string Custom24  {get;set;} 
        [NotUpdatableField]
        public string Custom25  {get;set;} 
        [NotUpdatableField]
        public string Custom26  {get;set;} 
        [NotUpdatableField]
        public string Custom27  {get;set;} 
        [NotUpdatableField]
        public string Custom28  {get;set;} 
        [NotUpdatableField]
        public string Custom29  {get;set;} 
        [NotUpdatableField]
        public string Custom30  {get;set;} 
        [NotUpdatableField]
        public string Custom31  {get;set;}
        [NotUpdatableField]
        public string Custom32  {get;set;} 
        [NotUpdatableField]
        public string Custom33  {get;set;} 
        [NotUpdatableField]
        public string Custom34  {get;set;} 
        [NotUpdatableField]
        public string Custom35  {get;set;} 
        [NotUpdatableField]
        public string Custom36  {get;set;} 
        [NotUpdatableField]
        public string Custom37  {get;set;} 
        [NotUpdatableField]
        public string Custom38  {get;set;} 
        [NotUpdatableField]
        public string Custom39  {get;set;} 
        [NotUpdatableField]
        public string Custom40  {get;set;} 
        [NotUpdatableField]
        public string Custom41  {get;set;}
        [NotUpdatableField]
        public string Custom42  {get;set;} 
        [NotUpdatableField]
        public string Custom43  {get;set;} 
        [NotUpdatableField]
        public string Custom44  {get;set;} 
        [NotUpdatableField]
        public string Custom45  {get;set;} 
        [NotUpdatableField]
        public string Custom46  {get;set;} 
        [NotUpdatableField]
        public string Custom47  {get;set;} 
        [NotUpdatableField]
        public string Custom48  {get;set;} 
        [NotUpdatableField]
        public string Custom49  {get;set;} 
        [NotUpdatableField]
        public string Custom50  {get;set;} 
        [NotUpdatableField]
        public string Custom51  {get;set;}
        [NotUpdatableField]
        public string Custom52  {get;set;} 
        [NotUpdatableField]
        public string Custom53  {get;set;} 
        [NotUpdatableField]
        public string Custom54  {get;set;} 
        [NotUpdatableField]
        public string Custom55  {get;set;} 
        [NotUpdatableField]
        public string Custom56  {get;set;} 
        [NotUpdatableField]
        public string Custom57  {get;set;} 
        [NotUpdatableField]
        public string Custom58  {get;set;} 
        [NotUpdatableField]
        public string Custom59  {get;set;} 
        [NotUpdatableField]
        public string Custom60  {get;set;} 
        [NotUpdatableField]
        public string Custom61  {get;set;}
        [NotUpdatableField]
        public string Custom62  {get;set;} 
        [NotUpdatableField]
        public string Custom63  {get;set;} 
        [NotUpdatableField]
        public string Custom64  {get;set;} 
        [NotUpdatableField]
        public string Custom65  {get;set;} 
        [NotUpdatableField]
        public string Custom66  {get;set;} 
        [NotUpdatableField]
        public string Custom67  {get;set;} 
        [NotUpdatableField]
        public string Custom68  {get;set;} 
        [NotUpdatableField]
        public string Custom69  {get;set;} 
        [NotUpdatableField]
        public string Custom70  {get;set;} 
        [NotUpdatableField]
        public string Custom71  {get;set;}
        [NotUpdatableField]
        public string Custom72  {get;set;} 
        [NotUpdatableField]
        public string Custom73  {get;set;} 
        [NotUpdatableField]
        public string Custom74  {get;set;} 
        [NotUpdatableField]
        public string Custom75  {get;set;} 
        [NotUpdatableField]
        public string Custom76  {get;set;} 
        [NotUpdatableField]
        public string Custom77  {get;set;} 
        [NotUpdatableField]
        public string Custom78  {get;set;} 
        [NotUpdatableField]
        public string Custom79  {get;set;} 
        [NotUpdatableField]
        public string Custom80  {get;set;} 
        [NotUpdatableField]
        public string Custom81  {get;set;}
        [NotUpdatableField]
        public string Custom82  {get;set;} 
        [NotUpdatableField]
        public string Custom83  {get;set;} 
        [NotUpdatableField]
        public string Custom84  {get;set;} 
        [NotUpdatableField]
        public string Custom85  {get;set;} 
        [NotUpdatableField]
        public string Custom86  {get;set;} 
        [NotUpdatableField]
        public string Custom87  {get;set;} 
        [NotUpdatableField]
        public string Custom88  {get;set;} 
        [NotUpdatableField]
        public string Custom89  {get;set;} 
        [NotUpdatableField]
        public string Custom90  {get;set;} 
        /// <summary>
        /// NotesDescription and SynchedIds are mapped as single strings, so the class does no
        /// splitting or parsing of their contents.
        /// </summary>
        [NotUpdatableField]
        public string NotesDescription  {get;set;} 
        [NotUpdatableField]
        public string SynchedIds  {get;set;} 
        /// <summary>
        /// Ignore tells OrmLite this array is not a column, so queries neither read nor write it
        /// and it stays null after a load until code assigns it; it is the only unmapped member of
        /// the class.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues {get; set;}
    }
}
