/*
 * Attachment operations that take authentication data on each call and hold no state. Every method
 * first validates the user against the "SCMChangeLists_Add" name and throws
 * AuthenticationException with the InvalidUser message on failure. It then checks trial and
 * license for the caller's AppCode and DeptId. Only after both checks does it time the static
 * AttachmentManager call with a Profiler whose Finish runs in finally. Rejected calls therefore
 * never reach the manager and are not profiled.
 */
using System.Web;
using zenriVia.Application.DataObjects;
using zenriVia.Application.ManagementObjects;
using zenriVia.Application.zenriViaProfiler;
using zenriVia.Application.Services.Interfaces;
using System.Diagnostics.CodeAnalysis;
using zenriVia.Application.Exceptions;
using zenriVia.Application.My.Resources;

namespace zenriVia.Application.Services.Implementations
{
	public class FilesService : IFilesService
	{
		// Methods
		public FilesService()
		{
		}

		public int Add(AuthenticationData AuthenticationData, Attachment objAttach, byte[] objFile, bool blnSaveOriginal)
		{
			// All four methods check the same "SCMChangeLists_Add" name, including Delete and the
			// loads, so changing access for one operation means editing the string in that method.
			if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Add"))
			{
				throw new AuthenticationException(MessageStrings.InvalidUser);
			}
			// Runs after user validation, so an invalid user gets the authentication error before
			// any license check.
			PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);
			int result;
			string name = "FilesService.Add";
			Profiler profiler = new Profiler(name, AuthenticationData);
			profiler.Start();
			try
			{
				// blnSaveOriginal is passed through unchanged, and the returned integer is
				// whatever AttachmentManager.Add gives.
				result = AttachmentManager.Add(AuthenticationData, objAttach, objFile, blnSaveOriginal);
			}
			finally
			{
				profiler.Finish();
			}
			return result;
		}

		public void Delete(AuthenticationData AuthenticationData, int AttachmentId)
		{
			if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Add"))
			{
				throw new AuthenticationException(MessageStrings.InvalidUser);
			}
			PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);
			string name = "FilesService.Delete";
			Profiler profiler = new Profiler(name, AuthenticationData);
			profiler.Start();
			try
			{
				AttachmentManager.Delete(AuthenticationData, AttachmentId);
			}
			finally
			{
				profiler.Finish();
			}
		}

		public byte[] LoadById(AuthenticationData AuthenticationData, int AttachmentId)
		{
			if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Add"))
			{
				throw new AuthenticationException(MessageStrings.InvalidUser);
			}
			PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);
			byte[] attachment;
			string name = "FilesService.LoadById";
			Profiler profiler = new Profiler(name, AuthenticationData);
			profiler.Start();
			try
			{
				attachment = AttachmentManager.GetAttachment(AuthenticationData, AttachmentId);
			}
			finally
			{
				profiler.Finish();
			}
			return attachment;
		}

		public Attachment[] LoadByCriteria(AuthenticationData AuthenticationData, string EntityCode, int FKId)
		{
			if (!PersonManager.ValidateUser(AuthenticationData, "SCMChangeLists_Add"))
			{
				throw new AuthenticationException(MessageStrings.InvalidUser);
			}
			PersonManager.CheckTrialAndLicense(AuthenticationData.AppCode, AuthenticationData.DeptId);
			Attachment[] attachmentsList;
			string name = "FilesService.LoadByCriteria";
			Profiler profiler = new Profiler(name, AuthenticationData);
			profiler.Start();
			try
			{
				attachmentsList = AttachmentManager.GetAttachmentsList(AuthenticationData, EntityCode, FKId);
			}
			finally
			{
				profiler.Finish();
			}
			return attachmentsList;
		}
	}
}
