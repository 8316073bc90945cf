/*
 * Stamps mappings before adding or updating them through the wrapped manager. Add also assigns a
 * new Guid. Both Add and Update set the current local time and, for ordinary users, the acting
 * user's id.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Manager;

namespace ZALNETIA.Core.Manager
{
    public class MappingManager : ManagerDecoratorBase<Mapping, Guid>, IMappingManager
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        public MappingManager(IManagerContract<Mapping, Guid> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        #region Implemented methods

        protected override Expression<Func<Mapping, bool>> Filter { get; }

        public override Mapping Add(Mapping entity)
        {
            entity.Id = Guid.NewGuid();
            entity.DateUpdated = DateTime.Now;
            // For system users and no-access users, UpdateUserId is left as the caller supplied
            // it.
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                entity.UpdateUserId = _lorbevelRequestContext.UserId;
            return base.Add(entity);
        }

        public override Mapping Update(Mapping entity)
        {
            // Stamping happens before the existence check in base.Update, so a missing mapping is
            // still changed in memory before NotFoundException is thrown.
            entity.DateUpdated = DateTime.Now;
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                entity.UpdateUserId = _lorbevelRequestContext.UserId;
            return base.Update(entity);
        }

        #endregion
    }
}
