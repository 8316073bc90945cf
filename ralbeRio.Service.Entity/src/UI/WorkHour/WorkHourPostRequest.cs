using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.WorkHour
{
    /// <inheritdoc />
    [DataContract]
    [Api(Description = "WorkHour service")]
    [Route("/ui/projects/{ProjectId}/workhours", "POST")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.WorkHour)]
    public class WorkHourPostRequest : IReturn<WorkHourResponseSingle>, IRequestPost, IRequestDto, IProjectSpecificDto
    {
        /// <summary>
        ///     ProjectId
        /// </summary>
        /// <value>ProjectId</value>
        /// <remarks>in path</remarks>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        ///     FKId
        /// </summary>
        /// <value>FKId</value>
        [DataMember(Name = "FKId")]
        [Description("FKId")]
        public int FKId { get; set; }

        /// <summary>
        ///     EntityCode
        /// </summary>
        /// <value>EntityCode</value>
        [DataMember(Name = "EntityCode")]
        [Description("EntityCode")]
        public string EntityCode { get; set; }

        /// <summary>
        ///     HrsWorked
        /// </summary>
        /// <value>HrsWorked</value>
        [DataMember(Name = "HrsWorked")]
        [Description("HrsWorked")]
        public decimal HrsWorked { get; set; }

        /// <summary>
        ///     RemainingHours
        /// </summary>
        /// <value>RemainingHours</value>
        [DataMember(Name = "RemainingHours")]
        [Description("RemainingHours")]
        public decimal RemainingHours { get; set; }

        /// <summary>
        ///     PctComplete
        /// </summary>
        /// <value>PctComplete</value>
        [DataMember(Name = "PctComplete")]
        [Description("PctComplete")]
        public decimal PctComplete { get; set; }

        /// <summary>
        ///     DateWorked
        /// </summary>
        /// <value>DateWorked</value>
        [DataMember(Name = "DateWorked")]
        [Description("DateWorked")]
        public DateTime DateWorked { get; set; }

        /// <summary>
        ///     Description
        /// </summary>
        /// <value>Description</value>
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        ///     UserId
        /// </summary>
        /// <value>UserId</value>
        [DataMember(Name = "UserId")]
        [Description("UserId")]
        public int UserId { get; set; }
    }
}
