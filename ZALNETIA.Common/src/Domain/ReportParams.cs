using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.Attributes;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity representing a single Report Parameter
    /// </summary>
    public class ReportParams : IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated
    {
        /// <summary>gets/sets Auto Number PK</summary>
        public int Id { get; set; }

        /// <summary>gets/sets RptId</summary>
        public int RptId { get; set; }

        /// <summary>gets/sets Name of the parameter</summary>
        public string ParamName { get; set; }

        /// <summary>gets/sets Caption to use for the prompt</summary>
        public string PromptCaption { get; set; }

        /// <summary>gets/sets Type of prompt, such as UpDn, MultiEntityCbx, etc.</summary>
        public string PromptType { get; set; }

        /// <summary>gets/sets DefaultValue to use, can be blank</summary>
        public string DefaultValue { get; set; }

        /// <summary>gets/sets DropDownSql to use if the DropDownType is a SQL statement/stored procedure</summary>
        public string DropDownSql { get; set; }

        /// <summary>gets/sets CreateUserId</summary>
        public int CreateUserId { get; set; }

        /// <summary>gets/sets UpdateUserId</summary>
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets Date/Time row was created</summary>
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets Date/Time row was updated</summary>
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets whether this parameter is hidden from the UI (i.e. report consumers)</summary>
        public bool IsHidden { get; set; }

        /// <summary>gets/sets whether this parameter is a sql, which means the report viewer shows the user the query that is built</summary>
        public bool ShowSql { get; set; }

        /// <summary>gets/sets RptName</summary>
        public string RptName { get; set; }

        /// <summary>gets/sets RptType</summary>
        public string RptType { get; set; }

        /// <summary>gets/sets UpdateUser</summary>
        public string UserName { get; set; }
    }
}
