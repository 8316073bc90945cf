/*
 * Clears privileges granted on a deleted list type, both those held by individual persons and
 * those held by security groups. Both stores are queried with the same Lists-prefixed entity code.
 * Each store is emptied independently, so an empty result in one does not stop the other.
 */
using System.Linq;

using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager.BizLogic.Rules.ListManagerEntity.Post
{
	public class DeleteListManagerPersonPrivs : IBizPostRule<ZALNETIA.Common.Domain.ListManagerEntity>
	{
		private readonly IPersonPrivsRepository _personPrivsRepository;
		private readonly ISecurityGroupPrivRepository _securityGroupPrivRepository;

		public DeleteListManagerPersonPrivs(IPersonPrivsRepository personPrivsRepository, ISecurityGroupPrivRepository securityGroupPrivRepository)
		{
			_personPrivsRepository = personPrivsRepository;
			_securityGroupPrivRepository = securityGroupPrivRepository;
		}

		public void Process(ZALNETIA.Common.Domain.ListManagerEntity newEntity, ZALNETIA.Common.Domain.ListManagerEntity oldEntity)
		{
			if (newEntity != null || oldEntity == null)
				return;

			var entityCode = $"{EntityCode.Lists}-{oldEntity.ListTypeCode}";

			var personPrivsToDelete = _personPrivsRepository.GetCollection(x => x.EntityCode == entityCode).ToList();

			if (personPrivsToDelete.Any())
			{
				var ids = personPrivsToDelete.Select(x => x.Id);

				_personPrivsRepository.Remove(ids);
			}

			// The group privileges are looked up even when no person privilege matched, since the
			// two queries do not depend on each other.
			var secGroupPrivsToDelete = _securityGroupPrivRepository.GetCollection(x => x.EntityCode == entityCode).ToList();

			if (secGroupPrivsToDelete.Any())
			{
				var ids = secGroupPrivsToDelete.Select(x => x.Id);

				_securityGroupPrivRepository.Remove(ids);
			}
		}
	}
}
