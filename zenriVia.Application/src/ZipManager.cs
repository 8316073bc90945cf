using System;
using System.Collections.Generic;

namespace zenriVia.Application
{
	public class ZipManager
	{
		public ZipManager ()
		{
		}
        
		/// <summary>
		/// Unzip a file
		/// </summary>
		/// <param name="FileNameZipped">Zip file directory</param>
		/// <param name="FileName">File inside the zip file</param>
		/// <exception cref="ICSharpCode.SharpZipLib.Zip.ZipException">non-zero stream, name invalid, more than 65535 files added,or I/O errors</exception>
		public static Byte[] UnzipFile(string FileNameZipped, string FileName)
		{
			// The archive is opened here and disposed when this method leaves; the entry stream is
			// closed as well.
			using (ICSharpCode.SharpZipLib.Zip.ZipFile ZipFile = new ICSharpCode.SharpZipLib.Zip.ZipFile(FileNameZipped)) {
            
			ICSharpCode.SharpZipLib.Zip.ZipEntry entry = ZipFile.GetEntry(FileName);
            
			if (Microsoft.VisualBasic.Information.IsNothing(entry) == false) {
				System.IO.Stream stream = ZipFile.GetInputStream(entry);
				// Buffer length is Size - 1 + 1, so it equals entry.Size; an entry of 4 bytes gets
				// a 4-byte array.
				byte[] UnZipXMLFile = new byte[Convert.ToInt32(entry.Size - 1L) + 1];
				int count = Convert.ToInt32(entry.Size);
				int offset = 0;
				// Read may return fewer bytes than asked, so loop until the whole entry is in the
				// buffer.
				while (offset < count) {
					int read = stream.Read(UnZipXMLFile, offset, count - offset);
					// A short stream stops the loop early and leaves the rest of the buffer as
					// zeros.
					if (read <= 0) {
						break;
					}
					offset += read;
				}
				stream.Close();
				return UnZipXMLFile;
			} else {
				// An entry name not found in the archive gives null rather than an exception.
				return null;
			}
			}
		}
        
		/// <summary>
		/// Extracts an specific file from a zip file to disk
		/// </summary>
		/// <param name="fileName"></param>
		/// <param name="fullZippedFileName"></param>
		public static void ExtractFile(string fileName, string fullZippedFileName)
		{
			string[] parts = fullZippedFileName.Split(new Char[] {'\\'});
			// The output path is the archive's folder plus the entry name, e.g. "C:\data\a.zip"
			// with "x.xml" gives "C:\data\\x.xml".
			string strFileToSave = Microsoft.VisualBasic.Strings.Left(fullZippedFileName, Convert.ToInt32(fullZippedFileName.Length - parts[parts.Length - 1].Length)) + "\\" + fileName;
			using (ICSharpCode.SharpZipLib.Zip.ZipFile file = new ICSharpCode.SharpZipLib.Zip.ZipFile(fullZippedFileName)) {
				ICSharpCode.SharpZipLib.Zip.ZipEntry entry = file.GetEntry(fileName);
				if (entry != null) {
					using (System.IO.Stream stream = file.GetInputStream(entry)) {
						using (System.IO.FileStream fileStream = System.IO.File.Create(strFileToSave))
              {
                // File.Create overwrites any existing file of the same name.
                stream.CopyTo(fileStream);
              }
					}
				} else {
					// A missing entry is an error here, unlike UnzipFile which returns null.
					throw new System.Exception(string.Format("Unable to extract file '{0}' from zip archive '{1}'", fileName, fullZippedFileName));
				}
			}
		}
        
		/// <summary>
		/// Zips a file
		/// </summary>
		/// <param name="fullFileName"></param>
		/// <param name="fullZippedFileName"></param>
		public static void ZipFile(string fullFileName, string fullZippedFileName)
		{
			string[] parts = fullFileName.Split(new Char[] {'\\'});
			// Only the last backslash-separated part is used as the entry name, so the archive
			// holds no folders.
			string strFileNameShort = parts[parts.Length - 1];
			try {
				using (System.IO.FileStream upFs = System.IO.File.OpenRead(fullFileName)) {
					using (System.IO.FileStream downFs = new System.IO.FileStream(fullZippedFileName, System.IO.FileMode.Create)) {
						using (ICSharpCode.SharpZipLib.Zip.ZipOutputStream zipStream = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(downFs)) {
							// With Zip64 off, entries that need Zip64 make the write fail.
							zipStream.UseZip64 = ICSharpCode.SharpZipLib.Zip.UseZip64.Off;
							zipStream.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(strFileNameShort));
                      
                      upFs.CopyTo(zipStream);
						}
					}
				}
			}
			catch (Exception ex) {
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(ex);
				// Any failure is rethrown as a plain Exception carrying both names; the original
				// exception is not attached.
				throw new System.Exception(string.Format("Unable to zip file '{0}'. Expected zipped filename: '{1}'", fullFileName, fullZippedFileName));
			}
		}
	}
}
