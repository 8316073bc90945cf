/*
 * Decorates the base manager for DbLog records. It reads single entries and collections straight
 * from the log repository, and stamps the current request's project and user onto each entry
 * before it is added. The string-based Add builds an entry with the configured app code and routes
 * it through the overridden Add, so both ways of logging get the same stamping.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    [SuppressMessage("ReSharper", "UnusedMember.Global")]
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public class DbLogManager : ManagerDecoratorBase<DbLog, int>, IDbLogManager
    {
        private readonly IGlobalSettingsProvider _settingsProvider;
        private readonly ILorbevelRequestContext _lorbevelRequestContext;
        private readonly IDbLogRepository _dbLogsRepository;

        public DbLogManager(IManagerContract<DbLog, int> baseManager,
             ILorbevelRequestContext lorbevelRequestContext,
             IGlobalSettingsProvider settingsProvider,
             IDbLogRepository dbLogsRepository)
            : base(baseManager)
        {
            this._settingsProvider = settingsProvider;
            this._lorbevelRequestContext = lorbevelRequestContext.CheckNullDependency<ILorbevelRequestContext>();
            this._dbLogsRepository = dbLogsRepository;
        }

        protected override Expression<Func<DbLog, bool>> Filter => null;

        /// <summary>
        /// The read goes to the log repository rather than the base manager, after CheckIsExist is
        /// called with the id.
        /// </summary>
        public override DbLog Get(int entityId)
        {
            CheckIsExist(entityId);
            return this._dbLogsRepository.Get(entityId);
        }

        public override IEnumerable<DbLog> GetCollection(Expression<Func<DbLog, bool>> whereExpression, IPagingParams queryParams)
        {
            IEnumerable<DbLog> entities = this._dbLogsRepository.GetCollection(whereExpression, queryParams);
            return entities;
        }

        public override DbLog Add(DbLog entity)
        {
            // A ProjId of -1 leaves the entry's own ProjectId in place; any other value overwrites
            // it.
            if (this._lorbevelRequestContext.ProjId != -1)
            {
                entity.ProjectId = this._lorbevelRequestContext.ProjId;
            }
            // For system and no-access users the entry keeps whatever UserId it was given.
            if (!this._lorbevelRequestContext.IsSystemUser && !this._lorbevelRequestContext.IsNoAccessUser)
            {
                entity.UserId = this._lorbevelRequestContext.UserId;
            }
            return base.Add(entity);
        }

        public void Add(string severityCode, int errorNumber, string errorSource, string description)
        {
            DbLog dbLog = new DbLog
            {
                AppCode = this._settingsProvider.AppCode,
                ErrorNumber = errorNumber,
                SeverityCode = severityCode,
                Description = description,
                ErrorSource = errorSource
            };
            // Calls the overridden Add, not the base one, so the request-context stamping applies.
            this.Add(dbLog);
        }
    }
}
