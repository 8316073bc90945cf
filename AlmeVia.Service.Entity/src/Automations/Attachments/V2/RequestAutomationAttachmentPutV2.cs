using ServiceStack.ServiceHost;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Automations.Attachments.V2
{
    /// <summary>
    /// Updates the automation attachment
    /// </summary>
    /// <remarks>
    /// The content of the file is sent as multi-part MIME
    /// </remarks>
    [Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}/attachment", "PUT", Summary = "Updates the automation attachment", Notes = "The authenticating user must have the <i>Update</i> privilege for <i>Test</i> that contains the attachment.")]	
	public class RequestAutomationAttachmentPutV2 : RequestAutomationByAgentBase, IReturn<ResponseAutomationAttachmentSingle>
	{
		/// <summary>
		/// The URL or UNC path
		/// </summary>
		[ApiMember(Name="Link", Description = "The URL or UNC path to the attachment", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Link { get; set; }	
	
	
		/// <summary>
		/// The comment on the attachment (can include HTML markup)
		/// </summary>
		[ApiMember(Name="Comments", Description = "The comment on the attachment (can include HTML markup)", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string Comments { get; set; }

        /// <summary>
        /// The attachment file
        /// </summary>
        [ApiMember(Name = "File", Description = "The attachment file", ParameterType = "body", DataType = "file", IsRequired = false)]
        public object File { get; set; }
	}
}
