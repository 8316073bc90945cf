/*
 * Wraps a Jira plugin REST API in typed calls for issues, attachments, comments, links, users,
 * projects, field metadata and connection records. Most public methods build a request DTO, run it
 * through JiraCall and map the returned DTO to a model with the injected mapper, often passing a
 * null response on as null. JiraCall builds a fresh authenticated client for each call from the
 * Integration credentials, tags it with the Connect id when one is set, and wraps failures in
 * JiraServiceException after logging them. Connect and Integration can each be assigned only once
 * and must be in place before calls that read them. Board, epic and sprint lists are cached behind
 * per-list locks with timed expiry, and GetIssueFields fills epic and sprint allowed values from
 * those caches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using evsaRio.Contracts;
using evsaRio.Common.Utils;
using evsaRio.Contracts.Utils;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Jira.DTO.Requests;
using evsaRio.Jira.PluginClient;
using evsaRio.Models.Jira;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Business;
using ServiceStack.ServiceClient.Web;
using ServiceStack.Text;
using JiraModel = evsaRio.Models.Jira;

namespace evsaRio.Jira
{
    /// <inheritdoc cref="IJiraPluginDataProvider" />
    public class JiraDataProvider : IJiraPluginDataProvider
    {
        /// <summary>
        /// Board ids are reloaded after 300 seconds. The epic and sprint caches below use 120
        /// seconds, so they may rebuild several times from the same cached board list.
        /// </summary>
        private readonly ExpirationWatcher _boardsExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(300));
        private readonly ExpirationWatcher _epicsExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(120));
        private readonly ExpirationWatcher _sprintsExpirationWatcher = new ExpirationWatcher(TimeSpan.FromSeconds(120));

        /// <summary>
        /// Used only to decrypt the stored Integration password each time a client is built.
        /// </summary>
        private readonly IEncryptStrategy _encryptStrategy;
        private readonly ILogger _logger;
        private readonly IJiraMapper _mapper;
        private readonly IConnectLogManager _сonnectLogManager;

        /// <summary>
        /// Assigned once through the Connect setter. JiraCall checks the raw field so that calls
        /// without a connection skip the X-CGUID header instead of throwing.
        /// </summary>
        private Connect _connect;
        private Integration _integration;

        /// <summary>
        /// Each cached list is read and replaced only while holding the lock of its matching
        /// expiration watcher. A null value forces a reload on the next access.
        /// </summary>
        private IEnumerable<int> _cachedBoards;
        private IEnumerable<FieldAllowedValue> _cachedEpics;
        private IEnumerable<FieldAllowedValue> _cachedSprints;

        /// <inheritdoc />
        public JiraDataProvider(IJiraMapper mapper, IEncryptStrategy encryptStrategy, ILogManager logManager,
            IConnectLogManager connectLogManager)
        {
            _mapper = mapper;
            _encryptStrategy = encryptStrategy;
            // The logger is named after this class, so all entries from every instance share one
            // source name.
            _logger = logManager.GetLogger(nameof(JiraDataProvider));
            _сonnectLogManager = connectLogManager;
        }

        #region Issue

        /// <inheritdoc />
        public IEnumerable<JiraModel.Issue> GetIssues(DateTimeOffset? updatedAfter)
        {
            // Reads _connect directly, so Connect must already be set. Otherwise the null access
            // fails inside JiraCall and surfaces as a JiraServiceException.
            return JiraCall(serviceClient =>
            {
                var filter = new StringBuilder();
                // Builds the query text by plain formatting. For example, issue type Bug with
                // external filter "status = Open" gives "IssueType = 'Bug' AND (status = Open)".
                // The parentheses keep an OR inside the external filter from escaping the
                // issue-type condition.
                filter.AppendFormat("IssueType = '{0}'", _connect.ExternalIssueType);
                if (!string.IsNullOrEmpty(_connect.ExternalFilter))
                {
                    filter.AppendFormat(" AND ({0})", _connect.ExternalFilter);
                }

                var r = serviceClient.Get(
                    new GetIssuesRequest
                    {
                        ProjectKey = _connect.ExternalProject,
                        Filter = filter.ToString()
                    });

                // The response is mapped without a null check, unlike the single-item getters
                // below.
                return _mapper.Map<IEnumerable<IssueDTO>, IEnumerable<JiraModel.Issue>>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Issue GetIssue(string issueKey)
        {
            return JiraCall(serviceClient =>
            {
                var r = serviceClient.Get(new GetOrDeleteIssueRequest
                {
                    Key = issueKey
                });

                // A null response means the server returned no issue, and the caller gets null
                // instead of a mapping result.
                return r == null ? null : _mapper.Map<IssueDTO, JiraModel.Issue>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Issue UpdateIssue(string issueKey, Dictionary<string, object> changedFields)
        {
            return JiraCall(serviceClient =>
            {
                // The converter swaps a PutIssueRequest for its Body dictionary and leaves any
                // other request unchanged. Setting it affects only this call, because JiraCall
                // builds a new client each time.
                serviceClient.DtoConverter = request =>
                {
                    return !(request is PutIssueRequest putRequest) ? request : putRequest.Body;
                };

                // The scope applies these ServiceStack.Text settings only until it is disposed.
                // IncludeNullValuesInDictionaries keeps null entries such as {"assignee": null} in
                // the JSON instead of dropping them, so a field can be sent as explicitly cleared.
                using (var scope = JsConfig.BeginScope())
                {
                    scope.IncludeNullValuesInDictionaries = true;
                    // The field map is copied, so the request never holds the caller's dictionary.
                    // Keys come from a dictionary, so the copy cannot hit duplicate keys.
                    var r = serviceClient.Put(
                        new PutIssueRequest()
                        {
                            Key = issueKey,
                            Body = changedFields.ToDictionary(cf => cf.Key, cf => cf.Value)
                        });
                    return r == null ? null : _mapper.Map<IssueDTO, JiraModel.Issue>(r);
                }
            });
        }

        /// <inheritdoc />
        public JiraModel.Issue DeleteIssue(string issueKey)
        {
            return JiraCall(client =>
            {
                var r = client.Delete(new GetOrDeleteIssueRequest
                {
                    Key = issueKey
                });

                return r == null ? null : _mapper.Map<IssueDTO, JiraModel.Issue>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Issue AddIssue(Dictionary<string, object> addFields)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PostIssueRequest for its Body dictionary, in the same way
                // UpdateIssue does for puts.
                client.DtoConverter = request =>
                {
                    return !(request is PostIssueRequest postRequest) ? request : postRequest.Body;
                };

                // Copying keeps the caller's dictionary unchanged when the issue type is forced
                // below.
                var body = addFields.ToDictionary(af => af.Key, af => af.Value);
                // Whatever issue type the caller supplied is replaced, so every created issue gets
                // the connection's ExternalIssueType. An unset Connect throws ArgumentException
                // here, which the general catch in JiraCall wraps.
                if (body.ContainsKey("issuetype"))
                {
                    body["issuetype"] = Connect.ExternalIssueType;
                }
                else
                {
                    body.Add("issuetype", Connect.ExternalIssueType);
                }

                var r = client.Post(
                    new PostIssueRequest()
                    {
                        ProjectKey = Connect.ExternalProject,
                        Body = body
                    });
                return r == null ? null : _mapper.Map<IssueDTO, JiraModel.Issue>(r);
            });
        }

        #endregion

        #region Attachment

        /// <inheritdoc />
        public IEnumerable<JiraModel.Attachment> GetAttachments(string issueKey)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetAttachmentsRequest
                {
                    IssueKey = issueKey
                });
                // The single-item and list variants in this region share the same rule: a null
                // response stays null instead of being mapped.
                return r == null ? null : _mapper.Map<IEnumerable<AttachmentDTO>, IEnumerable<JiraModel.Attachment>>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Attachment GetAttachment(int attachmentId)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetOrDeleteAttachmentRequest
                {
                    Id = attachmentId
                });
                return r == null ? null : _mapper.Map<AttachmentDTO, JiraModel.Attachment>(r);
            });
        }

        /// <inheritdoc />
        public Stream GetAttachmentFile(string issueKey, int attachmentId)
        {
            return JiraCall(client =>
            {
                return client.Get(new GetAttachmentFileRequest
                {
                    IssueKey = issueKey,
                    Id = attachmentId
                });
            });
        }

        /// <inheritdoc />
        public JiraModel.Attachment DeleteAttachment(int attachmentId)
        {
            return JiraCall(client =>
            {
                var r = client.Delete(new GetOrDeleteAttachmentRequest
                {
                    Id = attachmentId
                });
                return r == null ? null : _mapper.Map<AttachmentDTO, JiraModel.Attachment>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Attachment AddAttachment(string issueKey, string fileName, string mimeType, string authorEmail,
            bool thumbnailable, Stream fileDataStream)
        {
            return JiraCall(client =>
            {
                // For this request the converter sends an anonymous object whose single "body"
                // property holds the metadata dictionary already serialized to a JSON string,
                // rather than the dictionary itself.
                client.DtoConverter = request =>
                {
                    return !(request is PostAttachmentRequest postRequest)
                        ? request
                        : new { body = JsonSerializer.SerializeToString(postRequest.Body) };
                };

                // The metadata travels with the file upload. The issue key is a request property
                // and is not part of the Body dictionary.
                var postRequest = new PostAttachmentRequest
                {
                    IssueKey = issueKey,
                    Body = new Dictionary<string, object>
                    {
                        {"authorEmail", authorEmail},
                        {"mimetype", mimeType},
                        {"thumbnailable", thumbnailable}
                    }
                };

                // The target URL is computed from the request DTO, the POST verb and the client's
                // format, because PostFileWithRequest takes an explicit URL.
                var url = postRequest.ToUrl("POST", client.Format);

                // Setting Position requires a seekable stream. A non-seekable one throws
                // NotSupportedException, which JiraCall wraps in JiraServiceException.
                fileDataStream.Position = 0; //to be sure we send the whole file
                var result = client.PostFileWithRequest<AttachmentDTO>(url, fileDataStream, fileName, postRequest);
                return _mapper.Map<AttachmentDTO, JiraModel.Attachment>(result);
            });
        }

        #endregion

        #region Comment

        /// <inheritdoc />
        public IEnumerable<JiraModel.Comment> GetComments(string issueKey)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetCommentsRequest
                {
                    IssueKey = issueKey
                });
                return r == null ? null : _mapper.Map<IEnumerable<CommentDTO>, IEnumerable<JiraModel.Comment>>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Comment GetComment(string issueKey, int commentId)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetOrDeleteCommentRequest
                {
                    Id = commentId
                });
                return r == null ? null : _mapper.Map<CommentDTO, JiraModel.Comment>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Comment AddComment(string issueKey, string authorEmail, string commentBody)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PostCommentRequest for its Body dictionary and leaves any
                // other request unchanged.
                client.DtoConverter = request =>
                {
                    return !(request is PostCommentRequest postRequest) ? request : postRequest.Body;
                };

                // The comment author is given by email in the body, next to the comment text.
                var body = new Dictionary<string, object>
                {
                    {"authorEmail", authorEmail},
                    {"body", commentBody}
                };

                var r = client.Post(
                    new PostCommentRequest
                    {
                        IssueKey = issueKey,
                        Body = body
                    });

                return r == null ? null : _mapper.Map<CommentDTO, JiraModel.Comment>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Comment UpdateComment(string issueKey, int commentId, string editorEmail = null,
            string newCommentBody = null)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PutCommentRequest for its Body dictionary and leaves any
                // other request unchanged.
                client.DtoConverter = request =>
                {
                    return !(request is PutCommentRequest putRequest) ? request : putRequest.Body;
                };

                // Only supplied values go into the body. If both are omitted, an empty dictionary
                // is sent.
                var body = new Dictionary<string, object>();
                // An email of null, empty or whitespace such as "  " is left out.
                if (!string.IsNullOrWhiteSpace(editorEmail))
                {
                    body.Add("updateAuthorEmail", editorEmail);
                }

                // The body text is tested only for null, so an empty string "" is still sent.
                // Unlike the email, it can be set to blank.
                if (newCommentBody != null)
                {
                    body.Add("body", newCommentBody);
                }

                var r = client.Put(
                    new PutCommentRequest
                    {
                        Id = commentId,
                        Body = body
                    });

                return r == null ? null : _mapper.Map<CommentDTO, JiraModel.Comment>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Comment DeleteComment(string issueKey, int commentId)
        {
            return JiraCall(client =>
            {
                var r = client.Delete(new GetOrDeleteCommentRequest
                {
                    Id = commentId
                });
                return r == null ? null : _mapper.Map<CommentDTO, JiraModel.Comment>(r);
            });
        }

        #endregion

        #region Link

        /// <inheritdoc />
        public IEnumerable<JiraModel.Link> GetLinks(string issueKey)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetLinksRequest
                {
                    IssueKey = issueKey
                });
                return r == null ? null : _mapper.Map<IEnumerable<LinkDTO>, IEnumerable<JiraModel.Link>>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Link GetLink(int linkId)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetOrDeleteLinkRequest
                {
                    Id = linkId
                });
                return r == null ? null : _mapper.Map<LinkDTO, JiraModel.Link>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Link AddLink(string issueKey, string title, string url, string iconUrl = null)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PostLinkRequest for its Body dictionary and leaves any
                // other request unchanged.
                client.DtoConverter = request =>
                {
                    return !(request is PostLinkRequest postRequest) ? request : postRequest.Body;
                };

                // Title and url are always sent, even when null. The icon is added only when
                // given.
                var body = new Dictionary<string, object>
                {
                    {"title", title},
                    {"url", url}
                };
                if (iconUrl != null)
                {
                    body.Add("iconUrl", iconUrl);
                }

                var r = client.Post(
                    new PostLinkRequest
                    {
                        IssueKey = issueKey,
                        Body = body
                    });

                return r == null ? null : _mapper.Map<LinkDTO, JiraModel.Link>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Link UpdateLink(int linkId, string title, string url, string iconUrl = null)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PutLinkRequest for its Body dictionary and leaves any
                // other request unchanged.
                client.DtoConverter = request =>
                {
                    return !(request is PutLinkRequest putRequest) ? request : putRequest.Body;
                };

                // This builds a partial update: each null argument is left out of the body. With
                // all three null, an empty body is sent for the link id.
                var body = new Dictionary<string, object>();
                if (title != null)
                {
                    body.Add("title", title);
                }

                if (url != null)
                {
                    body.Add("url", url);
                }

                if (iconUrl != null)
                {
                    body.Add("iconUrl", iconUrl);
                }

                var r = client.Put(
                    new PutLinkRequest
                    {
                        Id = linkId,
                        Body = body
                    });
                return r == null ? null : _mapper.Map<LinkDTO, JiraModel.Link>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Link DeleteLink(int linkId)
        {
            return JiraCall(client =>
            {
                var r = client.Delete(new GetOrDeleteLinkRequest
                {
                    Id = linkId
                });
                return r == null ? null : _mapper.Map<LinkDTO, JiraModel.Link>(r);
            });
        }

        #endregion

        #region User & Project

        /// <inheritdoc />
        public JiraModel.User GetUserByEmail(string email)
        {
            return JiraCall(serviceClient =>
            {
                var r = serviceClient.Get(new GetUserRequest()
                {
                    Email = email
                });
                return r == null ? null : _mapper.Map<UserDTO, JiraModel.User>(r);
            });
        }

        /// <inheritdoc />
        public IEnumerable<JiraModel.User> GetUsers()
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetUsersRequest());
                return r == null ? null : _mapper.Map<IEnumerable<UserDTO>, IEnumerable<JiraModel.User>>(r);
            });
        }

        /// <inheritdoc />
        public IEnumerable<JiraModel.User> GetUsersByProject(string projectKey)
        {
            // Delegates to GetUsers, so it makes the same request and returns the same list.
            return GetUsers();
        }

        /// <inheritdoc />
        public IEnumerable<JiraModel.Project> GetProjects(bool getFullData = true)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetProjectsRequest());
                return r == null ? null : _mapper.Map<IEnumerable<ProjectDTO>, IEnumerable<JiraModel.Project>>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.Project GetProject(string projectKey)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetProjectRequest
                {
                    ProjectKey = projectKey
                });
                return r == null ? null : _mapper.Map<ProjectDTO, JiraModel.Project>(r);
            });
        }

        #endregion

        #region Field and type

        /// <inheritdoc />
        public IEnumerable<JiraModel.Status> GetStatuses(string projectKey, string issueTypeId)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetStatusesRequest
                {
                    ProjectKey = projectKey,
                    IssueTypeId = issueTypeId
                });
                return r == null ? null : _mapper.Map<IEnumerable<StatusDTO>, IEnumerable<JiraModel.Status>>(r);
            });
        }

        /// <inheritdoc />
        public IEnumerable<JiraModel.IssueType> GetIssueTypes(string projectKey)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetIssueTypesRequest()
                {
                    ProjectKey = projectKey
                });
                return r == null ? null : _mapper.Map<IEnumerable<IssueTypeDTO>, IEnumerable<JiraModel.IssueType>>(r);
            });
        }

        /// <inheritdoc />
        public JiraModel.IssueType GetIssueType(int issueTypeId)
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetIssueTypeRequest()
                {
                    Id = issueTypeId
                });
                return r == null ? null : _mapper.Map<IssueTypeDTO, JiraModel.IssueType>(r);
            });
        }

        /// <summary>
        /// Feeds the Boards cache and is not called directly elsewhere.
        /// </summary>
        private IEnumerable<int> GetBoards()
        {
            return JiraCall(client =>
            {
                var boardsDto = client.Get(new GetBoardsRequest());
                // No board list yields null, which the Boards getter caches and then reloads on
                // its next access.
                if (boardsDto.Values == null)
                {
                    return null;
                }

                // Only boards whose type equals "scrum" in any letter case are kept; for example,
                // "Scrum" passes and "kanban" does not. The LINQ query is lazy, but it runs over
                // the list already fetched, so enumerating it again makes no further request.
                return boardsDto.Values.Where(x => x.Type.ToLower() == "scrum").Select(x => x.Id);
            });
        }

        private IEnumerable<int> Boards
        {
            get
            {
                // The lock on the watcher serializes reload and read of _cachedBoards. The Epics
                // and Sprints getters take their own locks first and then this one, while this
                // getter takes no other lock, so the lock order cannot form a cycle.
                lock (_boardsExpirationWatcher)
                {
                    if (_cachedBoards == null || _boardsExpirationWatcher.IsExpired)
                    {
                        _cachedBoards = GetBoards();
                        // The expiry window restarts only after a load attempt has finished.
                        _boardsExpirationWatcher.Reset();
                        _logger.Trace("Boards data is loaded");
                    }

                    return _cachedBoards;
                }
            }
        }

        private IEnumerable<FieldAllowedValue> Epics
        {
            get
            {
                lock (_epicsExpirationWatcher)
                {
                    // Reloads when nothing is cached yet or the 120-second window has passed. The
                    // load fans out one request per board, all while this lock is held.
                    if (_cachedEpics == null || _epicsExpirationWatcher.IsExpired)
                    {
                        _cachedEpics = GetEpics();
                        _epicsExpirationWatcher.Reset();
                        _logger.Trace("Epics data is loaded");
                    }

                    return _cachedEpics;
                }
            }
        }

        /// <summary>
        /// Collects epics from every cached scrum board in parallel and merges them into one list
        /// keyed by epic id.
        /// </summary>
        private IEnumerable<FieldAllowedValue> GetEpics()
        {
            return JiraCall(client =>
            {
                // The concurrent dictionary lets board tasks write at the same time. AddOrUpdate
                // means an epic reported by two boards appears once, holding the values from
                // whichever task wrote last.
                var epicDictionary = new ConcurrentDictionary<string, FieldAllowedValue>();
                var tasks = new ConcurrentQueue<Task>();

                foreach (var boardId in Boards)
                {
                    // Tasks are created unstarted, so no request runs until TaskQueueRunner starts
                    // them.
                    tasks.Enqueue(new Task(() =>
                    {
                        try
                        {
                            // All tasks share the one client built for this JiraCall, so they send
                            // the same credentials and X-CGUID header.
                            var epicDto = client.Get(new GetEpicsRequest()
                            {
                                BoardId = boardId
                            });
                            if (epicDto?.Values != null)
                            {
                                foreach (var epic in epicDto.Values)
                                {
                                    var fav = new FieldAllowedValue()
                                    {
                                        Id = epic.Id,
                                        Name = epic.Name,
                                        Description = epic.Summary
                                    };
                                    epicDictionary.AddOrUpdate(epic.Id, fav, (i, v) => fav);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            _logger.Error(ex, $"Unexpected error in Epic data loading. BoardId={boardId}");
                        }
                    }));
                }

                // Called with the queued tasks and 10; the epic dictionary is read only after this
                // returns.
                TaskQueueRunner.Run(tasks, 10);
                // Results are sorted by name. The query is lazy, so the cache holds a query over
                // the filled dictionary rather than a list.
                return epicDictionary.OrderBy(i => i.Value.Name).Select(i => i.Value);
            });
        }

        private IEnumerable<FieldAllowedValue> Sprints
        {
            get
            {
                // Same reload-and-read pattern as Epics, on the sprint cache and its own lock.
                lock (_sprintsExpirationWatcher)
                {
                    if (_cachedSprints == null || _sprintsExpirationWatcher.IsExpired)
                    {
                        _cachedSprints = GetSprints();
                        _sprintsExpirationWatcher.Reset();
                        _logger.Trace("Sprints data is loaded");
                    }

                    return _cachedSprints;
                }
            }
        }

        /// <summary>
        /// Builds the sprint list the same way GetEpics builds epics, using each sprint's goal as
        /// its description.
        /// </summary>
        private IEnumerable<FieldAllowedValue> GetSprints()
        {
            return JiraCall(client =>
            {
                var sprintDictionary = new ConcurrentDictionary<string, FieldAllowedValue>();
                var tasks = new ConcurrentQueue<Task>();

                foreach (var boardId in Boards)
                {
                    tasks.Enqueue(new Task(() =>
                    {
                        try
                        {
                            var sprintsDto = client.Get(new GetSprintsRequest()
                            {
                                BoardId = boardId
                            });
                            if (sprintsDto?.Values != null)
                            {
                                foreach (var sprint in sprintsDto.Values)
                                {
                                    var fav = new FieldAllowedValue()
                                    {
                                        Id = sprint.Id,
                                        Name = sprint.Name,
                                        Description = sprint.Goal
                                    };
                                    // A sprint shared by several boards is kept once, keyed by
                                    // sprint id. The last write wins.
                                    sprintDictionary.AddOrUpdate(sprint.Id, fav, (i, v) => fav);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failing board is logged and skipped, so the other boards still
                            // contribute their sprints.
                            _logger.Error(ex, $"Unexpected error in Sprint data loading. BoardId={boardId}");
                        }
                    }));
                }

                TaskQueueRunner.Run(tasks, 10);
                return sprintDictionary.OrderBy(i => i.Value.Name).Select(i => i.Value);
            });
        }

        /// <inheritdoc />
        public IEnumerable<JiraModel.IssueField> GetIssueFields(string projectKey, string issueTypeId)
        {
            return JiraCall(client =>
            {
                var issueFields = client.Get(new GetIssueFieldsRequest()
                {
                    ProjectKey = projectKey,
                    IssueType = issueTypeId
                });
                // Fields are changed in place before mapping, so the mapped models carry the
                // filled allowed values.
                foreach (var issueField in issueFields)
                {
                    try
                    {
                        // The custom schema type picks the case. A null schema passes null to the
                        // check rather than throwing here.
                        if (JiraModelUtils.IsEpic(issueField.Schema?.Custom))
                        {
                            if (issueField.TypeInfo == null)
                            {
                                // A missing TypeInfo is created so there is somewhere to attach
                                // the allowed values.
                                issueField.TypeInfo = new FieldTypeInfo();
                            }
                            // The cached epics are copied into a new list, so later edits to this
                            // field's values cannot change the shared cache.
                            issueField.TypeInfo.AllowedValues = new List<FieldAllowedValue>(Epics);
                        }
                        else if (JiraModelUtils.IsSprint(issueField.Schema?.Custom))
                        {
                            if (issueField.TypeInfo == null)
                            {
                                issueField.TypeInfo = new FieldTypeInfo();
                            }
                            issueField.TypeInfo.AllowedValues = new List<FieldAllowedValue>(Sprints);
                        }
                    }
                    catch (Exception ex)
                    {
                        _logger.Error(ex, "Unexpected error in Sprint/Epic data loading.");
                    }

                }

                // Mapped without a null check, so a null field list is passed to the mapper as is.
                return _mapper.Map<IEnumerable<IssueFieldDTO>, IEnumerable<JiraModel.IssueField>>(issueFields);
            });
        }

        #endregion

        #region PluginVersion

        /// <inheritdoc />
        public JiraModel.PluginVersion GetPluginVersion()
        {
            return JiraCall(client =>
            {
                var r = client.Get(new GetPluginVersionRequest());
                return _mapper.Map<PluginVersionDTO, JiraModel.PluginVersion>(r);
            });
        }

        #endregion

        #region Connection

        public IEnumerable<JiraModel.ConnectionInfo> GetConnectionInfos()
        {
            return JiraCall(client =>
            {
                var connectionInfoDtos = client.Get(new GetConnectionsRequest());
                return _mapper.Map<IEnumerable<ConnectionDTO>, IEnumerable<JiraModel.ConnectionInfo>>(connectionInfoDtos);
            });
        }

        public JiraModel.ConnectionInfo GetConnectionInfo(Guid connectId)
        {
            return JiraCall(client =>
            {
                // The connection id is sent as an uppercased GUID string, the same form JiraCall
                // uses for the X-CGUID header.
                var connectionInfoDto = client.Get(new GetOrDeleteConnectionRequest
                {
                    Id = connectId.ToString().ToUpper()
                });
                return _mapper.Map<ConnectionDTO, JiraModel.ConnectionInfo>(connectionInfoDto);
            });
        }

        public JiraModel.ConnectionInfo AddConnectionInfo(JiraModel.ConnectionInfo connectionInfo)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PostConnectionRequest for its Body dictionary and leaves
                // any other request unchanged.
                client.DtoConverter = request =>
                {
                    return !(request is PostConnectionRequest postRequest) ? request : postRequest.Body;
                };

                // On create, the GUID goes in the body. UpdateConnectionInfo instead puts it on
                // the request itself.
                var body = new Dictionary<string, object>
                {
                    {"GUID", connectionInfo.GUID},
                    {"title", connectionInfo.Title},
                    {"url", connectionInfo.Url},
                    {"filter", connectionInfo.Filter},
                    {"active", connectionInfo.Active},
                    {"template", connectionInfo.Template}
                };
                // Fields must be non-null, because Any() throws ArgumentNullException on null. An
                // empty collection simply leaves the "fields" key out.
                if (connectionInfo.Fields.Any())
                {
                    body.Add("fields", connectionInfo.Fields);
                }

                var connectionDto = client.Post(new PostConnectionRequest
                {
                    Body = body
                });
                return _mapper.Map<ConnectionDTO, JiraModel.ConnectionInfo>(connectionDto);
            });
        }

        public JiraModel.ConnectionInfo UpdateConnectionInfo(JiraModel.ConnectionInfo connectionInfo)
        {
            return JiraCall(client =>
            {
                // The converter swaps a PutConnectionRequest for its Body dictionary and leaves
                // any other request unchanged.
                client.DtoConverter = request =>
                {
                    return !(request is PutConnectionRequest putRequest) ? request : putRequest.Body;
                };

                var body = new Dictionary<string, object>
                {
                    {"title", connectionInfo.Title},
                    {"url", connectionInfo.Url},
                    {"filter", connectionInfo.Filter},
                    {"active", connectionInfo.Active},
                    {"template", connectionInfo.Template}
                };
                // As in AddConnectionInfo, the field list is sent only when it has at least one
                // entry.
                if (connectionInfo.Fields.Any())
                {
                    body.Add("fields", connectionInfo.Fields);
                }

                var connectionDto = client.Put(new PutConnectionRequest
                {
                    GUID = connectionInfo.GUID,
                    Body = body
                });
                return _mapper.Map<ConnectionDTO, JiraModel.ConnectionInfo>(connectionDto);
            });
        }

        public JiraModel.ConnectionInfo DeleteConnectionInfo(Guid connectId)
        {
            return JiraCall(client =>
            {
                // Uses the same uppercased id form as GetConnectionInfo.
                var connectionDto = client.Delete(new GetOrDeleteConnectionRequest
                {
                    Id = connectId.ToString().ToUpper()
                });
                return _mapper.Map<ConnectionDTO, JiraModel.ConnectionInfo>(connectionDto);
            });
        }

        #endregion

        /// <inheritdoc />
        public Connect Connect
        {
            get
            {
                // Reading before assignment logs a fatal entry and throws ArgumentException
                // instead of returning null.
                if (_connect == null)
                {
                    _logger.Fatal("Connect is not set.");
                    throw new ArgumentException("Set the Connect property first.");
                }

                return _connect;
            }
            set
            {
                // Single assignment only: any second set throws, even with the same value.
                // Assigning null while unset leaves the property unset.
                if (_connect == null)
                {
                    _connect = value;
                }
                else
                {
                    var msg = $"The connection {_connect.Id} is already set.";
                    _logger.Fatal(msg);
                    throw new Exception(msg);
                }
            }
        }

        /// <inheritdoc />
        public Dictionary<string, string> PrepareChangedFields(Dictionary<string, string> changedFields,
            string eventType)
        {
            // Each pair is passed through ProcessChangeField and the dictionary is rebuilt. Keys
            // are never changed there, so ToDictionary cannot hit a duplicate key.
            return changedFields.Select(changedField => ProcessChangeField(changedField, eventType))
                .ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
        }

        private KeyValuePair<string, string> ProcessChangeField(KeyValuePair<string, string> arg, string eventType)
        {
            var changedFieldValue = arg.Value;

            // Only values the helper recognizes as a Jira Cloud string pair are rewritten. Any
            // other value is returned unchanged with its key.
            if (OptionWithChildConvertHelper.IsJiraCloudStringPair(changedFieldValue))
            {
                changedFieldValue =
                    OptionWithChildConvertHelper.ConvertJiraCloudStringPairToSimpleStringPair(changedFieldValue);
                arg = new KeyValuePair<string, string>(arg.Key, changedFieldValue);
            }

            return arg;
        }

        /// <summary>
        /// Uses GetProjects as a probe and reports only success or failure.
        /// </summary>
        public bool CheckConnection()
        {
            try
            {
                GetProjects();
                return true;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, $"Connection check failed.");
                return false;
            }
        }

        /// <inheritdoc />
        public Integration Integration
        {
            get
            {
                // Once a Connect is set, its Integration wins and any separately assigned
                // integration is ignored by this getter.
                if (_connect != null)
                {
                    return _connect.Integration;
                }

                if (_integration == null)
                {
                    _logger.Fatal("Integration is not set.");
                    throw new ArgumentException("Set the Integration property first.");
                }

                return _integration;
            }
            set
            {
                // The setter checks only its own field, so it still accepts a value after Connect
                // is set, but only once.
                if (_integration == null)
                {
                    _integration = value;
                }
                else
                {
                    var msg = $"The Integration {_integration.Id} is already set.";
                    _logger.Fatal(msg);
                    throw new Exception(msg);
                }
            }
        }

        /// <summary>
        /// Runs one Jira request: build a client, optionally tag it with the connection id, invoke
        /// the callback, and turn any exception into a JiraServiceException after logging it.
        /// </summary>
        private T JiraCall<T>(Func<JsonOverridedClient, T> innerFunc)
        {
            // Client creation happens outside the try, so an unset Integration escapes as the
            // getter's ArgumentException instead of a JiraServiceException.
            var jiraClient = JiraClient();
            try
            {
                if (_connect != null)
                {
                    // The uppercased connection GUID is sent as the X-CGUID header on every
                    // request of this call.
                    jiraClient.Headers.Add("X-CGUID", Connect.Id.ToString().ToUpper());
                }
                return innerFunc(jiraClient);
            }
            catch (WebServiceException ex)
            {
                var msg = $"Jira response:\n {ex.ResponseBody}";
                _logger.Error(msg);
                if (ex.InnerException != null)
                {
                    _logger.Error(ex.InnerException, "Jira call innerException exception. ");
                }
                if (_connect != null)
                {
                    _сonnectLogManager.GetConnectLogger(nameof(JiraDataProvider), _connect.Id).Error(null, msg);
                }
                // The original exception is kept as the inner exception. A throw from a catch
                // block is not caught by the general catch below.
                throw new JiraServiceException("The connection to Jira failed. See the inner exception for details.", ex);
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Jira call exception. ");
                if (ex.InnerException != null)
                {
                    _logger.Error(ex.InnerException, "Jira call innerException exception. ");
                }

                throw new JiraServiceException("An exception occurred while calling Jira Rest. See the inner exception for details.", ex);
            }
        }

        /// <summary>
        /// A new client is built per call, so per-call settings such as DtoConverter and headers
        /// never leak into other calls.
        /// </summary>
        private JsonOverridedClient JiraClient()
        {
            // The stored password is decrypted on every call, and the plain text lives only on
            // this client.
            var password = _encryptStrategy.Decrypt(Integration.Password);
            return new JsonOverridedClient(Integration.URL)
            {
                UserName = Integration.Login,
                Password = password,
                AlwaysSendBasicAuthHeader = true
            };
        }
    }
}
