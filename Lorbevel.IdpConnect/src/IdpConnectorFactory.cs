using System;
using System.Runtime.InteropServices;
using System.Threading;
using Lorbevel.Configuration;
using Lorbevel.IdpConnect.Sync;
using Lorbevel.IdpConnect.DomainModel;
using ZALNETIA.Core.Contracts.Business;
using Lorbevel.IdpConnect.DataAccess.ALM;
using Lorbevel.IdpConnect.DataAccess.IDP;
using Lorbevel.IdpConnect.Sync.Merge;
using UserRepository = Lorbevel.IdpConnect.DataAccess.IDP.UserRepository;

namespace Lorbevel.IdpConnect
{
	/// <summary>
	/// Factory for IdpConnector class.
	/// </summary>
	[ComVisible(false)]
	public class IdpConnectorFactory : IIdpConnectorFactory
	{
		/// <summary>
		/// Overwritten by every CreateIdpClient call, so it always holds the most recently created
		/// client.
		/// </summary>
		private AlmIdpClient _client;
		private readonly IConfigurationManager _configurationManager;
		private readonly IEncryptDecryptLibrary _encryptDecryptLibrary;

		/// <summary>
		/// IdpConnectorFactory constructor.
		/// </summary>
		/// <param name="configurationManager">Instance of configuration manager.</param>
		/// <param name="encryptDecryptLibrary">Instance of library used for encrypting / decrypting passwords.</param>
		public IdpConnectorFactory(IConfigurationManager configurationManager, IEncryptDecryptLibrary encryptDecryptLibrary)
		{
			_configurationManager = configurationManager;
			_encryptDecryptLibrary = encryptDecryptLibrary;
		}

		/// <summary>
		/// Creates an IdpConnector with default settings supplied by Lorbevel.Configuration.
		/// </summary>
		public IIdpConnector CreateIdpConnector(string appCode)
		{
			// Each connector gets a freshly built client rather than a shared one.
			_client = CreateIdpClient(appCode);
			return new IdpConnector(_client);
		}

		/// <summary>
		/// Creates an ISyncProcedureWithEvents.
		/// </summary>
		/// <param name="appCode">Value for configuration manager.</param>
		/// <param name="cancellationToken">Token to use for cancelling the procedure execution.</param>
		/// <param name="testMode">If true, the sync procedure won't do DB updating actions.</param>
		/// <returns>Instance of ISyncProcedureWithEvents.</returns>
		[ComVisible(false)]
		public ISyncProcedureWithEvents CreateSyncProcedure(string appCode, CancellationToken cancellationToken, bool testMode)
		{
			// A null email is passed through, so the repositories get no e-mail filter.
			return CreateSyncProcedureBase(appCode, null, cancellationToken, testMode);
		}
		
		/// <summary>
		/// Creates an ISyncProcedure.
		/// </summary>
		/// <param name="appCode">Value for configuration manager.</param>
		/// <param name="email">Email to use for filtering the sync procedure.</param>
		/// <returns>Instance of ISyncProcedure.</returns>
		public ISyncProcedure CreateSyncProcedure(string appCode, string email)
		{
			// The filtered overload requires an e-mail, so it cannot silently fall back to a full
			// sync.
			if (string.IsNullOrEmpty(email))
			{
				throw new ArgumentException("Email could not be empty.", nameof(email));
			}
			// Gets an uncancellable default token and always runs outside test mode.
			return CreateSyncProcedureBase(appCode, email, default(CancellationToken), false);
		}

		/// <summary>
		/// Creates a SyncProcedure.
		/// </summary>
		/// <param name="appCode">Value for configuration manager.</param>
		/// <param name="cancellationToken">Token to use for cancelling the procedure execution.</param>
		/// <param name="email">Email to use for filtering the sync procedure.</param>
		/// <param name="testMode">If true, the sync procedure won't do DB updating actions.</param>
		/// <returns>Instance of ISyncProcedureWithEvents.</returns>
		[ComVisible(false)]
		public ISyncProcedureWithEvents CreateSyncProcedureBase(string appCode, string email, CancellationToken cancellationToken, bool testMode)
		{
			// These configuration keys must match the stored names exactly, including spaces.
			var connectionString = _configurationManager.GetValue(appCode, "WebServer-SQL Server Connection String DataWriter");
			var masterPassword = _configurationManager.GetValue(appCode, "MasterPassword");
			var almUserRepo = new DataAccess.ALM.UserRepository(_encryptDecryptLibrary, connectionString, masterPassword, email);
			
			var idpClient = CreateIdpClient(appCode);
			var adminUser = _configurationManager.GetValue(appCode, "OpenIdConnect AdminLogin");
			var adminPass = _configurationManager.GetValue(appCode, "OpenIdConnect AdminPassword");
			// An admin token is fetched once here and reused by the repository for the whole
			// procedure. If the grant fails and the answer is null, this line throws.
			var accessToken = idpClient.GetAccessToken(adminUser, adminPass).access_token;
			var mergeUserAlmToIdp = new MergeUserFromALMToIDP();
			var mergeUserIdpToAlm = new MergeUserFromIDPToALM();
			var idpUserRepo = new UserRepository(idpClient, accessToken, email);
			// Both repositories receive the same email, so both sides are filtered identically.
			ISyncProcedureWithEvents ret = new SyncProcedure<User>(almUserRepo, idpUserRepo, mergeUserAlmToIdp, mergeUserIdpToAlm, cancellationToken, testMode);
			return ret;
		}

		/// <summary>
		/// Creates an AlmIdpClient from specific settings supplied by Lorbevel.Configuration.
		/// </summary>
		[ComVisible(false)]
		public AlmIdpClient CreateIdpClient(string appCode)
		{
			// get parameters
			var clientId = _configurationManager.GetValue(appCode, "OpenIdConnect ClientId");
			var clientSecret = _configurationManager.GetValue(appCode, "OpenIdConnect ClientSecret");
			var callbackUri = GetUriFromConfig(appCode, "OpenIdConnect CallbackUri");
			var tokenEndpoint = GetUriFromConfig(appCode, "OpenIdConnect TokenEndpoint");
			var tokenInfoEndpoint = GetUriFromConfig(appCode, "OpenIdConnect TokenInfoEndpoint");
			var usersEndpoint = GetUriFromConfig(appCode, "OpenIdConnect UsersEndpoint");
			var issuerIdentifier = _configurationManager.GetValue(appCode, "OpenIdConnect IssuerIdentifier");

			// Also stores the client in the field, as a side effect shared with
			// CreateIdpConnector.
			_client = new AlmIdpClient(clientId, clientSecret, callbackUri, tokenEndpoint, tokenInfoEndpoint, issuerIdentifier, usersEndpoint);
			return _client;
		}

		private Uri GetUriFromConfig(string appCode, string paramName)
		{
			Uri uri;
			// Only spaces are trimmed, and the path and query keep their original case.
			// The value must be an absolute URI.
			if (!Uri.TryCreate(_configurationManager.GetValue(appCode, paramName).Trim(' '),
			                   UriKind.Absolute, out uri))
			{
				throw new Exception($"Url parameter \"{paramName}\" doesn't exist or is invalid.");
			}
			return uri;
		}
	}
}
