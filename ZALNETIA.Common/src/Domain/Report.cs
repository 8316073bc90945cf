using System;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Domain entity representing built-in and custom reports available to the user
    /// </summary>
    public class Report : IEntity, IIdentifiableEntity<int>, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IAppCodeSpecificEntity, IHasCreator
    {
        /// <summary>gets/sets Auto Number PK</summary>
        [NonAuditable]
        public int Id { get; set; }

        /// <summary>gets/sets Sort order within the RptGroup</summary>
        public int SortOrder { get; set; }

        /// <summary>gets/sets Name of the report</summary>
        public string RptName { get; set; }

        /// <summary>gets/sets Grouping for the report</summary>
        public string RptGroup { get; set; }

        /// <summary>gets/sets Report Type generator</summary>
        public string RptType { get; set; }

        /// <summary>gets/sets Report Source is the location where the Url params can call url=(Value of RptUrl)</summary>
        public string RptUrl { get; set; }

        /// <summary>gets/sets Type of application this report is used in</summary>
        public string AppCode { get; set; }

        /// <summary>gets/sets Name of the form to launch the report (i.e. Project, Release, Test, etc.)</summary>
        public string FormName { get; set; }

        /// <summary>gets/sets Name of the #entity.code we use to check if the user has access to this report or not</summary>
        public string SecurityEntityCode { get; set; }

        /// <summary>gets/sets whether the report is only for the person who created it</summary>
        public bool IsPublic { get; set; }

        /// <summary>gets/sets CreateUserId</summary>
        public int CreateUserId { get; set; }

        /// <summary>gets/sets UpdateUserId</summary>
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets UserName of the user who created it, if sp_Report_Get is used</summary>
        public string UserName { get; set; }

        /// <summary>gets/sets Date/Time row was created</summary>
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets Date/Time row was updated</summary>
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets Report Source, such as an Excel file, Access database, etc.</summary>
        public string RptSource { get; set; }

        /// <summary>gets/sets Database type, such as Oracle, SQL Server, etc.</summary>
        public string DbConnectionString { get; set; }

        /// <summary>gets/sets SortOrder of the RptType; joined in from sp_Report_GetReportTypes</summary>
        public int RptTypeSortOrder { get; set; }

        /// <summary>gets/sets total # fields setup on the report</summary>
        public int? NbrFields { get; set; }

        /// <summary>gets/sets total # optional/mandatory parameters (can be null)</summary>
        public int? NbrParams { get; set; }

        /// <summary>gets/sets total # files attached to this report</summary>
        public int? NbrFiles { get; set; }

        /// <summary>gets/sets total # notes for this report (most likely N/A)</summary>
        public int? NbrNotes { get; set; }
    }
}
