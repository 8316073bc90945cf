using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config
{

    #region EditorConfigResponse
    /// <summary>
    /// Full editor layout. The screen shows tabs and actions in list order, and a field takes its
    /// starting value from DefaultValues.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigResponse : IResponseDto
    {
        /// <summary>
        /// Type of the editor
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("A type of an item")]
        public string Type { get; set; }

        /// <summary>
        /// Entity code
        /// </summary>
        [DataMember(Name = "EntityCode")]
        [Description("An entity code of an item")]
        public string EntityCode { get; set; }

        /// <summary>
        /// Entity name
        /// </summary>
        [DataMember(Name = "EntityName")]
        [Description("An entity name of an item")]
        public string EntityName { get; set; }

        /// <summary>
        /// List Manager type code.
        /// </summary>
        [DataMember(Name = "ListTypeCode")]
        [Description("A name of a List Manager")]
        public string ListTypeCode { get; set; }

        /// <summary>
        /// Edit run window caption
        /// </summary>
        [DataMember(Name = "EditCaption")]
        [Description("A caption for a List editor screen")]
        public string EditCaption { get; set; }

        /// <summary>
        /// Add run window caption
        /// </summary>
        [DataMember(Name = "AddCaption")]
        [Description("A caption for a new List editir screen")]
        public string AddCaption { get; set; }

        /// <summary>
        /// Arrays of the tabs
        /// </summary>
        [DataMember(Name = "Tabs")]
        [Description("An array of tabs")]
        public List<EditorConfigTab> Tabs { get; set; }

        /// <summary>
        /// Arrays of the actions
        /// </summary>
        [DataMember(Name = "Actions")]
        [Description("An array of actions")]
        public List<EditorConfigAction> Actions { get; set; }

        /// <summary>
        /// Default values for fields
        /// </summary>
        [DataMember(Name = "DefaultValues")]
        [Description("An array of field default values")]
        public List<ListingConfigFieldDefaultValue> DefaultValues { get; set; }
    }
    #endregion
    #region EditorConfigTab
    /// <summary>
    /// One editor tab. Fields fill the main area, which is split into LayoutColumns columns;
    /// SidebarFields sit beside them.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigTab
    {
        /// <summary>
        /// Type of the tab
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("A type of a tab")]
        public string Type { get; set; }

        /// <summary>
        /// Entity code
        /// </summary>
        [DataMember(Name = "EntityCode")]
        [Description("An entity code of an item")]
        public string EntityCode { get; set; }

        /// <summary>
        /// Name of the tab
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("A name of a tab")]
        public string Name { get; set; }

        /// <summary>
        /// Counter of the tab's column
        /// </summary>
        [DataMember(Name = "CounterColumn")]
        [Description("A counter of tab's column")]
        public string CounterColumn { get; set; }

        /// <summary>
        /// Arrays of the fields
        /// </summary>
        [DataMember(Name = "Fields")]
        [Description("An array of fields")]
        public List<EditorConfigTabField> Fields { get; set; }

        /// <summary>
        /// Array of Sidebar fields
        /// </summary>
        [DataMember(Name = "SidebarFields")]
        [Description("An array of sidebar fields")]
        public List<EditorConfigTabField> SidebarFields { get; set; }

        /// <summary>
        /// Array of Workflow fields
        /// </summary>
        [DataMember(Name = "WorkflowFields")]
        [Description("An array of workflow fields")]
        public List<string> WorkflowFields { get; set; }

        /// <summary>
        /// Arrays of the actions
        /// </summary>
        [DataMember(Name = "Actions")]
        [Description("An array of actions")]
        public List<EditorConfigTabAction> Actions { get; set; }

        /// <summary>
        /// LayoutColumns
        /// </summary>
        [DataMember(Name = "LayoutColumns")]
        [Description("Number of columns on Edit tab")]
        public int? LayoutColumns { get; set; }

        /// <summary>
        /// Height of the text editor
        /// </summary>
        [DataMember(Name = "TextEditorHeight")]
        [Description("Height of Text Editor")]
        public int? TextEditorHeight { get; set; }

        /// <summary>
        /// Flag to remember entity from last selection
        /// </summary>
        [DataMember(Name = "RememberLastLinkedItem")]
        public bool RememberLastLinkedItem { get; set; }

        /// <summary>
        /// Field shown as the tab title; it is described with the same type as the regular fields.
        /// </summary>
        [DataMember(Name = "TitleField")]
        public EditorConfigTabField TitleField { get; set; }

        /// <summary>
        /// Available saved filters list
        /// </summary>
        [DataMember(Name = "SavedFilters")]
        public Dictionary<string, ComboboxItem> SavedFilters { get; set; }
    }
    #endregion
    #region EditorConfigTabField
    /// <summary>
    /// One field on a tab. Type is an enum, unlike the string Type on listing columns.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigTabField : IResponseDto
    {
        /// <summary>
        /// Name of the field
        /// </summary>
		[DataMember(Name = "Name")]
		[Description("A name of a filed")]
		public string Name { get; set; }

        /// <summary>
        /// Source of the field
        /// </summary>
        [DataMember(Name = "Source")]
        [Description("A source of a filed")]
        public string Source { get; set; }

        /// <summary>
        /// Serialized as a FieldTypes value and not as free text.
        /// </summary>
        [DataMember(Name="Type")]
        public FieldTypes Type { get; set; }

        /// <summary>
        /// Caption of the field
        /// </summary>
		[DataMember(Name = "Caption")]
		[Description("A caption of a filed")]
		public string Caption { get; set; }

        /// <summary>
        /// Width of the field
        /// </summary>
		[DataMember(Name = "Width")]
		[Description("A width of a filed")]
		public int Width { get; set; }

        /// <summary>
        /// Specifies whether the field is editable
        /// </summary>
		[DataMember(Name = "Editable")]
		[Description("Specifies whether the field is editable")]
		public bool Editable { get; set; }

        /// <summary>
        /// Specifies whether the field is hidden
        /// </summary>
		[DataMember(Name = "Hidden")]
		[Description("Specifies whether the field is hidden")]
		public bool Hidden { get; set; }

        /// <summary>
        /// Array of validation rules
        /// </summary>
		[DataMember(Name = "ValidationRules")]
		[Description("An array of validation rules")]
		public List<EditorConfigTabFieldValidationRule> ValidationRules { get; set; }
    }
    #endregion
    #region EditorConfigTabFieldValidationRule
    /// <summary>
    /// Client validation rule. Value holds the rule argument as a string for every rule kind.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigTabFieldValidationRule
    {
        /// <summary>
        /// The IClientValidationRule.ValidationType of the validation rule.
        /// </summary>
        [DataMember(Name = "Name")]
		[Description("A name of validation rules")]
		public string Name { get; set; }

        /// <summary>
        /// Custom caption of validation rules
        /// </summary>
		[DataMember(Name = "Caption")]
		[Description("A caption of validation rules")]
		public string Caption { get; set; }

        /// <summary>
        /// The value of the attribute that's being validated.
        /// </summary>
		[DataMember(Name = "Value")]
		[Description("A value of validation rules")]
		public string Value { get; set; }

        /// <summary>
        /// Error message of the validation rule.
        /// </summary>
        [DataMember(Name = "ErrorMessage")]
        [Description("The description of the error")]
        public string ErrorMessage { get; set; }
    }
    #endregion
    #region EditorConfigTabAction
    /// <summary>
    /// Tab-level action; EditorConfigAction is the editor-wide variant that also carries a position
    /// and config.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigTabAction
    {
        /// <summary>
        /// Action type
        /// </summary>
		[DataMember(Name = "Type")]
		[Description("A type of an action")]
		public string Type { get; set; }
    }
    #endregion
    #region EditorConfigAction
    /// <summary>
    /// Editor-wide action. Position is a free string that places it on the screen.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigAction
    {
        /// <summary>
        /// Action type
        /// </summary>
        [DataMember(Name = "Type")]
        [Description("A type of an action")]
        public string Type { get; set; }

        /// <summary>
        /// Action Position
        /// </summary>
        [DataMember(Name = "Position")]
        [Description("A position of an action")]
        public string Position { get; set; }

        /// <summary>
        /// Name, caption and value triples for this action, all held as strings.
        /// </summary>
        [DataMember(Name = "Config")]
        [Description("An array of configurations")]
        public List<EditorConfigActionConfig> Config { get; set; }
    }
    #endregion
    #region EditorConfigActionConfig
    /// <summary>
    /// One name and value setting of an editor action.
    /// </summary>
    [DataContract]
    [Api]
    public class EditorConfigActionConfig
    {
        /// <summary>
        /// Stands for Name
        /// </summary>
        [DataMember(Name = "Name")]
        [Description("A name of an configuration")]
        public string Name { get; set; }

        /// <summary>
        /// Stands for Caption
        /// </summary>
        [DataMember(Name = "Caption")]
        [Description("A caption of an configuration")]
        public string Caption { get; set; }

        /// <summary>
        /// Stands for Value
        /// </summary>
        [DataMember(Name = "Value")]
        [Description("A value of an configuration")]
        public string Value { get; set; }
    }
    #endregion

    /// <summary>
    /// Toolbar date range. The member names are lowercase, so the wire names are "start" and "end".
    /// </summary>
    [DataContract]
    [Api]
    public class ListingConfigToolbarDateRangeConfig : IResponseDto
    {
        /// <summary>
        /// A non-nullable DateTime, so an unset value is DateTime.MinValue and not null.
        /// </summary>
        [DataMember(Name = "start")]
        [Description("Start Date")]
        public DateTime start { get; set; }

        [DataMember(Name = "end")]
        [Description("End Date")]
        public DateTime end { get; set; }
    }

    /// <summary>
    /// Tells which of add, edit and delete the screen may offer.
    /// </summary>
    [DataContract]
    [Api]
    public class ConfigEntityAllowedActions
    {
        [DataMember(Name = "Add")]
        public bool Add { get; set; }

        [DataMember(Name = "Edit")]
        public bool Edit { get; set; }

        /// <summary>
        /// Wire name "Del" stands for delete.
        /// </summary>
        [DataMember(Name = "Del")]
        public bool Del { get; set; }
    }
}
