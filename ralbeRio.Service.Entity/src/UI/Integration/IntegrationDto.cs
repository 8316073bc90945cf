/*
 * Declares the request contracts for the integration endpoints under /ui/integrations: a GET that
 * lists stored integrations and templates, a POST to create, a PATCH to update and a DELETE to
 * remove. The last three are tagged with the Integration entity code. Integrations are keyed by a
 * Guid bound from the {Id} route segment. The create and update contracts carry the same field set
 * and differ in which fields may be left out.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.Integration
{
	#region request

	/// <summary>
	/// DELETE returns no body (IReturnVoid). The Guid Id comes from the {Id} route segment and is
	/// also exposed through IEntityIdSpecificDto.
	/// </summary>
	[DataContract]
	[Api(Description = "Integration service")]
	[Route("/ui/integrations/{Id}", "DELETE", Summary = "Remove integration", Notes = "")]
	[EntityCodeSpecificRequest(EntityCode.Integration)]
	public class IntegrationDeleteRequest : IRequestDto, IReturnVoid, IEntityIdSpecificDto<Guid>
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the integration to delete", ParameterType = "path", IsRequired = true)]
		public Guid Id { get; set; }
	}

	/// <summary>
	/// Unlike the other three, this request has no fields and no entity-code attribute, so the
	/// request is just the bare route.
	/// </summary>
	[DataContract]
	[Api(Description = "Integration service")]
	[Route("/ui/integrations", "GET", Summary = "Returns the list of stored integrations and available templates", Notes = "")]
	public class IntegrationGetRequest : IRequestDto, IReturn<IntegrationResponseCollection>
	{
	}

	/// <summary>
	/// Partial update: every field except Id is optional, so a client can send only the values it
	/// changes.
	/// </summary>
	[DataContract]
	[Api(Description = "Integration service")]
	[Route("/ui/integrations/{Id}", "PATCH", Summary = "Update integration", Notes = "")]
	[EntityCodeSpecificRequest(EntityCode.Integration)]
	public class IntegrationPatchRequest : IRequestDto, IReturn<IntegrationResponse>, IEntityIdSpecificDto<Guid>
	{
		[DataMember(Name = "Id", IsRequired = true)]
		[ApiMember(Name = "Id", Description = "The ID of the integration to update", ParameterType = "path", IsRequired = true)]
		public Guid Id { get; set; }

		[DataMember(Name = "Title")]
		[Description("The title of the integration")]
		public string Title { get; set; }
		
		/// <summary>
		/// Nullable, unlike the POST counterpart, so null can stand for a type that was not sent.
		/// </summary>
		[DataMember(Name = "TypeId")]
		[Description("Unique identifier of the type of integration")]
		public Guid? TypeId { get; set; }
		
		[DataMember(Name = "URL")]
		[Description("URL")]
		public string URL { get; set; }

		[DataMember(Name = "Login")]
		[Description("Login")]
		public string Login { get; set; }

		[DataMember(Name = "Password")]
		[Description("Password")]
		public string Password { get; set; }

		[DataMember(Name = "Settings")]
		[Description("The settings of the integration")]
		public string Settings { get; set; }
		
		/// <summary>
		/// Only the PATCH contract carries an activity flag. It is nullable for the same reason as
		/// TypeId.
		/// </summary>
		[DataMember(Name = "IsActive")]
		public bool? IsActive { get; set; }
	}

	/// <summary>
	/// Has no Id, since the route has no identifier segment. It returns the same
	/// IntegrationResponse type as PATCH.
	/// </summary>
	[DataContract]
	[Api(Description = "Integration service")]
	[Route("/ui/integrations", "POST", Summary = "Add new integration", Notes = "")]
	[EntityCodeSpecificRequest(EntityCode.Integration)]
	public class IntegrationPostRequest : IRequestDto, IReturn<IntegrationResponse>
	{
		[DataMember(Name = "Title")]
		[Description("The title of the integration")]
		public string Title { get; set; }
		
		/// <summary>
		/// A non-nullable Guid, so the property always holds a value whether or not the client sent
		/// one.
		/// </summary>
		[DataMember(Name = "TypeId")]
		[Description("Unique identifier of the type of integration")]
		public Guid TypeId { get; set; }
		
		[DataMember(Name = "URL")]
		[Description("URL")]
		public string URL { get; set; }

		[DataMember(Name = "Login")]
		[Description("Login")]
		public string Login { get; set; }

		[DataMember(Name = "Password")]
		[Description("Password")]
		public string Password { get; set; }

		[DataMember(Name = "Settings")]
		[Description("The settings of the integration")]
		public string Settings { get; set; }
	}
	#endregion
}
