/*
 * Holds the log message texts for the scheduler as composite format strings, grouped by area:
 * general startup, email sending, ActiveX calls, DLL calls, EXE runs and job execution. Each
 * placeholder {0}, {1}, … is filled from the caller's arguments by index, so callers must pass
 * values in the order each string expects.
 */
using System.Diagnostics;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace SoltaVo
{
	/// <summary>
	/// StandardModule marks the class as a Visual Basic module, so VB code can use these constants
	/// without the class name.
	/// </summary>
	[StandardModule]
	internal sealed class LogMessages
	{
		// Обшие
		internal const string DebugMode = "Debug mode: {0}.";
		/// <summary>
		/// In these general messages, {0} is the job identifier.
		/// </summary>
		internal const string RunTaskForJob = "Starting a task for the job {0}.";
		internal const string ErrorWhileStartingJob = "An error occurred while starting the job {0}.";
		
		// Для отсылки сообщений
		internal const string CannotSendEmailWithSubjectTo = "Unable to send an email with the subject {0} to {1}.";
		internal const string JobName = "Job: {0}.";
		internal const string SendEmailCanceled = "Sending an email has been canceled. Subject: {0}Emails queued: {1}.";
		internal const string SendEmailError = "The {0} error occurred when sending an email with the subject {1}Emails queued: {2}.";
		internal const string SendEmailSuccessfuly = "The email with the subject {0} has been sent successfuly.";

		// Для вызова библиотеки ActiveX
		internal const string StartActiveX = "Starting the {0} ActiveX library. Procedure: {1}, timeout: {2}.";
		/// <summary>
		/// {2} comes before {1} here, so this takes the same argument order as StartActiveX and
		/// EndActiveX: library, procedure, timeout.
		/// </summary>
		internal const string TerminateActiveX = "Terminating the {0} ActiveX library by timeout {2}. Procedure: {1}.";
		internal const string EndActiveX = "Ending the execution of the {0} ActiveX library. Procedure: {1}. Timeout {2}.";
		internal const string ActiveXError = "An error occurred in the following file: {0}. Procedure: {1}. Error description: {2}";

		// Для вызова библиотеки DLL
		internal const string StartDll = "Starting the {0} DLL. Class name: {1}. Procedure: {2}. Timeout: {3}.";
		/// <summary>
		/// Like the ActiveX group, this keeps StartDll's four-argument order (file, class,
		/// procedure, timeout) while printing the timeout first.
		/// </summary>
		internal const string TerminateDll = "Terminating the {0} DLL by timeout {3}. Class name: {1}. Procedure: {2}.";
		internal const string EndDll = "Ending the execution of the {0} DLL. Class name: {1}. Procedure: {2}. Timeout: {3}.";
		internal const string DllError = "An error occurred in the file {0}. Class name: {1}. Procedure: {2}. Error description: {3}";
		/// <summary>
		/// These two strings have no slot for exception details; their wording expects the
		/// exception to be written to the log separately.
		/// </summary>
		internal const string UnableToLoadAssembly = "Unable to load the assembly {0}. Class name: {1}. See the exception below.";
		internal const string UnableToCallMethod = "Unable to call the method {0} in the class {1}. Assembly: {2}. See the exception below.";

		// Для вызова EXE-файла
		internal const string RunExe = "Run {0} with the arguments {1} and timeout {2}.";
		/// <summary>
		/// Takes only the process in {0}, unlike RunExe and EndExe, which take three arguments.
		/// </summary>
		internal const string TerminateExe = "Terminating the process {0} by timeout.";
		internal const string EndExe = "Ending the execution of {0} with the arguments {1} and timeout {2}.";

		// Для выполнения заданий
		internal const string ExecutingJob = "Executing the job {0}. Concurrently running tasks: {1}.";
		internal const string AppCodesToRun = "AppCodes: {0}.";
		internal const string JobIsRunning = "The job {0} is running for the application with AppCode {1}.";
		/// <summary>
		/// {2} receives the error description, while the next message leaves the error to a
		/// separate log entry.
		/// </summary>
		internal const string JobExecutorError = "Job: {0}. AppCode: {1}. Error description: {2}";
		internal const string JobExecutorSeeExceptionBelow = "Job: {0}. AppCode: {1}. See the exception below.";
		internal const string JobThreadStopped = "The thread for the job {0} has been stopped.";
		internal const string JobExecutionCompleted = "The job {0} has been executed completely.";
		internal const string CannotRunNewJobCopy = "Unable to run the job {0}, because this job is already running, and the AllowDuplicate option is set to false.";
		/// <summary>
		/// {1} is the minimum interval between runs of the job, in seconds.
		/// </summary>
		internal const string JobLaunchTimeHasNotComeYet = "Cannot run the job {0}, because it may run every {1} seconds.";
	}
}
