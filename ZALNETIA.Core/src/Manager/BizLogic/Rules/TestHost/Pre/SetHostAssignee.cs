/*
 * Pre-save rule that makes the current user the assignee of newly created test hosts, one at a
 * time or in bulk. Both entry points use one helper that writes the request's user id. Both skip
 * updates as well as no-access and system users.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestHost.Pre
{
    using System.Collections.Generic;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    public class SetHostAssignee : IBizPreRule<ZALNETIA.Common.Domain.TestHost>, IBizPreBulkRule<ZALNETIA.Common.Domain.TestHost>
    {
        private readonly ILorbevelRequestContext _lorbevelRequestContext;

        public SetHostAssignee(ILorbevelRequestContext lorbevelRequestContext)
        {
            _lorbevelRequestContext = lorbevelRequestContext;
        }

        #region IBizPreRule

        public ZALNETIA.Common.Domain.TestHost Process(ZALNETIA.Common.Domain.TestHost newEntity, ZALNETIA.Common.Domain.TestHost oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            // A missing old entity means a create; existing hosts keep their assignee.
            if (oldEntity == null && !this._lorbevelRequestContext.IsNoAccessUser && !this._lorbevelRequestContext.IsSystemUser)
            {
                this.ProcessEntity(newEntity);
            }

            return newEntity;
        }

        #endregion

        #region IBizPreBulkRule

        public List<ZALNETIA.Common.Domain.TestHost> Process(List<ZALNETIA.Common.Domain.TestHost> newEntities, List<ZALNETIA.Common.Domain.TestHost> oldEntities)
        {
            if (newEntities == null)
            {
                return null;
            }

            // In bulk, a create is judged by the whole old list being null, and then every new
            // host is assigned.
            if (oldEntities == null && !this._lorbevelRequestContext.IsNoAccessUser && !this._lorbevelRequestContext.IsSystemUser)
            {
                foreach (var newEntity in newEntities)
                {
                    this.ProcessEntity(newEntity);
                }
            }

            return newEntities;
        }

        #endregion

        private void ProcessEntity(ZALNETIA.Common.Domain.TestHost newEntity)
        {
            // Any assignee the caller supplied is overwritten.
            newEntity.AssigneeUserId = this._lorbevelRequestContext.UserId;
        }
    }
}
