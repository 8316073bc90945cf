/*
 * Holds settable file and zipped-file names, plus a string method taking a format and an optional
 * revision.
 */
namespace ZALNETIA.Core.Business.Storage.FileExchange
{
	interface IFileExchangeInfo
	{
		string FileName { get; set; }
		string FileNameZipped { get; set; }
		
		string GenerateFileNameZipped(string fileZipFormat, string revision = "");
	}
}
