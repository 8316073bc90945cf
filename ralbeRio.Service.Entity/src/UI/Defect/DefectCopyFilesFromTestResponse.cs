using ralbeRio.Service.Entity.Common.Interfaces;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.Defect
{
	/// <summary>
	///   The response object for copying file(s) from test run item to defect temp folder.
	/// </summary>
	public class DefectCopyFilesFromTestResponse : IResponseDto
	{
		/// <summary>The testRunItem file(s)</summary>
		public CopiedTemporaryFile[] Files { get; set; }
	}

	/// <summary>This class describes a temporary file</summary>
	public class CopiedTemporaryFile : IResponseDto
	{
		/// <summary>Gets and sets the temporary name</summary>
		[DataMember(Name = "TemporaryFileName")]
		[Description("The temporary file name")]
		public string TemporaryFileName { get; set; }

		/// <summary>Gets and sets the name</summary>
		[DataMember(Name = "FileName")]
		[Description("The file name")]
		public string FileName { get; set; }

		/// <summary>Gets and sets the title</summary>
		[DataMember(Name = "Title")]
		[Description("The user-friendly name (title) of the attachment")]
		public string Title { get; set; }

		/// <summary>Gets and sets the comments</summary>
		[DataMember(Name = "Comments")]
		[Description("Comments for the attachment")]
		public string Comments { get; set; }

		/// <summary>Gets and sets the type</summary>
		[DataMember(Name = "FileType")]
		[Description("The file type")]
		public string FileType { get; set; }
	}
}
