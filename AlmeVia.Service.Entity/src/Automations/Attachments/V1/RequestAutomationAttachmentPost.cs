using ServiceStack.ServiceHost;


using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Automations.Attachments.V1
{
    /// <summary>
    /// Adds a new automation attachment
    /// </summary>
    /// <remarks>
    /// The content of the file is sent as multi-part MIME
    /// </remarks>
    [Api("Automation Service")]
	[Route("/api/v1/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}/attachment", "POST", Summary = "Adds a new automation attachment", Notes = "The authenticating user must have the <i>Update</i> privilege for <i>Test</i> that contains the attachment.")]
    [ExcludeFromSwagger]
    public class RequestAutomationAttachmentPost : RequestAutomationByAgentBase, IReturn<ResponseAutomationAttachmentSingle>
	{
		/// <summary>
		/// The URL or UNC path to the attachment
		/// </summary>
		[ApiMember(Name="Link", Description = "The URL or UNC path", ParameterType = "body", DataType = "string", IsRequired = false)] public string Link { get; set; }	
	
		/// <summary>
		/// The comment on the attachment (can include HTML markup)
		/// </summary>
		[ApiMember(Name="Comments", Description = "Comments to the attachment. Can include HTML markup", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string Comments { get; set; }

        /// <summary>
        /// The file to be attached
        /// </summary>
        [ApiMember(Name = "File", Description = "The file to be attached", ParameterType = "body", DataType = "file", IsRequired = false)] public object File { get; set; }
	}
}
