/*
 * After a list manager entity is deleted (no new entity, an old one present), finds the list
 * alerts whose entity code and list type code both match that list and removes them by id.
 */
using System.Linq;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
    public class DeleteListManagerAlerts : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
    {
        private readonly IListAlertRepository _alertRepository;

        public DeleteListManagerAlerts(IListAlertRepository alertRepository)
        {
            _alertRepository = alertRepository;
        }

        public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
        {
            if (newEntity != null || oldEntity == null)
            {
                return;
            }

            var listTypecode = oldEntity.ListTypeCode;
            // For list type code Tasks this gives Lists-Tasks, the same pattern the QuickForm rule
            // uses for its EntityCode.
            var entityCode = $"Lists-{listTypecode}";

            var listAlerts = _alertRepository.GetCollection(x => x.EntityCode == entityCode && x.ListTypeCode == listTypecode).ToList();
            // Remove is reached only when at least one alert matched.
            if (listAlerts.Any())
            {
                _alertRepository.Remove(listAlerts.Select(x => x.Id));
            }
        }
    }
}
