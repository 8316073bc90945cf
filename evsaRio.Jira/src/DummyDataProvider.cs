/*
 * Implements the Jira data provider contract without reaching any backing store: each data method
 * logs the same warning and returns either an empty collection or a new object with default
 * values, and never null. Write methods ignore their arguments and keep nothing, so no change is
 * visible to later reads. CheckConnection returns success without logging. The Integration and
 * Connect properties are plain storage that no method here reads.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Jira.Contracts;
using qacConnector.Models.Jira;
using System;
using System.Collections.Generic;
using System.IO;

namespace evsaRio.Jira
{
	/// <summary>
	/// Because results are non-null, callers that only test for null will treat any key, id or
	/// email as found.
	/// </summary>
	public class DummyDataProvider : IJiraDataProvider
	{
		private readonly ILogger _logger;

		public DummyDataProvider(ILogManager logManager)
		{
			// Every warning from this class is written through this one logger under the name
			// shown.
			_logger = logManager.GetLogger("DUMMY DATA PROVIDER");
		}

		/// <summary>
		/// updatedAfter is not read; the result is an empty list whether the filter is null or set.
		/// </summary>
		public IEnumerable<Issue> GetIssues(DateTimeOffset? updatedAfter)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<Issue> { };
		}


		public Issue GetIssue(string issueKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			// Any issueKey, including null or empty, yields an Issue whose properties hold their
			// default values.
			return new Issue { };
		}


		/// <summary>
		/// changedFields is not read and nothing is stored, so a later GetIssue still returns an
		/// empty Issue.
		/// </summary>
		public Issue UpdateIssue(string issueKey, Dictionary<string, object> changedFields)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Issue { };
		}


		public Issue DeleteIssue(string issueKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Issue { };
		}


		public Issue AddIssue(Dictionary<string, object> addFields)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Issue { };
		}


		public IEnumerable<Attachment> GetAttachments(string issueKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<Attachment> { };
		}


		public Attachment GetAttachment(int attachmentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Attachment { };
		}


		/// <summary>
		/// The returned MemoryStream has length zero, so reading it yields no bytes; disposing it
		/// is left to the caller.
		/// </summary>
		public Stream GetAttachmentFile(string issueKey, int attachmentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new MemoryStream { };
		}


		public Attachment DeleteAttachment(int attachmentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Attachment { };
		}


		/// <summary>
		/// fileDataStream is neither read nor disposed here, so the caller keeps ownership of it.
		/// </summary>
		public Attachment AddAttachment(string issueKey, string fileName, string mimeType, string authorEmail, bool thumbnailable, Stream fileDataStream)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Attachment { };
		}


		public IEnumerable<Comment> GetComments(string issueKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<Comment> { };
		}


		public Comment GetComment(string issueKey, int commentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		/// <summary>
		/// This overload takes only the id, but like the keyed one it returns a new default Comment
		/// for any value.
		/// </summary>
		public Comment GetComment(int commentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		public Comment AddComment(string issueKey, string authorEmail, string commentBody)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		/// <summary>
		/// The optional editor and body arguments have no effect; passing them or leaving them null
		/// gives the same result.
		/// </summary>
		public Comment UpdateComment(string issueKey, int commentId, string editorEmail = null, string newCommentBody = null)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		public Comment DeleteComment(string issueKey, int commentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		public Comment UpdateComment(int commentId, string editorEmail = null, string newCommentBody = null)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		public Comment DeleteComment(int commentId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Comment { };
		}


		public IEnumerable<Link> GetLinks(string issueKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<Link> { };
		}


		public Link GetLink(int linkId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Link { };
		}


		public Link AddLink(string issueKey, string title, string url, string iconUrl = null)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Link { };
		}


		public Link UpdateLink(int linkId, string title, string url, string iconUrl = null)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Link { };
		}


		public Link DeleteLink(int linkId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Link { };
		}


		public User GetUserByEmail(string email)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new User { };
		}


		public IEnumerable<User> GetUsers()
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<User> { };
		}


		public IEnumerable<User> GetUsersByProject(string projectKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<User> { };
		}


		/// <summary>
		/// getFullData makes no difference, since the list is always empty.
		/// </summary>
		public IEnumerable<Project> GetProjects(bool getFullData = true)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<Project> { };
		}


		public Project GetProject(string projectKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new Project { };
		}


		public IEnumerable<Status> GetStatuses(string projectKey, string issueTypeId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<Status> { };
		}


		public IEnumerable<IssueType> GetIssueTypes(string projectKey)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<IssueType> { };
		}


		public IssueType GetIssueType(int issueTypeId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new IssueType { };
		}


		public IEnumerable<IssueField> GetIssueFields(string projectKey, string issueTypeId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<IssueField> { };
		}


		/// <summary>
		/// The version object holds only default values, so code comparing versions sees an unset
		/// version.
		/// </summary>
		public PluginVersion GetPluginVersion()
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new PluginVersion { };
		}


		public IEnumerable<ConnectionInfo> GetConnectionInfos()
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new List<ConnectionInfo> { };
		}


		public ConnectionInfo GetConnectionInfo(Guid connectId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new ConnectionInfo { };
		}


		/// <summary>
		/// A new ConnectionInfo is returned instead of the argument, so the values the caller
		/// supplied do not come back.
		/// </summary>
		public ConnectionInfo AddConnectionInfo(ConnectionInfo connectionInfo)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new ConnectionInfo { };
		}


		public ConnectionInfo UpdateConnectionInfo(ConnectionInfo connectionInfo)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new ConnectionInfo { };
		}


		public ConnectionInfo DeleteConnectionInfo(Guid connectId)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return new ConnectionInfo { };
		}

		/// <summary>
		/// Plain auto-property with no logging; whatever is assigned is kept, but nothing in this
		/// class reads it.
		/// </summary>
		public ZALNETIA.Common.Domain.Integration Integration
		{
			get; set;
		}

		public Connect Connect { get; set; }

		/// <summary>
		/// Returns the same dictionary instance it was given, unchanged, so a null argument comes
		/// back as null; eventType is not read.
		/// </summary>
		public Dictionary<string, string> PrepareChangedFields(Dictionary<string, string> changedFields, string eventType)
		{
			_logger.Warn("DUMMY DATA PROVIDER IS USED!");
			return changedFields;
		}

		/// <summary>
		/// Always reports success without logging a warning, so connection checks pass even though
		/// no data is ever fetched.
		/// </summary>
		public bool CheckConnection()
		{
			return true;
		}
	}
}
