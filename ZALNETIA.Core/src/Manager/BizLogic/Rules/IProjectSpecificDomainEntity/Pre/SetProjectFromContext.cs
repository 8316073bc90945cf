/*
 * Stamps the request context's ProjId onto entities before they are saved, for single and bulk
 * changes alike. A null new entity or list is returned as null with nothing changed. Otherwise
 * every entity's ProjectId is overwritten with the context value, even if it already held another
 * project.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IProjectSpecificDomainEntity.Pre
{
    public class SetProjectFromContext<TEntity> : IBizPreRule<TEntity>, IBizPreBulkRule<TEntity> where TEntity : class, ZALNETIA.Common.Domain.Interface.IProjectSpecificDomainEntity
	{
		private readonly ILorbevelRequestContext _requestContext;

		public SetProjectFromContext(ILorbevelRequestContext requestContext)
		{
			_requestContext = requestContext;
		}

		public TEntity Process(TEntity newEntity, TEntity oldEntity)
		{
			if (newEntity == null)
			{
				return null;
			}

			ProcessEntity(newEntity);
			return newEntity;
		}

		public List<TEntity> Process(List<TEntity> newEntities, List<TEntity> oldEntities)
		{
			if (newEntities == null)
			{
				return null;
			}

			foreach (var newEntity in newEntities)
			{
				ProcessEntity(newEntity);
			}

			return newEntities;
		}

		private void ProcessEntity(TEntity newEntity)
		{
			newEntity.ProjectId = _requestContext.ProjId;
		}
	}
}
