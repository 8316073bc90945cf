using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Integration
{
    #region IntegrationResponse

    ///<summary>
    /// Integration response
    ///</summary>
    [ApiAttribute(Description = "Integration service")]
    [DataContract()]
    public class IntegrationResponse : IResponseDto, IEntityIdSpecificDto<Guid>
    {
        /// <summary>
        /// Unique identifier of the integration
        /// </summary>
        [DataMember(Name = "Id")]
        [Description("Unique identifier of the integration")]
        public Guid Id { get; set; }

        /// <summary>
        /// The title of the integration
        /// </summary>
        [DataMember(Name = "Title")]
        [Description("The title of the integration")]
        public string Title { get; set; }

        /// <summary>
        /// Unique identifier of the type of integration
        /// </summary>
        [DataMember(Name = "TypeId")]
        [Description("Unique identifier of the type of integration")]
        public Guid TypeId { get; set; }

        /// <summary>
        /// Unique identifier of the department
        /// </summary>
        [DataMember(Name = "DeptId")]
        [Description("Unique identifier of the department")]
        public int DeptId { get; set; }

        /// <summary>
        /// Unique identifier of the user
        /// </summary>
        [DataMember(Name = "UserId")]
        [Description("Unique identifier of the user")]
        public int UserId { get; set; }

        /// <summary>
        /// Specifies whether the integration is active
        /// </summary>
        [DataMember(Name = "IsActive")]
        [Description("Specifies whether the integration is active")]
        public bool IsActive { get; set; }

        /// <summary>
        /// URL
        /// </summary>
        [DataMember(Name = "URL")]
        [Description("URL")]
        public string URL { get; set; }

        /// <summary>
        /// Login
        /// </summary>
        [DataMember(Name = "Login")]
        [Description("Login")]
        public string Login { get; set; }

        /// <summary>
        /// Specifies whether the password is stored
        /// </summary>
        [DataMember(Name = "PasswordStored")]
        [Description("Specifies whether the password is stored")]
        public bool PasswordStored { get; set; }

        /// <summary>
        /// The settings of the integration
        /// </summary>
        [DataMember(Name = "Settings")]
        [Description("The settings of the integration")]
        public string Settings { get; set; }

        /// <summary>
        /// The title of type of the integration
        /// </summary>
        [DataMember(Name = "IntegrationType")]
        [Description("The title of type of the integration")]
        public string IntegrationType { get; set; }

        /// <summary>
        /// The description of the type of integration
        /// </summary>
        [DataMember(Name = "Description")]
        [Description("The description of the type of integration")]
        public string Description { get; set; }

        /// <summary>
        /// Specifies whether the type of integration is private
        /// </summary>
        [DataMember(Name = "IsPrivate")]
        [Description("Specifies whether the type of integration is private")]
        public bool? IsPrivate { get; set; }

        /// <summary>
        /// Specifies whether the type of integration is Saas
        /// </summary>
        [DataMember(Name = "IsSaaS")]
        [Description("Specifies whether the type of integration is Saas")]
        public bool? IsSaaS { get; set; }

        /// <summary>
        /// ServiceURL
        /// </summary>
        [DataMember(Name = "ServiceURL")]
        [Description("ServiceURL")]
        public string ServiceURL { get; set; }

        /// <summary>
        /// The settings of the type of integration
        /// </summary>
        [DataMember(Name = "IntegrationSettings")]
        [Description("The settings of the type of integration")]
        public string IntegrationSettings { get; set; }
    }

    #endregion IntegrationResponse

    #region IntegrationResponseCollection

    /// <summary>
    /// Represents a collection of integration resources
    /// </summary>
    [DataContract()]
    [ApiAttribute()]
    public class IntegrationResponseCollection : IResponseDto
    {
        /// <summary>
        /// Contains information about the paged query
        /// </summary>
        [DataMember(Name = "Metadata", IsRequired = true)]
        public CollectionResponseMetadata Metadata { get; set; }

        /// <summary>
        /// Contains the collection of integration resources
        /// </summary>
        [DataMember(Name = "Results", IsRequired = true)]
        [Description("An array of integrations")]
        public List<IntegrationResponse> Results { get; set; }
    }

    #endregion IntegrationResponseCollection
}
