/*
 * Lists the writable fields of a test configuration for implementing request types.
 */
using System;
using System.ComponentModel;
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.TestConfigurations
{
	public interface IRequestTestConfigurationWrite
	{
		/// <summary>
		/// FolderId and IsActive are nullable, so a caller can leave them unset; OwnerUserId,
		/// OriginalId and ImportId default to 0, and IsCBT defaults to false.
		/// </summary>
		int? FolderId { get; set; }
		string Title { get; set; }
		string Description { get; set; }
		bool? IsActive { get; set; }
		int OwnerUserId { get; set; }
		int OriginalId { get; set; }
		int ImportId { get; set; }
		bool IsCBT { get; set; }
		string OperatingSystem { get; set; }
		string Browser { get; set; }
		string Resolution { get; set; }
	}
}
