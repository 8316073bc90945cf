/*
 * Stamps audit records with the acting user and creation time before handing them to the audit
 * repository, reads back the audits recorded for one entity, and builds per-property change audits
 * by comparing two instances through reflection. The request context decides the user: its UserId
 * is copied only when the caller is neither the system user nor a no-access user, so otherwise the
 * UpdateUserId already on the audit is kept. AuditManagerStub implements the same interface, but
 * every member throws NotSupportedException naming IAuditNewManager.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
    public class AuditManager : IAuditManager
    {
        private readonly IAuditRepository _auditRepository;

        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public AuditManager(IAuditRepository auditRepository, ILorbevelRequestContext lorbevelRequestContext)
        {
            _auditRepository = auditRepository;
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        /// <summary>
        /// Unlike the batch overload, an empty OldValue or NewValue is stored as given rather than
        /// replaced with "N/A".
        /// </summary>
        public void Add(Audit audit)
        {
            if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                audit.UpdateUserId = _lorbevelRequestContext.UserId;

            audit.DateCreated = DateTime.Now;

            _auditRepository.Add(audit);
        }

        public void Add(IEnumerable<Audit> audits)
        {
            // The sequence is materialised once so the audits changed in the loop are the same
            // objects passed to the repository; a lazily projected sequence enumerated twice could
            // yield fresh, unstamped objects.
            IList<Audit> listAudits = (audits as IList<Audit>) ?? audits.ToList();
            foreach (var audit in listAudits)
            {
                if (!_lorbevelRequestContext.IsSystemUser && !_lorbevelRequestContext.IsNoAccessUser)
                    audit.UpdateUserId = _lorbevelRequestContext.UserId;

                // DateTime.Now is read per item, so audits in one batch can carry slightly
                // different local times.
                audit.DateCreated = DateTime.Now;
                audit.NewValue = string.IsNullOrEmpty(audit.NewValue) ? "N/A" : audit.NewValue;
                audit.OldValue = string.IsNullOrEmpty(audit.OldValue) ? "N/A" : audit.OldValue;
            }

            _auditRepository.Add(listAudits);
        }

        public IEnumerable<Audit> GetAuditsForEntity<TEntity>(TEntity entity, DateTime? threshold = null) where TEntity : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity
        {
            // Defect and Requirement map to fixed plural codes; every other type uses the name
            // from EntityExtension.GetEntityName.
            var auditEntityCode = typeof (TEntity) == typeof (Defect) ? "Defects" :
                                  typeof (TEntity) == typeof (Requirement) ? "Requirements" : EntityExtension.GetEntityName<TEntity>();

            // With no threshold the strict comparison below against DateTime.MinValue admits every
            // audit dated after it.
            var dtThreshold = threshold ?? DateTime.MinValue;

            return _auditRepository.GetCollection(audit => audit.ProjectId == entity.ProjectId
                                                           && audit.EntityCode == auditEntityCode
                                                           && audit.FKId == entity.Id
                                                           && audit.DateCreated > dtThreshold);
        }

        public IEnumerable<Audit> GetCollection(Expression<Func<Audit, bool>> expression, IPagingParams pagingParams)
        {
            return _auditRepository.GetCollection(expression, pagingParams);
        }

        /// <summary>
        /// Returns the audits without saving them or setting DateCreated; the Add overloads stamp
        /// that. For example, a Title change from "A" to "B" yields one audit titled "Updated
        /// Title" with OldValue "A" and NewValue "B", and an unchanged entity yields an empty list.
        /// </summary>
        public IEnumerable<Audit> PrepareAuditsForUpdate<TEntity>(TEntity currentEntity, TEntity newEntity, int userId, int projId = 0, string entityCode = null, int fkId = 0)
            where TEntity : IEntity, IIdentifiableEntity<int>
        {
            var audits = new List<Audit>();
            // Audit the changes done to the entity
            PropertyInfo[] arrayPropertyInfo = currentEntity.GetType().GetProperties();
            foreach (var propertyInfo in arrayPropertyInfo)
            {
                string auditData = propertyInfo.Name;

                if (System.Attribute.IsDefined(propertyInfo, typeof (NonAuditableAttribute)))
                    continue;

                // Null becomes "N/A", so a null on one side and the literal "N/A" on the other
                // count as no change.
                object oldValue = propertyInfo.GetValue(currentEntity, null) ?? "N/A";
                object newValue = propertyInfo.GetValue(newEntity, null) ?? "N/A";
                // Values are compared by their ToString text, so distinct objects that print the
                // same produce no audit.
                if (!oldValue.ToString().Equals(newValue.ToString()))
                {
                    var audit = new Audit
                    {
                        FKId = fkId == 0 ? currentEntity.Id : fkId,
                        OldValue = oldValue.ToString(),
                        NewValue = newValue.ToString(),
                        ProjectId = projId,
                        Title = $"Updated {auditData}",
                        EntityCode = (entityCode ?? currentEntity.GetEntityCode().ToString()),
                        UpdateUserId = userId
                    };

                    // An explicit projId wins; only when it is 0 does a project-specific new
                    // entity supply its ProjectId.
                    var entity = newEntity as IProjectSpecificDomainEntity;
                    if (entity != null && projId == 0)
                    {
                        audit.ProjectId = entity.ProjectId;
                    }

                    audits.Add(audit);
                }
            }

            return audits;
        }
    }

    public class AuditManagerStub : IAuditManager
    {
        public IEnumerable<Audit> PrepareAuditsForUpdate<TEntity>(
            TEntity currentEntity,
            TEntity newEntity,
            int userId,
            int projId = 0,
            string entityCode = null,
            int fkId = 0)
            where TEntity : IEntity, IIdentifiableEntity<int>
        {
            // The stack trace captured here is appended to the message so the calling site shows
            // up in the exception text.
            StackTrace st = new StackTrace();
            throw new NotSupportedException("Use IAuditNewManager\n" + st.ToString());
        }

        public void Add(Audit audit)
        {
            StackTrace st = new StackTrace();
            throw new NotSupportedException("Use IAuditNewManager\n" + st.ToString());
        }

        public void Add(IEnumerable<Audit> audits)
        {
            StackTrace st = new StackTrace();
            throw new NotSupportedException("Use IAuditNewManager\n" + st.ToString());
        }

        public IEnumerable<Audit> GetAuditsForEntity<TEntity>(TEntity entity, DateTime? threshold = null)
            where TEntity : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity
        {
            StackTrace st = new StackTrace();
            throw new NotSupportedException("Use IAuditNewManager\n" + st.ToString());
        }

        public IEnumerable<Audit> GetCollection(
            Expression<Func<Audit, bool>> expression,
            IPagingParams pagingParams)
        {
            StackTrace st = new StackTrace();
            throw new NotSupportedException("Use IAuditNewManager\n" + st.ToString());
        }
    }
}
