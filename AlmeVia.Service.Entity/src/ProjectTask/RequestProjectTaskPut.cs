using System;
using System.Collections.Generic;
using System.ComponentModel;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.ProjectTask
{
    /// <summary>
    /// The definition for the <i>Update a agile task with the specified ID</i> REST API resource
    /// </summary>
    /// <remarks>
    /// Attribute description:
    /// The class definition includes the <i>Api</i>, <i>Route</i> attributes:
    /// <list type="bullet">
    /// <item><description>the <i>Api</i> attribute descibes the service</description></item>
    /// <item><description>the <i>Route</i> attribute describes the REST API resource route (which parameters should we
    /// send to the resource via URL), the accepted method (we can only accept
    /// <i>PUT</i> HTML method for this resource) and a short description of
    /// the resource</description></item>
    /// </list>
    /// Because this is a service entity class, the <i>EntityCodeSpecificRequestAttribute</i> has been included
    /// to ensure that the related business command class is processed by an instance of the
    /// <i>ValidationRequestFilter</i> class corresponding to the specified entity type.
    /// <seealso cref="EntityCodeSpecificRequestAttribute" />.
    /// </remarks>
    [Api("ProjectTask Service")]
    [Route("/api/v2/projects/{ProjectId}/agiletasks/{Id}", "PUT",
        Summary = "Updates a agile task",
        Notes = "The agile task with the specified ID must exist. The authenticating user must have the" +
                " <i>Update</i> privilege for <i>Agile Tasks</i>. ")]
    [EntityCodeSpecificRequest(EntityCode.ProjectTask)]
    public class RequestProjectTaskPut : IRequestDto,
        IReturn<ResponseSingleProjectTask>,
        IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto,
        IRequestProjectTaskWrite
    {
        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        /// <summary>
        /// Gets or sets the ID of the project that contains the agile task. The authenticating
        /// user must have the <i>Update</i> privilege for <i>Agile Tasks</i> in this project. 
        /// </summary>
        [ApiMember(Name = "ProjectId",
            Description = "The ID of the project that contains the agile task",
            ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        /// <summary>
        /// Gets or sets the ID of the agile task that needs to be updated. Cannot be empty;
        /// must be a valid ID of an existing agile task, otherwise the client
        /// will error with a HTTP status code of 400 (Bad Request).
        /// </summary>
        [ApiMember(Name = "Id",
            Description = "The ID of the agile task that has the fields you need to update",
            ParameterType = "path", DataType = "int", IsRequired = true)]
        public int Id { get; set; }

        // ReSharper disable once AutoPropertyCanBeMadeGetOnly.Global
        /// <summary>
        /// Gets or sets the list of custom fields for agile tasks.
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }

        /// <inheritdoc/>
        [Description("The agile task title (subject). Cannot be empty")]
        public string Title { get; set; }

        /// <inheritdoc/>
        [Description("Percentage of the agile task completing")]
        public int PctComplete { get; set; }

        /// <inheritdoc/>
        [Description("Estimated hours required to finish the agile task")]
        public decimal EstHrs { get; set; }

        /// <inheritdoc/>
        [Description("Actual hours spent working on the agile task")]
        public decimal? ActualHrs { get; set; }

        /// <inheritdoc/>
        [Description("The estimated cost of working on the agile task")]
        public decimal? EstCost { get; set; }

        /// <inheritdoc/>
        [Description("The actual cost of working on the agile task")]
        public decimal? ActualCost { get; set; }

        /// <inheritdoc/>
        [Description("The name of the user who requested the agile task, in the Last name, First name format")]
        public string RequestedBy { get; set; }

        /// <inheritdoc/>
        [Description("The ID of the user who owns the agile task")]
        public int OwnerUserId { get; set; }

        /// <inheritdoc/>
        [Description("The ID of the user to whom the agile task is assigned")]
        public int AssigneeUserId { get; set; }

        /// <inheritdoc/>
        [Description("The priority of the agile task")]
        public string PriorityCode { get; set; }

        /// <inheritdoc/>
        [Description("The status of the agile task")]
        public string StatusCode { get; set; }

        /// <inheritdoc/>
        [Description("The mechanism of task grouping")]
        public string Grouping { get; set; }

        /// <inheritdoc/>
        [Description("The mechanism of task grouping")]
        public string SubGrouping { get; set; }

        /// <inheritdoc/>
        [Description("The list of keywords for searching the agile task")]
        public string Keywords { get; set; }

        /// <inheritdoc/>
        [Description("The ordinal number of the agile task specified in the project")]
        public int? SortOrder { get; set; }

        /// <inheritdoc/>
        [Description("The description of the agile task")]
        public string Description { get; set; }

        /// <inheritdoc/>
        [Description("The original ID of the agile task as it was specified in the external" +
                     " file from which it was imported")]
        public int? OriginalId { get; set; }

        /// <inheritdoc/>
        [Description("The ID of the operation that imported the agile task from" +
                     " an external file")]
        public int? ImportId { get; set; }

        /// <inheritdoc/>
        [Description("The ID of the folder to which the agile task belongs")]
        public int FolderId { get; set; }

        /// <inheritdoc/>
        [Description("Estimated date and time when working on the agile task starts")]
        public DateTime EstStart { get; set; }

        /// <inheritdoc/>
        [Description("Estimated date and time when working on the agile task finishes")]
        public DateTime EstFinish { get; set; }

        /// <inheritdoc/>
        [Description("Actual date when working on the agile task starts")]
        public DateTime ActStart { get; set; }

        /// <inheritdoc/>
        [Description("Actual date when working on the agile task finishes")]
        public DateTime ActFinish { get; set; }

        /// <inheritdoc/>
        [Description("Estimated hours required to finish the agile task")]
        public decimal EstHrsRemaining { get; set; }

        /// <inheritdoc/>
        [Description("Actual hours spent working on the agile task")]
        public decimal ActHrs { get; set; }
    }
}
