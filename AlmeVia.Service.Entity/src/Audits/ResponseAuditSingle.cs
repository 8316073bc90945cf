using System;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;

using ServiceStack.ServiceHost;
using System.ComponentModel;
using ZALNETIA.Common;
namespace AlmeVia.Service.Entity.Audits
{
    /// <summary>
    /// Details of an audit.
    /// </summary>
    [Api("Audits service")]
	
	public class ResponseAuditSingle : IResponseDto
	{
		

		/// <summary>The entity title (name)</summary>
		
		[Description("The entity title (name)")]
		public string Title { get; set; }
		

		/// <summary>The old value of the entity</summary>
		
		[Description("The old value of the entity")]
		public string OldValue { get; set; }
		

		/// <summary>The new value of the entity</summary>
		
		[Description("The new value of the entity")]
		public string NewValue { get; set; }
		

		/// <summary>The ID of the user who last updated the entity</summary>
		
		[Description("The ID of the user who last updated the entity")]
		public string UpdateUser { get; set; }
		

		/// <summary>The date and time when the record about the entity was created</summary>
		
		[Description("The date and time when the record about the entity was created")]
		public DateTime DateCreated { get; set; }
		
	}
}
