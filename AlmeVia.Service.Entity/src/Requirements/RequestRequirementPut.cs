using ServiceStack;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace AlmeVia.Service.Entity.Requirements
{
    /// <summary>
    /// PUT request that replaces the whole requirement. Unlike PATCH, fields left out are bound as
    /// their defaults (null, 0 or DateTime.MinValue), and there are no HasValue flags to tell them
    /// apart.
    /// </summary>
    [Api]
    [Route("/api/v1/projects/{ProjectId}/requirements/{Id}", "PUT",
        Summary = "Updates a requirement",
        Notes = "The requirement with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Requirements</i>. ")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.RequirementXWork)]
    public class RequestRequirementPut : IIdentifiableDto, IRequestRequirementWrite, ICustomFieldsDto, IRequestDto, IReturn<ResponseSingleRequirement>
    {
        #region IIdentifiableDto Members

        /// <summary>
        /// The ID of the requirement to update
        /// </summary>
        [ApiMember(Name="Id", Description = "The ID of the requirement you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }
        #endregion

        #region IProjectSpecificDto Members
        /// <summary>
        /// The ID of the project that contains the requirement
        /// </summary>
        [ApiMember(Name="ProjectId", Description = "The ID of the project that contains the requirement", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        #endregion

        #region IRequestRequirementWrite Members

        /// <summary>
        /// The requirement title (name). Cannot be empty
        /// </summary>
        [Description("The requirement title (name). Cannot be empty")]
        public string Title { get; set; }

        /// <summary>
        /// Specifies whether the requirement is enabled (active)
        /// </summary>
        [Description("Specifies whether the requirement is enabled (active)")]
        public bool? Active { get; set; }

        /// <summary>
        /// The requirement status based on a choice list. Cannot be empty
        /// </summary>
        [Description("The requirement status based on a choice list. Cannot be empty")]
        public string Status { get; set; }

        /// <summary>
        /// The actual date when the requirement was completed
        /// </summary>
        [Description("The actual date when the requirement was completed")]
        public DateTime ActFinish { get; set; }

        /// <summary>
        /// Actual hours spent working on the requirement
        /// </summary>
        [Description("Actual hours spent working on the requirement")]
        public float ActHrs { get; set; }

        /// <summary>
        /// Actual start date for working on the requirement
        /// </summary>
        [Description("Actual start date for working on the requirement")]
        public DateTime ActStart { get; set; }

        /// <summary>
        /// Business rule associated with the requirement.
        /// </summary>
        [Description("Business rule associated with the requirement.")]
        public string BusinessRule { get; set; }

        /// <summary>
        /// Comments to the requirement. Can include HTML markup
        /// </summary>
        [Description("Comments to the requirement. Can include HTML markup")]
        public string Comments { get; set; }

        /// <summary>
        /// An array of objects that describe custom fields and their values
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <summary>
        /// Long description of the requirement. Can include HTML markup
        /// </summary>
        [Description("Long description of the requirement. Can include HTML markup")]
        public string Description { get; set; }

        /// <summary>
        /// The estimate date of the finishing the requirement
        /// </summary>
        [Description("The estimate date of the finishing the requirement")]
        public DateTime EstFinish { get; set; }

        /// <summary>
        /// Estimated hours to finish the requirement
        /// </summary>
        [Description("Estimated hours to finish the requirement")]
        public float EstHrs { get; set; }

        /// <summary>
        /// Estimated remaining hours for finishing the requirement
        /// </summary>
        [Description("Estimated remaining hours for finishing the requirement")]
        public float EstHrsRemaining { get; set; }

        /// <summary>
        /// Estimated start date for working on the requirement
        /// </summary>
        [Description("Estimated start date for working on the requirement")]
        public DateTime EstStart { get; set; }

        /// <summary>
        /// The ID of the folder containing the requirement, or 0 if the requirement not in any folder
        /// </summary>
        [Description("The ID of the folder containing the requirement, or 0 if the requirement not in any folder")]
        public int FolderId { get; set; }

        /// <summary>
        /// The group that contains the requirement
        /// </summary>
        [Description("The group that contains the requirement")]
        public string Grouping { get; set; }

        /// <summary>
        /// Keywords of the requirement
        /// </summary>
        [Description("Keywords of the requirement")]
        public string Keywords { get; set; }

        /// <summary>
        /// For importing: to retain the original key that was imported
        /// </summary>
        [Description("For importing: to retain the original key that was imported")]
        public int OriginalId { get; set; }
        
        /// <summary>
        /// The ID of the user who owns the requirement
        /// </summary>
        [Description("The ID of the user who owns the requirement")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// Percentage complete of requirement completing
        /// </summary>
        [Description("Percentage complete of requirement completing")]
        public int PctComplete { get; set; }

        /// <summary>
        /// The sub group that contains the requirement
        /// </summary>
        [Description("The sub group that contains the requirement")]
        public string SubGrouping { get; set; }

        /// <summary>
        /// The ID of the user to whom the requirement is assigned. 0 if the requirement is not assigned to anyone
        /// </summary>
        [Description("The ID of the user to whom the requirement is assigned. 0 if the requirement is not assigned to anyone")]
        public int AssigneeUserId { get; set; }
        #endregion
    }
}
