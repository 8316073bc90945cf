/*
 * Declares OrmLite row classes for tables in the dbo schema: people, their logins, privileges,
 * security groups, task reminders, variables, groupings and preferences, plus postal codes,
 * products, and project plans with their tasks and logged hours. Each class is a plain property
 * bag with no logic and no shared state. The class Alias names the table. The Alias on Id renames
 * the auto-incremented primary key column, so code uses Id while SQL sees names such as
 * PersonPrivId. Several integer columns share names with other tables' key columns, for example
 * UserId with the Persons key, TaskId with the ProjectPlanTasks key and ProjPlanId with the
 * ProjectPlans key.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;
    using ZALNETIA.Common.Contracts;
    using System;
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;

    /// <summary>
    /// Schema and Alias together make OrmLite address this type as dbo.PersonGroupings. Renaming
    /// the class leaves the SQL unchanged, but changing either attribute points it at a different
    /// table.
    /// </summary>
    [Schema("dbo")]
    [Alias("PersonGroupings")]
    public class TablePersonGrouping: IDbEntity, IHasId<int>
    {
        /// <summary>
        /// The Alias keeps the property named Id, as IHasId&lt;int&gt; requires, while the column
        /// stays PersonGroupingId. AutoIncrement leaves the value to the database, so a freshly
        /// built instance holds 0, the int default, until a generated key is read back.
        /// </summary>
        [Alias("PersonGroupingId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int UserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public string FormName { get; set; }

        /// <summary>
        /// Compute makes OrmLite leave this column out of INSERT and UPDATE statements and only
        /// read it back. Any value assigned here is never written; the database supplies it.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Unlike DateCreated, this column is written on insert and update, so a caller that never
        /// sets it sends DateTime.MinValue.
        /// </summary>
        [Required]
        public DateTime DateLastUsed { get; set; }
    }


    /// <summary>
    /// In this class only AutoRestore carries Required. Every other column is a nullable value type
    /// or a string, so unset properties go out as NULL rather than as 0 or MinValue.
    /// </summary>
    [Schema("dbo")]
    [Alias("PersonLogins")]
    public class TablePersonLogin: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("PersonLoginId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        /// <summary>
        /// This is nullable here, while the other tables in this namespace declare UserId as a
        /// required int.
        /// </summary>
        public int? UserId { get; set; }

        public int? DeptId { get; set; }

        public DateTime? DateLogin { get; set; }

        public DateTime? DateLogout { get; set; }

        public string Machine { get; set; }

        public string IsLockedOut { get; set; }

        public int? NbrConcurrentUsersLoggedIn { get; set; }

        public string LoggedOutBy { get; set; }

        public string SessionId { get; set; }

        /// <summary>
        /// This is a DateTimeOffset, so it keeps its offset, whereas DateLogin and DateLogout are
        /// plain DateTime. Comparing them must account for that difference.
        /// </summary>
        public DateTimeOffset? LastUserActivity { get; set; }

        public int? SessionIdleTimeout { get; set; }

        /// <summary>
        /// A bool cannot be null, so Required adds nothing at the type level. An instance that
        /// never sets it stores false.
        /// </summary>
        [Required]
        public bool AutoRestore { get; set; }
    }


    /// <summary>
    /// Rows are scoped by UserId, ProjId and EntityCode. This class does not implement
    /// IIdentifiableEntity&lt;int&gt; any differently from its siblings; it is declared the same
    /// way as TablePersonLogin.
    /// </summary>
    [Schema("dbo")]
    [Alias("PersonPrivs")]
    public class TablePersonPriv: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("PersonPrivId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int UserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        /// <summary>
        /// Each permission is a separate required string column rather than a bool, so readers
        /// compare text. Nothing in this class limits which strings are stored.
        /// </summary>
        [Required]
        public string EntityCode { get; set; }

        [Required]
        public string CanRead { get; set; }

        [Required]
        public string CanAdd { get; set; }

        [Required]
        public string CanUpdate { get; set; }

        [Required]
        public string CanDelete { get; set; }

        /// <summary>
        /// UpdateUserId and DateUpdated are ordinary written columns, not Compute. The caller must
        /// set them on each change, or the defaults 0 and DateTime.MinValue are sent.
        /// </summary>
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Both links are optional, so null here means no folder or forum is attached.
        /// </summary>
        public int? FolderId { get; set; }

        public int? ForumId { get; set; }
    }


    /// <summary>
    /// The key column is aliased to UserId, the same name the other classes use for their UserId
    /// properties. A search for UserId in SQL therefore hits this table's primary key as well as
    /// those references.
    /// </summary>
    [Schema("dbo")]
    [Alias("Persons")]
    public class TablePerson: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("UserId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        public string Password { get; set; }

        [Required]
        public string FirstName { get; set; }

        public string MI { get; set; }

        [Required]
        public string LastName { get; set; }

        public string HomePhone { get; set; }

        public string WorkPhone { get; set; }

        public string CellPhone { get; set; }

        public string OtherPhone { get; set; }

        public string Pager { get; set; }

        public string Fax { get; set; }

        public string Title { get; set; }

        public string CompanyName { get; set; }

        public string Grouping { get; set; }

        public string SubGrouping { get; set; }

        /// <summary>
        /// Among the contact fields, only Email, FirstName and LastName carry Required; the other
        /// phone, web and address-like fields may be null.
        /// </summary>
        [Required]
        public string Email { get; set; }

        public string Email2 { get; set; }

        public string WebSite { get; set; }

        public string WebSite2 { get; set; }

        /// <summary>
        /// These flags are strings, not bools, so any text stored in the database passes through
        /// unchanged.
        /// </summary>
        public string IsLoggedOn { get; set; }

        public string IsSecurityAdmin { get; set; }

        public string IsActive { get; set; }

        public DateTime? DateFirstLogon { get; set; }

        public DateTime? DateLastLogon { get; set; }

        /// <summary>
        /// This counter is a non-nullable int, so a new person starts at 0, while DateFirstLogon
        /// and DateLastLogon stay null until set.
        /// </summary>
        [Required]
        public int NbrTimesLogon { get; set; }

        /// <summary>
        /// The ten numbered Custom columns are untyped free text. The same pattern appears on
        /// TableProjectPlan and TableProjectPlanTask.
        /// </summary>
        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        public string Custom4 { get; set; }

        public string Custom5 { get; set; }

        public string Custom6 { get; set; }

        public string Custom7 { get; set; }

        public string Custom8 { get; set; }

        public string Custom9 { get; set; }

        public string Custom10 { get; set; }

        public string Newsletters { get; set; }

        public string ContactPerson { get; set; }

        public string SpouseName { get; set; }

        public DateTime? DateOfAnniv { get; set; }

        public string IsSelected { get; set; }

        public string Comments { get; set; }

        public string TimeZoneCode { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// Because this is nullable, null (no discount stored) and 0 are distinct values.
        /// </summary>
        public decimal? Discount { get; set; }

        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        public int? PrimaryDeptId { get; set; }

        /// <summary>
        /// LogonAttempts is nullable, unlike NbrTimesLogon. LastLogonAttempt below uses
        /// DateTimeOffset while the other logon dates use DateTime.
        /// </summary>
        public int? LogonAttempts { get; set; }

        public string IsADAccount { get; set; }

        public string ADSearchValue { get; set; }

        public string GlobalID { get; set; }

        public int? FormatVersion { get; set; }

        public DateTimeOffset? LastLogonAttempt { get; set; }
    }


    /// <summary>
    /// Each row pairs one UserId with one SecurityGroupId inside a ProjId. No attribute here
    /// declares that pair unique, so duplicates are only blocked if the database itself blocks
    /// them.
    /// </summary>
    [Schema("dbo")]
    [Alias("PersonSecurityGroups")]
    public class TablePersonSecurityGroup: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("PersonSecurityGroupId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int UserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public int SecurityGroupId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
    }


    /// <summary>
    /// A row ties a person to a task (TaskId matches the ProjectPlanTasks key column name) and
    /// carries the reminder settings for that pairing.
    /// </summary>
    [Schema("dbo")]
    [Alias("PersonTasks")]
    public class TablePersonTask: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("PersonTaskId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public int UserId { get; set; }

        [Required]
        public int TaskId { get; set; }

        /// <summary>
        /// Both reminder times are required DateTime values without an offset. Code that writes one
        /// must also write the other, or the default MinValue is stored.
        /// </summary>
        [Required]
        public DateTime DateReminder { get; set; }

        [Required]
        public DateTime DateReminderServerTime { get; set; }

        /// <summary>
        /// The reminder interval is split into an integer count and a separate text unit, and both
        /// are required.
        /// </summary>
        [Required]
        public int ReminderUnits { get; set; }

        [Required]
        public string ReminderDuration { get; set; }

        /// <summary>
        /// This is the only optional column in this class, so null means it was never set.
        /// </summary>
        public string IsNotified { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
    }


    /// <summary>
    /// The key column is aliased to UserVariableId even though the table is PersonVariables. Like
    /// TablePersonGrouping, this class implements only IDbEntity and IHasId&lt;int&gt;.
    /// </summary>
    [Schema("dbo")]
    [Alias("PersonVariables")]
    public class TablePersonVariable: IDbEntity, IHasId<int>
    {
        [Alias("UserVariableId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int UserId { get; set; }

        [Required]
        public string VariableTokenName { get; set; }

        [Required]
        public string VariableFriendlyName { get; set; }

        public string VariableValue { get; set; }

        /// <summary>
        /// CreateUserId is a required written column without DoNotCopyToRecordset, unlike
        /// UpdateUserId below, which carries that attribute.
        /// </summary>
        [Required]
        public int CreateUserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
    }


    /// <summary>
    /// All four address parts are required text, so a row cannot leave City, State, PostalCode or
    /// Country null under these annotations.
    /// </summary>
    [Schema("dbo")]
    [Alias("PostalCodes")]
    public class TablePostalCode: IDbEntity, IHasId<int>
    {
        [Alias("PostalCodeId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string City { get; set; }

        [Required]
        public string State { get; set; }

        [Required]
        public string PostalCode { get; set; }

        [Required]
        public string Country { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
    }


    /// <summary>
    /// A preference is identified by AppCode, UserId, ProjId and Code, with Value left nullable.
    /// DeptId at the end is optional.
    /// </summary>
    [Schema("dbo")]
    [Alias("Preferences")]
    public class TablePreference: IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("PreferenceId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        [Required]
        public int UserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public string Code { get; set; }

        public string Value { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        public int? DeptId { get; set; }
    }


    /// <summary>
    /// SubscriptionPrice is required, while the owner and partner price splits are nullable. Code
    /// reading them must handle null separately from zero.
    /// </summary>
    [Schema("dbo")]
    [Alias("Products")]
    public class TableProduct: IDbEntity, IHasId<int>
    {
        [Alias("ProductId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        [Required]
        public string PricingPlan { get; set; }

        [Required]
        public int LicenseNbrUsers { get; set; }

        [Required]
        public decimal SubscriptionPrice { get; set; }

        [Required]
        public string BillingFreq { get; set; }

        public string PictureURL { get; set; }

        public string ThumbnailURL { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Required]
        public int PartnerId { get; set; }

        public decimal? SubscriptionPriceOwner { get; set; }

        public decimal? SubscriptionPricePartner { get; set; }

        public string ProductType { get; set; }
    }


    /// <summary>
    /// This table has no Compute DateCreated column, only DateUpdated and UpdateUserId. TaskId
    /// shares its name with the ProjectPlanTasks key column.
    /// </summary>
    [Schema("dbo")]
    [Alias("ProjectPlanHours")]
    public class TableProjectPlanHour: IDbEntity, IHasId<int>
    {
        [Alias("ProjPlanHoursId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public int TaskId { get; set; }

        /// <summary>
        /// A decimal allows fractional hours, for example 1.5, without rounding.
        /// </summary>
        [Required]
        public decimal HrsWorked { get; set; }

        [Required]
        public DateTime DateWorked { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        public string Description { get; set; }
    }


    /// <summary>
    /// DeptId and OwnerUserId are required ints, while AssigneeUserId is nullable, so a plan always
    /// has an owner but may have no assignee.
    /// </summary>
    [Schema("dbo")]
    [Alias("ProjectPlans")]
    public class TableProjectPlan: IDbEntity, IHasId<int>
    {
        [Alias("ProjPlanId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public int DeptId { get; set; }

        [Required]
        public string ProjPlanName { get; set; }

        public string StatusCode { get; set; }

        [Required]
        public int OwnerUserId { get; set; }

        public int? AssigneeUserId { get; set; }

        /// <summary>
        /// A byte holds 0 to 255, and nothing in this class limits it to 100. Null is distinct from
        /// 0.
        /// </summary>
        public byte? ActPctComplete { get; set; }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        public string Custom4 { get; set; }

        public string Custom5 { get; set; }

        public string Custom6 { get; set; }

        public string Custom7 { get; set; }

        public string Custom8 { get; set; }

        public string Custom9 { get; set; }

        public string Custom10 { get; set; }

        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// IsActive is required here, but TablePerson declares its IsActive without Required.
        /// </summary>
        [Required]
        public string IsActive { get; set; }

        /// <summary>
        /// Both burndown bounds are optional and independent, so code using them must handle either
        /// being null on its own.
        /// </summary>
        public DateTime? DateBurndownStart { get; set; }

        public DateTime? DateBurndownEnd { get; set; }

        public string IsAutoAdjustBurndown { get; set; }

        public int? FormatVersion { get; set; }
    }


    /// <summary>
    /// The key column is aliased to TaskId, the name TableProjectPlanHour and TablePersonTask use
    /// for their TaskId properties.
    /// </summary>
    [Schema("dbo")]
    [Alias("ProjectPlanTasks")]
    public class TableProjectPlanTask: IDbEntity, IHasId<int>
    {
        [Alias("TaskId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }

        [Required]
        public string TaskName { get; set; }

        /// <summary>
        /// This holds the owning plan's key and matches the ProjPlanId column behind
        /// TableProjectPlan.Id.
        /// </summary>
        [Required]
        public int ProjPlanId { get; set; }

        public int? Indent { get; set; }

        public string IsParent { get; set; }

        public string IsExpanded { get; set; }

        /// <summary>
        /// SeqNum is a required int, while Indent, IsParent and IsExpanded are optional.
        /// </summary>
        [Required]
        public int SeqNum { get; set; }

        /// <summary>
        /// PredNum is stored as text, not as an integer, so its contents are not checked against
        /// SeqNum values here.
        /// </summary>
        public string PredNum { get; set; }

        /// <summary>
        /// Estimated and actual dates, hours and costs come in parallel nullable pairs. Internal
        /// and external costs are kept in separate columns.
        /// </summary>
        public DateTime? EstStart { get; set; }

        public DateTime? EstFinish { get; set; }

        public decimal? EstHrs { get; set; }

        public decimal? EstCostInt { get; set; }

        public decimal? EstCostExt { get; set; }

        public DateTime? ActStart { get; set; }

        public DateTime? ActFinish { get; set; }

        public decimal? ActHrs { get; set; }

        public decimal? ActCostInt { get; set; }

        public decimal? ActCostExt { get; set; }

        public string RequestedBy { get; set; }

        public int? AssigneeUserId { get; set; }

        public string PriorityCode { get; set; }

        /// <summary>
        /// Like ActPctComplete on the plan, this byte allows 0 to 255 with nothing here capping it
        /// at 100.
        /// </summary>
        public byte? PctComplete { get; set; }

        public string Description { get; set; }

        public string Custom1 { get; set; }

        public string Custom2 { get; set; }

        public string Custom3 { get; set; }

        public string Custom4 { get; set; }

        public string Custom5 { get; set; }

        public string Custom6 { get; set; }

        public string Custom7 { get; set; }

        public string Custom8 { get; set; }

        public string Custom9 { get; set; }

        public string Custom10 { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        public int? OriginalId { get; set; }

        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }

        public int? FunctSpecId { get; set; }

        /// <summary>
        /// IsBillable is a required string flag, unlike the optional IsParent and IsExpanded flags
        /// above.
        /// </summary>
        [Required]
        public string IsBillable { get; set; }

        public decimal? EstHrsRemaining { get; set; }

        public string LinkedItemCode { get; set; }

        public int? LinkedItemId { get; set; }

        /// <summary>
        /// The property name is spelled as the column is, so renaming it would change the SQL
        /// column it maps to.
        /// </summary>
        public string IsEstFinishOverriden { get; set; }

        public int? FormatVersion { get; set; }
    }

}
