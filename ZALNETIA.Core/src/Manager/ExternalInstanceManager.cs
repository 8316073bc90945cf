/*
 * Decorates a base manager for external instances, stamping audit data on writes and gating
 * updates, reads and removes by the caller's departments. The add paths give each entity a fresh
 * Guid Id and the local DateUpdated, and set UpdateUserId from the request context only for users
 * that are neither system nor no-access users. Update, Get and Remove first call CheckIsExist with
 * a predicate over the DeptIds of the context's allowed projects, skipped when AllowedProjects is
 * null, then delegate to the base manager.
 */
namespace ZALNETIA.Core.Manager
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Linq.Expressions;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Connector;
    using ZALNETIA.Core.Contracts.Manager;
    using ServiceStack.Common.Extensions;

    /// <summary>
    ///   Manager that incapsulates External Instance repository
    ///   Provides API for managing External Instance our storage
    /// </summary>
    public class ExternalInstanceManager : ManagerDecoratorBase<ExternalInstance, Guid>, IExternalInstanceManager
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public ExternalInstanceManager(IManagerContract<ExternalInstance, Guid> baseManager, ILorbevelRequestContext lorbevelRequestContext)
            : base(baseManager)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        protected override Expression<Func<ExternalInstance, bool>> Filter { get; }

        public override ExternalInstance Add(ExternalInstance entity)
        {
            // Any Id already on the incoming entity is overwritten, so a caller cannot choose the
            // key of a new instance.
            entity.Id = Guid.NewGuid();
            entity.DateUpdated = DateTime.Now;
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
            {
                entity.UpdateUserId = _lorbevelRequestContext.UserId;
            }

            return base.Add(entity);
        }

        public override void Add(IEnumerable<ExternalInstance> entities)
        {
            // An input that already is an IList is stamped in place; any other sequence is copied
            // to a list once, so the stamped items are the same ones handed to base.Add.
            var list = entities as IList<ExternalInstance> ?? entities.ToList();

            list.ForEach(x =>
            {
                x.Id = Guid.NewGuid();
                x.DateUpdated = DateTime.Now;
                if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                {
                    x.UpdateUserId = _lorbevelRequestContext.UserId;
                }
            });

            base.Add(list);
        }

        public override ExternalInstance Update(ExternalInstance entity)
        {
            // A null AllowedProjects skips the check entirely. Otherwise x.DeptId is compared with
            // the distinct DeptIds: projects in departments 3, 3 and 5 give a predicate that holds
            // only for instances of departments 3 and 5.
            if (_lorbevelRequestContext.AllowedProjects != null)
            {
                CheckIsExist(entity.Id,
                    x => _lorbevelRequestContext.AllowedProjects.Select(p => p.DeptId).Distinct().Contains(x.DeptId));
            }

            entity.DateUpdated = DateTime.Now;
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
            {
                entity.UpdateUserId = _lorbevelRequestContext.UserId;
            }

            return base.Update(entity);
        }

        public override ExternalInstance Get(Guid entityId)
        {
            if (_lorbevelRequestContext.AllowedProjects != null)
            {
                CheckIsExist(entityId,
                    x => _lorbevelRequestContext.AllowedProjects.Select(p => p.DeptId).Distinct().Contains(x.DeptId));
            }

            return base.Get(entityId);
        }

        public override void Remove(Guid entityId)
        {
            if (_lorbevelRequestContext.AllowedProjects != null)
            {
                CheckIsExist(entityId,
                    x => _lorbevelRequestContext.AllowedProjects.Select(p => p.DeptId).Distinct().Contains(x.DeptId));
            }

            base.Remove(entityId);
        }
    }
}
