using ralbeRio.Service.Entity.Common.Interfaces;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ServiceStack.ServiceHost;


// ReSharper disable once CheckNamespace
namespace ralbeRio.Service.Entity.UI.WorkHour
{
    /// <inheritdoc />
    [Api]
    [DataContract]
    public class WorkHourResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IProjectSpecificDto
    {
        /// <summary>
        ///     Id
        /// </summary>
        /// <value>Id</value>
        [DataMember(Name = "Id")]
        [Description("Id")]
        public int Id { get; set; }
        
        /// <summary>
        ///     ProjectId
        /// </summary>
        /// <value>ProjectId</value>
        [DataMember(Name = "ProjectId")]
        [Description("ProjectId")]
        public int ProjectId { get; set; }
        
        /// <summary>
        ///     EntityCode
        /// </summary>
        /// <value>EntityCode</value>
        [DataMember(Name = "EntityCode")]
        [Description("EntityCode")]
        public string EntityCode { get; set; }
        
        /// <summary>
        ///     FKId
        /// </summary>
        /// <value>FKId</value>
        [DataMember(Name = "FKId")]
        [Description("FKId")]
        public int FKId { get; set; }

        /// <summary>
        ///     HrsWorked
        /// </summary>
        /// <value>HrsWorked</value>
        [DataMember(Name = "HrsWorked")]
        [Description("HrsWorked")]
        public decimal HrsWorked { get; set; }

        /// <summary>
        ///     DateWorked
        /// </summary>
        /// <value>DateWorked</value>
        [DataMember(Name = "DateWorked")]
        [Description("DateWorked")]
        public DateTime DateWorked { get; set; }
        
        /// <summary>
        ///     DateUpdated
        /// </summary>
        /// <value>DateUpdated</value>
        [DataMember(Name = "DateUpdated")]
        [Description("DateUpdated")]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        ///     Title
        /// </summary>
        /// <value>Title</value>
        [DataMember(Name = "Title")]
        [Description("Title")]
        public string Title { get; set; }
        
        /// <summary>
        ///     Description
        /// </summary>
        /// <value>Description</value>
        [DataMember(Name = "Description")]
        [Description("Description")]
        public string Description { get; set; }

        /// <summary>
        ///     IsActive
        /// </summary>
        /// <value>IsActive</value>
        [DataMember(Name = "IsActive")]
        [Description("IsActive")]
        public bool IsActive { get; set; }
        
        /// <summary>
        ///     UserId
        /// </summary>
        /// <value>UserId</value>
        [DataMember(Name = "UserId")]
        [Description("UserId")]
        public int UserId { get; set; }
        
        /// <summary>
        ///     TeamMember
        /// </summary>
        /// <value>TeamMember</value>
        [DataMember(Name = "TeamMember")]
        [Description("TeamMember")]
        public string TeamMember { get; set; }
        
        /// <summary>
        ///     UpdateUserId
        /// </summary>
        /// <value>UpdateUserId</value>
        [DataMember(Name = "UpdateUserId")]
        [Description("UpdateUserId")]
        public int UpdateUserId { get; set; }
        
        /// <summary>
        ///     UserName
        /// </summary>
        /// <value>UserName</value>
        [DataMember(Name = "UserName")]
        [Description("UserName")]
        public string UserName { get; set; }
    }
}
