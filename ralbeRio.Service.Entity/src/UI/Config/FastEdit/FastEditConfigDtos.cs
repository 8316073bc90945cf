/*
 * Defines the response shape for fast-edit configuration and the action entries it lists. The
 * response bundles identifying strings, the selectors panel position and toolbars with the grid's
 * columns, actions, sorting, paging and an optional inactive-items flag. Most of its lists reuse
 * the listing config model types, and only actions use the local FastEditConfigAction.
 */
using ZALNETIA.Common.Constants;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Config.FastEdit
{
    #region models

    /// <summary>
    /// A single fast-edit action, identified only by its Type string.
    /// </summary>
    [DataContract, Api]
    public class FastEditConfigAction
    {
        [DataMember(Name = "Type"), Description("A type of action")]
        public string Type { get; set; }
    }

    #endregion models

    public class FastEditConfigResponse : IResponseDto
    {
        #region common interface properties

        [DataMember(Name = "Type"), Description("A type of an item")]
        public string Type { get; set; }

        [DataMember(Name = "EntityCode"), Description("An entity code of an item")]
        public string EntityCode { get; set; }

        [DataMember(Name = "EntityName"), Description("An entity name of an item")]
        public string EntityName { get; set; }

        [DataMember(Name = "ListTypeCode"), Description("A name of a List Manager")]
        public string ListTypeCode { get; set; }

        /// <summary>
        /// A non-nullable enum, so a response that never sets it carries the enum's zero value.
        /// </summary>
        [DataMember(Name = (nameof(SelectorsPanelPosition)))]
        public SelectorsPanelPosition SelectorsPanelPosition { get; set; }

        [DataMember(Name = (nameof(ToolBars))), Description("An array of Toolbars")]
        public List<ListingConfigToolbar> ToolBars { get; set; }

        #endregion common interface properties

        /// <summary>
        /// Lists are reference types, so Columns, Actions, Sorting and ToolBars stay null rather
        /// than empty unless the producer assigns them.
        /// </summary>
        [DataMember(Name = (nameof(Columns))), Description("An array of columns")]
        public List<ListingConfigColumn> Columns { get; set; }

        [DataMember(Name = (nameof(Actions))), Description("An array of actions")]
        public List<FastEditConfigAction> Actions { get; set; }

        [DataMember(Name = (nameof(Sorting))), Description("An array of sorting")]
        public List<ListingConfigSorting> Sorting { get; set; }

        /// <summary>
        /// Paging is a single ListingConfigPaging object rather than a list. It is null when unset.
        /// </summary>
        [DataMember(Name = "Paging")]
        public ListingConfigPaging Paging { get; set; }

        /// <summary>
        /// Nullable, so a response can leave the show-inactive choice unset instead of forcing
        /// false.
        /// </summary>
        [DataMember(Name = (nameof(ShowInactive)))]
        public Nullable<bool> ShowInactive { get; set; }
    }
}
