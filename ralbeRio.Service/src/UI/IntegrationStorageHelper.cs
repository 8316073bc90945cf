/*
 * Creates, updates and deletes integration records. Each change first looks up the integration
 * type and requires a security administrator for non-private types. Post and Patch test the
 * connection through a provider chosen by the type title, passing a temporary Integration that
 * carries only the login, password, settings and URL. Patch posts an instance-changed request to a
 * connector service through the shared _jsonClient field, which Patch sets just before calling
 * NotifyUpdateInstance. For integration types titled JiraCloud or JiraServer, Delete first removes
 * everything hanging off the integration's connects and sends a delete request per connect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using evsaRio.Models;
using ralbeRio.Service.Entity;
using ralbeRio.Service.Entity.Common;
using System.Xml.Linq;
using ZALNETIA.Common.Constants;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.IntegrationConnection;
using ZALNETIA.Common;
using evsaRio.Jira.Contracts;
using evsaRio.Jira.Contracts.Exceptions;
using ServiceStack;
using ServiceStack.Common;
using ServiceStack.Text;
using ServiceStack.ServiceClient.Web;

namespace ralbeRio.Service.UI
{
	using ZALNETIA.Common.Domain;
	using ZALNETIA.Common.Domain.Connector;
	using Connect = ZALNETIA.Common.Domain.Connector.Connect;
	using evsaRio.WebHooks.DTO;

	public class IntegrationStorageHelper : IIntegrationStorageHelper
	{
		#region private fields

		private readonly IIntegrationManager _integrationManager;
		private readonly IIntegrationTypeManager _integrationTypeManager;
		private readonly IConnectManager _connectManager;
		private readonly IMappingManager _mappingManager;
		private readonly IMappingItemManager _mappingItemManager;
		private readonly IFieldLookupItemManager _fieldLookupItemManager;
		private readonly IConnectDbLogManager _connectDbLogManager;
		private readonly IIntegrationLinkManager _integrationLinkManager;
		private readonly IDefectRepository _defectRepository;
		private readonly IRequirementRepository _requirementRepository;
		private readonly IUserMappingManager _userMappingManager;
		private readonly IIntegrationConnectionProviderFactory _integrationConnectionProviderFactory;
		private readonly ILorbevelRequestContext _requestContext;
		private readonly IJiraConnectorClient _jiraConnectorClient;
		/// <summary>
		/// Not readonly: it stays null until Patch updates a JiraCloud or JiraServer integration,
		/// and is then reused by later calls on the same instance.
		/// </summary>
		private JsonServiceClient _jsonClient;
		private readonly IApiKeyManager _apiKeyManager;

		private readonly ILogger _logger;

		#endregion

		#region constructors

		public IntegrationStorageHelper(ILorbevelRequestContext requestContext,
			IIntegrationManager integrationManager,
			IIntegrationTypeManager integrationTypeManager,
			IConnectManager connectManager,
			IMappingManager mappingManager,
			IMappingItemManager mappingItemManager,
			IFieldLookupItemManager fieldLookupItemManager,
			IConnectDbLogManager connectDbLogManager,
			IIntegrationLinkManager integrationLinkManager,
			IDefectRepository defectRepository,
			IRequirementRepository requirementRepository,
			IUserMappingManager userMappingManager,
			IEncryptStrategy encryptStrategy,
			IIntegrationConnectionProviderFactory integrationConnectionProviderFactory,
			IApiKeyManager apiKeyManager,
			IJiraConnectorClient jiraConnectorClient,
			ILogManager logManager)
		{
			_integrationManager = integrationManager;
			_integrationTypeManager = integrationTypeManager;

			_connectManager = connectManager;
			_mappingManager = mappingManager;
			_mappingItemManager = mappingItemManager;
			_fieldLookupItemManager = fieldLookupItemManager;
			_connectDbLogManager = connectDbLogManager;
			_integrationLinkManager = integrationLinkManager;
			_defectRepository = defectRepository;
			_requirementRepository = requirementRepository;
			_userMappingManager = userMappingManager;
			_integrationConnectionProviderFactory = integrationConnectionProviderFactory;
			_requestContext = requestContext;
			_apiKeyManager = apiKeyManager;
			_jiraConnectorClient = jiraConnectorClient;

			// The logger is named after the runtime type, so a subclass would log under its own
			// name.
			_logger = logManager.GetLogger(GetType().Name);
		}

		#endregion

		#region public methods

		/// <summary>
		/// Passes the filter straight to the manager; no permission check applies to reads.
		/// </summary>
		public IEnumerable<Integration> GetCollection(System.Linq.Expressions.Expression<Func<Integration, bool>> whereExpression)
		{
			return _integrationManager.GetCollection(whereExpression);
		}

		public Integration Get(Guid id)
		{
			return _integrationManager.Get(id);
		}

		/// <summary>
		/// If the type id matches no type, isOk stays null, so the record is added unchanged: no
		/// permission check, no URL processing and no new Id.
		/// </summary>
		public Integration Post(Integration integration)
		{
			var integrationType = _integrationTypeManager.Get(integration.TypeId);
			bool? isOk = null;
			if (integrationType != null)
			{
				// Only non-private types are restricted; anyone may create an integration of a
				// private type.
				if (!integrationType.IsPrivate && !_requestContext.IsSecurityAdmin)
				{
					throw new Exception("This operation is available only to Security Administrators");
				}

				integration.IsPrivate = integrationType.IsPrivate;
				if (!integrationType.IsSaaS)
				{
					// SaaS types keep the URL as given because the connection test uses the type's
					// ServiceURL instead.
					integration.URL = UrlProcessing(integration.URL);
				}

				// The Id is assigned before the title default so the default can embed it, giving
				// "JIRA" followed by the Guid text.
				integration.Id = Guid.NewGuid();
				// ToLower plus StartsWith matches any type title beginning with jira in any letter
				// case, including both JiraCloud and JiraServer.
				if (String.IsNullOrEmpty(integration.Title)
					&& integrationType.Title.ToLower().StartsWith("jira"))
				{
					integration.Title = "JIRA" + integration.Id;
				}

				// Chained assignment: the test result becomes both IsActive and isOk, so an
				// integration that fails the test is stored inactive.
				isOk = integration.IsActive = CanConnect(
				integrationType.Title,
					new Integration
					{
						Login = integration.Login,
						Password = integration.Password,
						Settings = integration.Settings,
						URL = integrationType.IsSaaS ? integrationType.ServiceURL : integration.URL
					}
				);
			}

			// Only the two exact titles throw; any other type whose test fails is still added,
			// with IsActive false.
			if (isOk != null && !isOk.Value)
			{
				if(integrationType.Title == "JiraCloud")
				{
					throw new JiraServiceException("Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified Jira Secret key is invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA Cloud is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector Add-On is not installed in JIRA.</li></ul>");
				}

				if(integrationType.Title == "JiraServer")
				{
					throw new Exception("Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector plugin is not installed in JIRA.</li><li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>");
				}
			}

			return _integrationManager.Add(integration);
		}

		/// <summary>
		/// The integration already carries the values to save; newUrl, newLogin and newPassword
		/// only decide whether the connection is retested.
		/// </summary>
		public Integration Patch(Integration integration, string newUrl, string newLogin, string newPassword, bool? isActive)
		{
			var integrationType = _integrationTypeManager.Get(integration.TypeId);
			bool? isOk = null;
			if (integrationType == null)
			{
				throw new Exception(ErrorMessages.EvsaRio.UnknownIntegrationType);
			}
			if (!integrationType.IsPrivate && !_requestContext.IsSecurityAdmin)
			{
				throw new Exception("This operation is available only to Security Administrators");
			}

			if (!integrationType.IsSaaS)
			{
				integration.URL = UrlProcessing(integration.URL);
			}
			// With isActive null and no new values, no test runs, isOk stays null, and the stored
			// IsActive is kept as it is.
			if (isActive == true || !string.IsNullOrWhiteSpace(newUrl) || !string.IsNullOrWhiteSpace(newLogin) || !string.IsNullOrWhiteSpace(newPassword))
			{
				// enable data exchange only in case connection is successful

				isOk = CanConnect(
					integrationType.Title,
					new Integration
					{
						Login = integration.Login,
						Password = integration.Password,
						Settings = integration.Settings,
						URL = integrationType.IsSaaS ? integrationType.ServiceURL : integration.URL
					}
				);
				// Example: isActive is null, the integration is active and a new password is
				// given; a passing test keeps it active, while a failing one deactivates it and
				// blanks the password.
				if (isOk != null && isOk.Value && (isActive == true || integration.IsActive))
				{
					integration.IsActive = true;
				}
				else
				{
					integration.IsActive = false;
					integration.Password = string.Empty;
				}
			}
			// An explicit false wins even after a successful test.
			if (isActive == false)
			{
				integration.IsActive = false;
			}

			// The update runs before the failure check below, so a failed test still saves the
			// deactivated record with its cleared password, and then throws for the two Jira
			// titles.
			var res =  _integrationManager.Update(integration);

			// Uses the type name on the returned record, not integrationType.Title.
			if (res.IntegrationType == "JiraCloud" || res.IntegrationType == "JiraServer")
			{
				_jsonClient = _jiraConnectorClient.GetJsonClient();

				NotifyUpdateInstance(res.Id);
			}

			if (isOk != null && !isOk.Value)
			{
				if (integrationType.Title == "JiraCloud")
				{
					throw new JiraServiceException("Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified Jira Secret key is invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA Cloud is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector Add-On is not installed in JIRA.</li></ul>");
				}

				if (integrationType.Title == "JiraServer")
				{
					throw new Exception("Unable to access the JIRA REST API.<br />Possible reasons:<br /><ul><li>The specified user credentials are invalid for this JIRA instance.</li><li>The specified URL is invalid.</li><li>The JIRA server is unavailable (it can be down or QAComplete cannot set up a network connection to it).</li><li>The QAComplete Connector plugin is not installed in JIRA.</li><li>The JIRA server requires to answer a CAPTCHA question for the current userid.</li></ul>");
				}
			}

			return res;
		}

		/// <summary>
		/// An active integration cannot be deleted; it must be deactivated first, for example
		/// through Patch with isActive false.
		/// </summary>
		public void Delete(Guid id)
		{
			var integration = _integrationManager.Get(id);

			if(integration.IsActive)
			{
				throw new Exception($"The Integration '{id}' is active.");
			}

			if (integration != null)
			{
				var integrationType = _integrationTypeManager.Get(integration.TypeId);
				// The permission check is skipped when the type no longer exists.
				if (integrationType != null && !integrationType.IsPrivate && !_requestContext.IsSecurityAdmin)
				{
					throw new Exception("This operation is available only to Security Administrators");
				}
			}

			// The cascade must finish before the integration row itself is removed.
			if (integration.IntegrationType == "JiraCloud" || integration.IntegrationType == "JiraServer")
			{
				RemoveJiraIntegration(integration.IntegrationType, integration.Id);
			}

			_integrationManager.Remove(id);
		}

		/// <summary>
		/// Unlike the public methods, this requires a security administrator even for private
		/// types.
		/// </summary>
		private void RemoveJiraIntegration(string integrationType, Guid integrationId)
		{
			if(!_requestContext.IsSecurityAdmin)
			{
				throw new Exception($"The user '{_requestContext.UserName}' is not Security Admin.");
			}

			var connects = _connectManager.GetCollectionBasic(c => c.IntegrationId == integrationId).ToList();
			// Created lazily on the first connect, so an integration without connects makes no
			// call to the connector client.
			JsonServiceClient jsonClient = null;

			foreach (var connect in connects)
			{
				var cascadeConnectId = connect.Id;

				if (jsonClient == null)
				{
					jsonClient = _jiraConnectorClient.GetJsonClient();
					// api-key
					jsonClient.Headers.Remove("x-api-key");
					// Remove before Add replaces any earlier key instead of adding a second header
					// value.
					jsonClient.Headers.Add("x-api-key", _apiKeyManager.GetApiKey(_requestContext.UserId, _requestContext.DeptId));
				}

				// delete ConnectDbLog entities
				var connectDbLogIds = _connectDbLogManager.GetCollection(l => l.ConnectId == cascadeConnectId).Select(l => l.Id).ToList();
				if (connectDbLogIds.Any())
				{
					// Removes in batches of 100; for example, 250 ids give ranges starting at 0,
					// 100 and 200 with sizes 100, 100 and 50.
					for (int i = 0; i < connectDbLogIds.Count(); i += 100)
					{
						int remainder = connectDbLogIds.Count() - i;
						var ids = connectDbLogIds.GetRange(i, Math.Min(remainder, 100));

						_connectDbLogManager.Remove(ids);
					}
				}


				// update Defect and Requirement entities
				var links = _integrationLinkManager.GetCollection(l => l.ConnectId == cascadeConnectId).ToList();
				var linkIds = links.Select(l => l.Id).ToList();
				if (linkIds.Any())
				{
					foreach (var link in links)
					{
						// The branch depends on the connect's entity code, and each link's
						// InternalId is looked up in the matching repository.
						switch (connect.EntityCode)
						{
							case EntityCode.Defect:

								var rec = _defectRepository.Get(link.InternalId);
								if (rec == null)
								{
									_logger.Warn("Defect '{0}' not found.", link.InternalId);
									// continue skips to the next link, so a missing record does
									// not stop the cleanup of the other links.
									continue;
								}

								// Only this integration's keys are removed; records whose keys are
								// null are left untouched and are not updated.
								if (rec.IntegrationKeys != null)
								{
									// clean IntegrationKeys

									rec.IntegrationKeys = evsaRio.Common.Utils.IntegrationKeysUtils.DeleteIntegrationKeys(rec.IntegrationKeys, integrationId);

									_defectRepository.Update(rec);
								}
								break;

							case EntityCode.Requirement:

								var requirement = _requirementRepository.Get(link.InternalId);
								if (requirement == null)
								{
									_logger.Warn("Requirement '{0}' not found.", link.InternalId);
									continue;
								}

								if (requirement.IntegrationKeys != null)
								{
									// clean IntegrationKeys

									requirement.IntegrationKeys = evsaRio.Common.Utils.IntegrationKeysUtils.DeleteIntegrationKeys(requirement.IntegrationKeys, integrationId);

									_requirementRepository.Update(requirement);
								}
								break;

							default:
								_logger.Warn("EntityCode '{0}' is not supported.", connect.EntityCode);
								break;
						}
					}

					// Links are removed only after all linked records have been cleaned, in
					// batches of 100 like the log ids.
					for (int i = 0; i < linkIds.Count(); i += 100)
					{
						int remainder = linkIds.Count() - i;
						var ids = linkIds.GetRange(i, Math.Min(remainder, 100));

						_integrationLinkManager.Remove(ids);
					}
				}

				// delete MappingItem entities
				var currentMapping = _mappingManager.GetCollection(m => m.ConnectId == cascadeConnectId).FirstOrDefault();
				if (currentMapping != null)
				{
					var currentMappingId = currentMapping.Id;
					var currentMappingItems = _mappingItemManager.GetCollection(mi => mi.MappingId == currentMappingId).ToList();
					foreach (var mappingItem in currentMappingItems)
					{
						var mappingItemId = mappingItem.Id;
						// Each mapping item's field lookup items are removed before the item
						// itself.
						var fieldLookupItemIds = _fieldLookupItemManager.GetCollection(fli => fli.FieldMappingId == mappingItemId)
							.Select(fli => fli.Id).ToList();

						if (fieldLookupItemIds.Any())
						{
							_fieldLookupItemManager.Remove(fieldLookupItemIds);
						}

						_mappingItemManager.Remove(mappingItem.Id);
					}

					// null currentMapping
					connect.CurrentMappingId = null;
					_connectManager.Update(connect);

					// delete mapping
					_mappingManager.Remove(currentMapping.Id);
				}


				// The connector service is told about the connect while its record still exists;
				// if this call throws, the connect row stays.
				jsonClient.Delete(new ConnectSettingsChangedRequest { ConnectId = cascadeConnectId.ToString() });

				// delete Connect entities
				_connectManager.Remove(cascadeConnectId);
			}

			// delete UserMapping entities
			var userMappings = _userMappingManager.GetCollection(um => um.InstanceId == integrationId)
				.Select(um => um.Id).ToList();

			if (userMappings.Any())
			{
				_userMappingManager.Remove(userMappings);
			}
		}

		/// <summary>
		/// Returns Guid.Empty when no type has this exact title; if several match, the first Id is
		/// returned.
		/// </summary>
		public Guid GetIntegrationTypeId(string type)
		{
			return _integrationTypeManager.GetCollection(it => it.Title == type).Select(it => it.Id).FirstOrDefault();
		}

		#endregion

		#region private methods

		/// <summary>
		/// The integration is serialized to JSON and read back as the provider's parameter type, so
		/// only properties with matching names carry over; the provider's check gives the result.
		/// </summary>
		private bool CanConnect(string integrationType, Integration integration)
		{
			var connectionProvider = _integrationConnectionProviderFactory.GetProvider(integrationType);
			return connectionProvider.CheckConnection((IConnectionParams)
			ServiceStack.Text.JsonSerializer.DeserializeFromString(
			integration.ToJson(),
			connectionProvider.GetConnectionParamType())
			);
		}

		private string UrlProcessing(string url)
		{
			if (String.IsNullOrWhiteSpace(url))
				return null;

			Uri uriRes;
			if (Uri.TryCreate(url, UriKind.RelativeOrAbsolute, out uriRes))
				return url.WithTrailingSlash();
			throw new ArgumentException(String.Format("Unable to parse the URL. The provided string: {0}.", url));
		}

		/// <summary>
		/// Does nothing until Patch has set _jsonClient. The API key is refreshed for the current
		/// user and department before each post.
		/// </summary>
		private void NotifyUpdateInstance(Guid instanceId)
		{
			if (_jsonClient != null)
			{
				// api-key
				_jsonClient.Headers.Remove("x-api-key");
				_jsonClient.Headers.Add("x-api-key", _apiKeyManager.GetApiKey(_requestContext.UserId, _requestContext.DeptId));

				_jsonClient.Post(new InstanceSettingsChangedRequest { InstanceId = instanceId.ToString() });
			}
		}

		#endregion

	}
}
