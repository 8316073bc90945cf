using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Integration.Instances;
using ralbeRio.Service.Entity.Integration.Instances.ById;

namespace ralbeRio.Service.Integration
{
    /// <summary>
    /// CRUD of the integration instances (/integration/instances), kept by IIntegrationStorageHelper,
    /// which checks the connection, the security-admin rule for shared types and notifies the connector.
    /// The older InstancesPostRequest repeats the POST route of InstancesByIdPostRequest and is not handled.
    /// </summary>
    public partial class InstancesService
    {
        public ResponseInstancesFullCollection Get(InstancesGetRequest request) => ExecuteRequest(request, r =>
        {
            var instances = string.IsNullOrWhiteSpace(r.Type)
                ? _integrationStorageHelper.GetCollection(x => true)
                : _integrationStorageHelper.GetCollection(x => x.IntegrationType == r.Type);
            var results = instances.Select(ToResponse).ToList();

            return new ResponseInstancesFullCollection
            {
                Results = results,
                Metadata = new CollectionResponseMetadata { ResultSet = new ResultSetMetadata { Count = results.Count, Total = results.Count } }
            };
        });

        public InstancesResponseFull Get(InstancesByIdGetRequest request) => ExecuteRequest(request, r =>
            ToResponse(GetInstance(r.Id)));

        public InstancesResponseFull Post(InstancesByIdPostRequest request) => ExecuteRequest(request, r =>
        {
            var integration = new ZALNETIA.Common.Domain.Integration
            {
                TypeId = _integrationStorageHelper.GetIntegrationTypeId(r.Type),
                IntegrationType = r.Type,
                Title = r.Name,
                Description = r.Description,
                IsActive = r.IsActive,
                URL = r.Url,
                Login = r.Login,
                // A cloud instance is reached with its secret key instead of a password.
                Password = string.IsNullOrEmpty(r.Password) ? r.Secret : r.Password
            };

            return ToResponse(_integrationStorageHelper.Post(integration));
        });

        /// <summary>
        /// Changes only the members sent; a new URL, login or password (secret) makes the storage helper check
        /// the connection again.
        /// </summary>
        public InstancesResponseFull Patch(InstancesByIdPatchRequest request) => ExecuteRequest(request, r =>
        {
            var password = string.IsNullOrEmpty(r.Password) ? r.Secret : r.Password;
            return ToResponse(Update(GetInstance(r.Id), r.Name, r.Description, r.Url, r.Login, password, r.IsActive));
        });

        /// <summary>
        /// Replaces the members; an empty password (secret) keeps the stored one, since it is never sent back.
        /// </summary>
        public InstancesResponseFull Put(InstancesByIdPutRequest request) => ExecuteRequest(request, r =>
        {
            var password = string.IsNullOrEmpty(r.Password) ? r.Secret : r.Password;
            return ToResponse(Update(GetInstance(r.Id), r.Name ?? string.Empty, r.Description ?? string.Empty, r.Url ?? string.Empty, r.Login ?? string.Empty, password, r.IsActive));
        });

        public void Delete(InstancesByIdDeleteRequest request) => ExecuteRequest(request, r =>
        {
            GetInstance(r.Id);
            _integrationStorageHelper.Delete(r.Id);
        });

        private ZALNETIA.Common.Domain.Integration GetInstance(Guid id)
        {
            var integration = _integrationStorageHelper.Get(id);
            if (integration == null)
            {
                throw new ZALNETIA.Common.Exceptions.NotFoundException($"The instance '{id}' was not found");
            }

            return integration;
        }

        private ZALNETIA.Common.Domain.Integration Update(ZALNETIA.Common.Domain.Integration integration, string name, string description,
            string url, string login, string password, bool? isActive)
        {
            if (name != null) integration.Title = name;
            if (description != null) integration.Description = description;
            if (url != null) integration.URL = url;
            if (login != null) integration.Login = login;
            if (!string.IsNullOrEmpty(password)) integration.Password = password;

            return _integrationStorageHelper.Patch(integration, url, login, password, isActive);
        }

        /// <summary>
        /// The stored password is never sent back, only whether one is stored. An instance counts as
        /// configured when it is active, which the storage helper allows only after a successful
        /// connection check.
        /// </summary>
        private static InstancesResponseFull ToResponse(ZALNETIA.Common.Domain.Integration integration)
        {
            return new InstancesResponseFull
            {
                Id = integration.Id,
                Type = integration.IntegrationType,
                Name = integration.Title,
                Description = integration.Description,
                IsActive = integration.IsActive,
                Configured = integration.IsActive,
                Url = integration.URL,
                Login = integration.Login,
                PasswordStored = !string.IsNullOrWhiteSpace(integration.Password)
            };
        }
    }
}
