/*
 * Reply DTO for a single department, carrying its ID, name and the times it was created and last
 * updated.
 */
using System;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Depts
{
	[Api("Depts service")]
	public class ResponseDeptSingle : IResponseDto, IIdentifiableDto
	{
		/// <summary>
		/// Id is the member that satisfies IIdentifiableDto.
		/// </summary>
		public int Id { get; set; }
		public string DeptName { get; set; }
		public DateTime DateCreated { get; set; }
		public DateTime DateUpdated { get; set; }
	}
}
