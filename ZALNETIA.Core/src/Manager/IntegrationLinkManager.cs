/*
 * Stores and looks up links between a connection and an item by wrapping a base manager for
 * IntegrationLink records keyed by Guid. Both searches match on connect id and sub-entity code
 * plus either the internal id or the foreign id. Each returns null when nothing matches and throws
 * when more than one record matches. AddOrUpdate reuses the internal-id match to choose between
 * insert and update, so connect id, internal id and sub-entity code together act as a unique key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class IntegrationLinkManager : ManagerDecoratorBase<IntegrationLink, Guid>, IIntegrationLinkManager
    {
        public IntegrationLinkManager(IManagerContract<IntegrationLink, Guid> baseManager) : base(baseManager)
        {

        }

        protected override Expression<Func<IntegrationLink, bool>> Filter => null;


        public IntegrationLink SearchIntegrationLinkByInternalId(Guid connectId, int internalId, string subEntityCode)
        {
            Expression<Func<IntegrationLink, bool>> whereExpression = il => (il.ConnectId == connectId && il.InternalId == internalId && il.SubEntityCode == subEntityCode);
            // ToArray runs the query once, so the emptiness check, the count check and First below
            // all work on the same materialized result; no paging parameters are passed.
            var integrationLinks = GetCollection(whereExpression, (IPagingParams)null).ToArray();

            if (!integrationLinks.Any())
                return null;

            if (integrationLinks.Length > 1)
            {
                throw new Exception(string.Format("Too many integration links ({0}) were found for ConnectID='{1}' with InternalID={2}."
                    , integrationLinks.Length, connectId, internalId));
            }

            return integrationLinks.First();
        }

        public IntegrationLink SearchIntegrationLinkByExternalId(Guid connectId, string jiraKey, string subEntityCode)
        {
            // The jiraKey argument is compared against ForeignId.
            Expression<Func<IntegrationLink, bool>> whereExpression = il => il.ConnectId == connectId && il.ForeignId == jiraKey && il.SubEntityCode == subEntityCode;
            var integrationLinks = GetCollection(whereExpression, (IPagingParams)null).ToArray();

            if (!integrationLinks.Any())
                return null;

            if (integrationLinks.Length > 1)
            {
                throw new Exception(string.Format("Too many LinkedItems records ({0}) were found for connectId '{1}' with ExternalId={2}."
                    , integrationLinks.Length, connectId, jiraKey));
            }

            return integrationLinks.First();
        }

        private IEnumerable<IntegrationLink> Get(Guid connectId, int internalId, string subEntityCode)
        {
            Expression<Func<IntegrationLink, bool>> whereExpression = il => (il.ConnectId == connectId && il.InternalId == internalId && il.SubEntityCode == subEntityCode);
            return GetCollection(whereExpression, (IPagingParams)null);
        }

        public void AddOrUpdate(Guid connectId, IntegrationLink integrationLink)
        {
            // The lookup uses the connectId argument rather than integrationLink.ConnectId.
            var links = Get(connectId, integrationLink.InternalId, integrationLink.SubEntityCode).ToArray();

            if (!links.Any())
                Add(integrationLink);
            else if (links.Length == 1)
            {
                // Copying the found Id onto the incoming object makes Update target the existing
                // record and changes the caller's instance; for example, a single match with Id X
                // leaves integrationLink.Id equal to X.
                integrationLink.Id = links[0].Id;
                Update(integrationLink);
            }
            else
                throw new Exception(string.Format("{0} integration links already exist for ConnectID={1} and InternalID={2}."
                    , links.Length, connectId, integrationLink.InternalId));
        }
    }
}
