/*
 * Wraps the base password-history manager and adds user-level operations that forward straight to
 * the password-history repository: removing all of a user's rows, adding one, trimming to a count
 * and checking whether a password already appears.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
	public class PasswordHistoryManager : ManagerDecoratorBase<PasswordHistory, int>, IPasswordHistoryManager
	{
		private readonly IPasswordHistoryRepository _passwordHistoryRepository;

		public PasswordHistoryManager(IManagerContract<PasswordHistory, int> baseManager, IPasswordHistoryRepository passwordHistoryRepository) : base(baseManager)
		{
			_passwordHistoryRepository = passwordHistoryRepository;
		}

		protected override Expression<Func<PasswordHistory, bool>> Filter => null;

		public void RemovePasswordHistoryForUser(Person user)
		{
			// The id is read into a local so the delete predicate captures a plain int; a null
			// user throws here before any repository call.
			var userId = user.Id;
			_passwordHistoryRepository.Remove(ph => ph.UserId == userId);
		}

		public void SpAddPasswordHistory(int userId, int updateUserId, string password)
		{
			_passwordHistoryRepository.SpAddPasswordHistory(userId, updateUserId, password);
		}

		public void SpTrimPasswordHistory(int userId, int numberOfPasswords)
		{
			_passwordHistoryRepository.SpTrimPasswordHistory(userId, numberOfPasswords);
		}

		public bool IsPasswordInHistory(int userId, string password)
		{
			return _passwordHistoryRepository.IsPasswordInHistory(userId, password);
		}
	}
}
