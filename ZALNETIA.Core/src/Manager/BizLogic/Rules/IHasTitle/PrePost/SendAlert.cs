/*
 * Raises alerts through the injected alert generator around single and bulk entity changes, acting
 * as a pre, post, pre-bulk and post-bulk rule at once. Deletions are alerted in the pre steps,
 * when only the old entity or list is present, before the change runs. Adds and updates are
 * alerted in the post steps, once the new entity exists, and the presence of the old one tells
 * them apart. Every entry point returns early, passing its input through, when the request context
 * sets SkipAlertsSending. On a single add the post step may copy the new entity's Id into the
 * context's FKId before the alert is generated.
 */
using System.Collections.Generic;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Core.Contracts.Manager.BizLogic;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.IHasTitle.PrePost
{
    public class SendAlert<TEntity> : IBizPreRule<TEntity>, IBizPostRule<TEntity>, IBizPreBulkRule<TEntity>, IBizPostBulkRule<TEntity> where TEntity : class, IEntity, IIdentifiableEntity<int>, ZALNETIA.Common.Domain.Interface.IHasTitle
    {
        private readonly IAlertGenerator _alertSender;
        private readonly ILorbevelRequestContext _requestContext;

        public SendAlert(IAlertGenerator alertSender, ILorbevelRequestContext requestContext)
        {
            _alertSender = alertSender;
            _requestContext = requestContext;
        }

        #region "rule implementation"
        /// <summary>
        /// A null newEntity with a non-null oldEntity is the delete case, alerted here before the
        /// change; newEntity is returned unchanged in every branch so the rule chain continues with
        /// it.
        /// </summary>
        TEntity IBizPreRule<TEntity>.Process(TEntity newEntity, TEntity oldEntity)
        {
            if (_requestContext.SkipAlertsSending)
            {
                return newEntity;
            }

            if (newEntity == null && oldEntity != null)
            {
                _alertSender.GenerateAlertOnDelete(oldEntity);
            }

            return newEntity;
        }

        void IBizPostRule<TEntity>.Process(TEntity newEntity, TEntity oldEntity)
        {
            if (_requestContext.SkipAlertsSending)
            {
                return;
            }

            if (newEntity != null)
            {
                if (oldEntity == null)
                {
                    // FKId is written only when the context's entity code matches this entity's
                    // code, so an add of some other entity type does not overwrite it; the Id is
                    // read in the post step, after the add has run.
                    if (_requestContext.EntityCode == newEntity.GetEntityCode())
                    {
                        // We need to set FKId for notification body.
                        _requestContext.FKId = newEntity.Id;
                    }

                    _alertSender.GenerateAlertOnAdd(newEntity);
                }
                else
                {
                    _alertSender.GenerateAlertOnUpdate(oldEntity, newEntity);
                }
            }
        }

        List<TEntity> IBizPreBulkRule<TEntity>.Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (_requestContext.SkipAlertsSending)
            {
                return newEntities;
            }

            if (newEntities == null && oldEntities != null)
            {
                _alertSender.GenerateAlertOnBulkOperation(oldEntities);
            }

            return newEntities;
        }

        void IBizPostBulkRule<TEntity>.Process(List<TEntity> newEntities, List<TEntity> oldEntities)
        {
            if (_requestContext.SkipAlertsSending)
            {
                return;
            }

            if (newEntities != null)
            {
                // Only a bulk update that also has old values goes to the two-list overload; any
                // other bulk action, or an update without oldEntities, passes just the new list.
                if (_requestContext.BulkAction == BulkAction.Update && oldEntities != null)
                {
                    _alertSender.GenerateAlertOnBulkOperation(oldEntities, newEntities);
                }
                else
                {
                    _alertSender.GenerateAlertOnBulkOperation(newEntities);
                }
            }
        }

        #endregion "rule implementation"
    }
}
