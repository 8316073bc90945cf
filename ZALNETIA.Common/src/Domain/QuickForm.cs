using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Attributes;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity representing Quick Forms that QuickBuild dynamically builds
    /// </summary>
    public class QuickForm : IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated, IHasUpdateUser
    {
        /// <summary>gets/sets Auto Number PK</summary>
        public int Id { get; set; }

        /// <summary>gets/sets
        /// Name of the form
        /// </summary>
        public string FormName { get; set; }

        /// <summary>gets/sets
        /// Caption user sees while adding screen
        /// </summary>
        public string FormCaption { get; set; }

        /// <summary>gets/sets
        /// Caption user sees while editing screen
        /// </summary>
        public string FormCaptionQuickEdit { get; set; }

        /// <summary>gets/sets
        /// Can the user add a record in this form?
        /// </summary>
        public bool CanAdd { get; set; }

        /// <summary>gets/sets
        /// Can the user update a record in this form?
        /// </summary>
        public bool CanUpdate { get; set; }

        /// <summary>gets/sets
        /// Can the user delete a record in this form?
        /// </summary>
        public bool CanDelete { get; set; }

        /// <summary>gets/sets
        /// What is the associated Business Entity class used to POST data to the server?
        /// </summary>
        public string Class { get; set; }

        /// <summary>gets/sets
        /// Unique identifier for #entities FK Id lookup
        /// </summary>
        public string EntityCode { get; set; }

        /// <summary>gets/sets
        /// Name of the database table
        /// </summary>
        public string TableName { get; set; }

        /// <summary>gets/sets
        /// Name of the Primary Key field in this db table
        /// </summary>
        public string PKName { get; set; }

        /// <summary>gets/sets
        /// If a ListItem lookup is needed, a child form will be created automatically
        /// </summary>
        public bool HasChildForm { get; set; }

        /// <summary>gets/sets
        /// What format do all dates in this form need? Ex: MM/DD/YYYY or DD/MM/YYYY 
        /// </summary>
        public string DateFormat { get; set; }

        /// <summary>gets/sets optional comboBoxType to show in admin page
        /// </summary>
        public string ComboBoxType { get; set; }

        /// <summary>gets/sets
        /// Help URL for this form; value can be blank
        /// </summary>
        public string HelpURL { get; set; }

        /// <summary>gets/sets UpdateUserId</summary>
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets UserName</summary>
        public string UserName { get; set; }

        /// <summary>gets/sets Date/Time row was created</summary>
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets Date/Time row was updated</summary>
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets Behaviors</summary>
        public string Behaviors { get; set; }

        /// <summary>gets/sets Type of List Item</summary>
        public string ListTypeCode { get; set; }

        /// <summary>gets/sets defined only if building a quick partner update form; typically null for most quick forms</summary>
        public int? PartnerId { get; set; }

        /// <summary>gets/sets default WHERE clause for the form; can be blank</summary>
        public string DefaultWhereClause{ get; set; }

        /// <summary>gets/sets default ORDER BY for the form; can be blank</summary>
        public string DefaultOrderBy{ get; set; }

        /// <summary>gets/sets any custom SQL; can be blank; when set, typically replaces the value of TableName</summary>
        public string DataSource{ get; set; }

    }
}
