/*
 * After a link between two entities is added, changed or removed, touches both the parent and the
 * linked entity. Each is loaded through a dynamic manager for its entity code, updated through the
 * custom SQL repository with a user id, and has the cache entry for its entity code and the link's
 * project invalidated. Values come from the new link when present and from the old one otherwise.
 * If either entity code fails to parse as EntityCode, nothing is updated.
 */
using System;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.LinkedItem.Post
{
    public class UpdateLinkParents : IBizPostRule<ZALNETIA.Common.Domain.LinkedItem>
    {
		private readonly IDynamicManagerFactory _dynamicManagerFactory;
		private readonly ICustomSQLRepository _customSqlRepository;
		private readonly IQacRepositoryCache _qacRepositoryCache;
		private readonly ILorbevelRequestContext _context;

		public UpdateLinkParents(ILorbevelRequestContext context, 
			IDynamicManagerFactory dynamicManagerFactory, 
			ICustomSQLRepository customSqlRepository, 
			IQacRepositoryCache qacRepositoryCache)
		{
			_dynamicManagerFactory = dynamicManagerFactory;
			_customSqlRepository = customSqlRepository;
			_qacRepositoryCache = qacRepositoryCache;
			_context = context;
		}

		public void Process(ZALNETIA.Common.Domain.LinkedItem newEntity, ZALNETIA.Common.Domain.LinkedItem oldEntity)
		{
			if (newEntity is null && oldEntity is null)
			{
				return;
			}

			// The early return guarantees oldEntity is non-null whenever newEntity is null.
			var projectId = newEntity?.ProjectId ?? oldEntity.ProjectId;

			Action<EntityCode, int> UpdateEntity = (entityCode, fkId) =>
			{
				IDynamicManagerContract dynamicManager = _dynamicManagerFactory.Create(entityCode);

				if (dynamicManager is null)
				{
					throw new Exception($"Failed to get DynamicManager for EntityCode '{entityCode}'.");
				}

				// A missing manager or entity throws; because the parent is handled first, a
				// failure on it leaves the linked entity untouched.
				var entity = dynamicManager.Get(fkId);
				if (entity == null)
				{
					throw new Exception($"The entity of the {entityCode} type with ID={fkId} not found.");
				}

				// userId stays 0 for system and no-access users and for entities without
				// IHasUpdateUser; only otherwise is the current user's id passed.
				int userId = 0;
				if (!_context.IsNoAccessUser && !_context.IsSystemUser && entity is IHasUpdateUser)
				{
					userId = _context.UserId;
				}

				_customSqlRepository.UpdateEntity(entityCode, fkId, userId);
				// The cache key uses the link's project, not the project of the updated entity.
				_qacRepositoryCache.Invalidate(entityCode.ToString(), projectId);
			};

			if (Enum.TryParse(newEntity?.EntityCode ?? oldEntity?.EntityCode, out EntityCode parentEntityCode))
			{
				if (Enum.TryParse(newEntity?.LinkedEntityCode ?? oldEntity?.LinkedEntityCode, out EntityCode linkedEntityCode))
				{
					// An id missing on both sides becomes 0, and UpdateEntity then throws unless
					// an entity with ID 0 exists.
					var parentId = newEntity?.FKId ?? oldEntity?.FKId ?? 0;
					var linkedEntityId = newEntity?.LinkedFkId ?? oldEntity?.LinkedFkId ?? 0;
					// The parent is updated before the linked entity, so the two updates run in
					// this order every time.
					UpdateEntity(parentEntityCode, parentId);
					UpdateEntity(linkedEntityCode, linkedEntityId);
				}
			}
        }
    }
}
