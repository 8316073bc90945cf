/*
 * Describes the configuration returned for a team task board listing:
 * TeamTaskBoardListingConfigResponse is the reply to TeamTaskBoardListingConfigGetRequest and
 * holds a list of board columns and a list of entity items next to shared toolbars. Each column
 * bundles its own workflow transitions, expanded and collapsed templates, controls and actions.
 * All types are plain data contracts serialized under the names in their DataMember attributes,
 * and their lists stay null until filled.
 */
namespace ralbeRio.Service.Entity.UI.TeamTaskBoard.Config
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using UI.Config;
    using UI.Field.Edit.Workflow;
    using Common.Interfaces;

    [DataContract]
    public class TeamTaskBoardListingConfigColumn : IResponseDto
    {
        [DataMember(Name = "Name")]
        [Description("A name of column")]
        public string Name { get; set; }

        [DataMember(Name = "Caption")]
        [Description("A caption of column")]
        public string Caption { get; set; }

        /// <summary>
        /// Transitions reuse the workflow editing type WorkflowTransitionItem instead of a
        /// board-specific one.
        /// </summary>
        [DataMember(Name = "Transitions")]
        [Description("Transitions")]
        public List<WorkflowTransitionItem> Transitions { get; set; }

        [DataMember(Name = "TemplateExpanded")]
        [Description("TemplateExpanded")]
        public string TemplateExpanded { get; set; }

        [DataMember(Name = "TemplateCollapsed")]
        [Description("TemplateCollapsed")]
        public string TemplateCollapsed { get; set; }

        [DataMember(Name = "Controls")]
        [Description("Controls")]
        public List<ListingConfigToolbarItem> Controls { get; set; }

        [DataMember(Name = "Actions")]
        [Description("Actions")]
        public List<ListingConfigAction> Actions { get; set; }

        [DataMember(Name = "Expanded")]
        [Description("Expanded")]
        public bool Expanded { get; set; }
    }

    [DataContract]
    public class TeamTaskBoardListingConfigEntityItem : IResponseDto
    {
        [DataMember(Name = "Value")]
        [Description("A value of entity")]
        public string Value { get; set; }

        [DataMember(Name = "Caption")]
        [Description("A caption of entity")]
        public string Caption { get; set; }

        [DataMember(Name = "CanUpdate")]
        [Description("CanUpdate")]
        public bool CanUpdate { get; set; }
    }

    [DataContract]
    public class TeamTaskBoardListingConfigResponse : IResponseDto
    {
        [DataMember(Name = "Type")]
        [Description("A type of an item")]
        public string Type { get; set; }

        [DataMember(Name = "EntityCode")]
        [Description("An entity code of an item")]
        public string EntityCode { get; set; }

        [DataMember(Name = "EntityName")]
        [Description("An entity name of an item")]
        public string EntityName { get; set; }

        [DataMember(Name = "GroupingColumn")]
        [Description("GroupingColumn")]
        public string GroupingColumn { get; set; }

        [DataMember(Name = "ToolBars")]
        [Description("An array of Toolbars")]
        public List<ListingConfigToolbar> ToolBars { get; set; }

        [DataMember(Name = "Columns")]
        [Description("An array of columns")]
        public List<TeamTaskBoardListingConfigColumn> Columns { get; set; }

        [DataMember(Name = "Entities")]
        [Description("An array of entities")]
        public List<TeamTaskBoardListingConfigEntityItem> Entities { get; set; }
    }
}
