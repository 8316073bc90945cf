using System.Runtime.Serialization;
using ServiceStack.ServiceHost;
using System.Collections.Generic;
using System.ComponentModel;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Automations.Attachments.V2
{
    /// <summary>
    /// Modifies the specified fields of an automation attachment
    /// </summary>
	/// <remarks>
	/// The list of fields to update is specified in the request body
	/// </remarks>
    [Api("Automation Service")]
	[Route("/api/v2/projects/{ProjectId}/tests/{TestId}/automations/{Agent*}/attachment", "PATCH", Summary = "Updates the specified fields of an automation attachment", Notes = "The authenticating user must have the <i>Update</i> privilege for <i>Test</i> that contains the attachment.")]	
	public class RequestAutomationAttachmentPatchV2 : RequestAutomationByAgentBase, IReturn<ResponseAutomationAttachmentSingle>
	{
		#region Enumerations
		
		/// <summary>
		/// Lists the available fields that can be patched
		/// </summary>
		private enum FieldsEnum
		{
			/// <field name="Comments" />
			Comments,
			/// <field name="Link" />
			Link,
		}
		
		#endregion
		
		#region Properties

		/// <summary>
		/// Holds only the fields the client actually sent. Key presence, not a null value, is what
		/// marks a field as part of the patch.
		/// </summary>
		private readonly IDictionary<FieldsEnum, object> _patchList = new Dictionary<FieldsEnum, object>();
		/// <summary>
		/// Private, so the dictionary itself is never serialized. Callers see the typed properties
		/// and the HasValue flags only.
		/// </summary>
		private IDictionary<FieldsEnum, object> Patch { get { return _patchList; } }

		/// <summary>Comments to the attachment. Can include HTML markup</summary>
		[Description("Comments to the attachment. Can include HTML markup")]
		public string Comments 
		{
			// Returns null both when the field was not sent and when it was sent as null. Use
			// CommentsHasValue to tell the two apart.
			get 
			{
				object item;
				if (Patch.TryGetValue(FieldsEnum.Comments, out item))
				{
					return (string)item;
				}
				return null;
			}
			// Any assignment, including null, adds the key. Setting Comments to null therefore
			// requests that Comments be cleared.
			set { Patch[FieldsEnum.Comments] = value; }
		}

		
		/// <summary>This property returns true, if Comments has been set (include in patch) - otherwise false</summary>
		[IgnoreDataMember]
		public bool CommentsHasValue
		{
			// Excluded from serialization, so clients cannot set it directly. It becomes true only
			// after the Comments setter has run.
			get { return Patch.ContainsKey(FieldsEnum.Comments); }
		}
		

		/// <summary>The URL or UNC path</summary>
		[Description("The URL or UNC path")]
		public string Link 
		{
			get 
			{
				object item;
				if (Patch.TryGetValue(FieldsEnum.Link, out item))
				{
					// The cast only succeeds because the Link setter stores nothing but strings
					// under this key.
					return (string)item;
				}
				return null;
			}
			// A null assignment still puts Link into the patch, which is a different request from
			// omitting Link altogether.
			set { Patch[FieldsEnum.Link] = value; }
		}

		
		/// <summary>This property returns true, if Link has been set (include in patch) - otherwise false</summary>
		[IgnoreDataMember]
		public bool LinkHasValue
		{
			get { return Patch.ContainsKey(FieldsEnum.Link); }
		}
		
		#endregion
	}
}
