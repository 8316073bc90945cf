using AlmeVia.Service.Entity.Common;
using ServiceStack.ServiceHost;

using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Audits
{
	/// <summary>
	/// A page of audits. Both overrides are redeclared so that each can carry its own ApiMember
	/// documentation.
	/// </summary>
	public class ResponseAuditsCollection : CollectionResponseBase<ResponseAuditSingle>
	{
		/// <summary>
		/// Metadata about the requested audit list
		/// </summary>
		[ApiMember(Name="Metadata", Description = "Metadata about the audits list", ParameterType = "body", DataType = "Metadata", IsRequired = true)]
		public override CollectionResponseMetadata Metadata { get; set; }
		
		/// <summary>
		/// An array of audits
		/// </summary>
		[ApiMember(Name="Results", Description = "An array of audits", ParameterType = "body", DataType = "List", IsRequired = true)]
		public override ResponseAuditSingle[] Results { get; set; }
	}
}
