/*
 * Tracks login sessions for people in departments. Queries run against the login repository using
 * the request context's user and department, while adding sessions, logging out and logging in
 * forward to repository procedures. An open session is one whose logout date is null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Manager
{
	public class PersonLoginManager : ManagerDecoratorBase<PersonLogin, int>, IPersonLoginManager
	{
		private readonly IPersonLoginRepository _personLoginRepository;
		private readonly ILorbevelRequestContext _context;

		public PersonLoginManager(IManagerContract<PersonLogin, int> baseManager, IPersonLoginRepository personLoginRepository, ILorbevelRequestContext context) : base(baseManager)
		{
			_personLoginRepository = personLoginRepository;
			_context = context;
		}

		protected override Expression<Func<PersonLogin, bool>> Filter => null;

	    /// <summary>
	    /// Picks the request user's open, not locked-out session in the request department, taking
	    /// the one with the highest Id; null when none matches.
	    /// </summary>
	    public PersonLogin CurrentPersonLogin
	    {
	        get
	        {
	            return
	                _personLoginRepository.GetCollection(
	                        x => x.UserId == _context.UserId && x.DeptId == _context.DeptId && !x.IsLockedOut && x.DateLogout == null)
	                                      .OrderByDescending(x => x.Id)
	                                      .FirstOrDefault();
	        }
	    }

		public List<PersonDeptLogin> GetPersonLastLoginByDepts(int userId)
		{
			return _personLoginRepository.GetPersonLastLoginByDepts(userId);
		}

		/// <summary>
		/// Counts distinct user and machine pairs, not rows. Example: open sessions for user 5 on
		/// machine A twice and user 7 on B give 2; with currentIpAddress A and currentUserId 5,
		/// user 5's A sessions are excluded, giving 1. A blank address makes currentUserId ignored.
		/// </summary>
		public int GetCountOfLoggedInUsers(int deptId, int currentUserId = 0, string currentIpAddress = null)
		{
			Expression<Func<PersonLogin, bool>> exp = x => x.DeptId == deptId && x.DateLogout == null;
			if (!string.IsNullOrWhiteSpace(currentIpAddress)) {
				exp = exp.And(x => x.UserId != currentUserId || x.Machine != currentIpAddress);
			}
			var personLogins = _personLoginRepository.GetCollection(exp)
				.GroupBy(x => new { x.UserId, x.Machine })
				.Count();

			return personLogins;
		}

		public void SpAddPersonLogin(int userId, int deptId, string ipAddress, int nbrUsersLoggedIn, string sessionId, int sessionTimeout,
			bool autoRestore)
		{
			_personLoginRepository.SpAddPersonLogin(userId, deptId, ipAddress, nbrUsersLoggedIn, sessionId, sessionTimeout, autoRestore);
		}

		public void SpLogoutPersonLogin(int userId, int deptId, string ipAddress, string loggedOutBy = null)
		{
			_personLoginRepository.SpLogoutPersonLogin(userId, deptId, ipAddress, loggedOutBy);
		}

		public void SpLogIn(int userId)
		{
			_personLoginRepository.SpLogIn(userId);
		}

		public List<PersonLogin> GetSignedInUsers(int deptId)
		{
			// Unlike the count above, this returns one entry per open session row, so a user with
			// several sessions appears several times.
			return this.GetCollection(x => !x.IsLockedOut && x.DateLogout == null && x.DeptId == deptId).ToList();
		}
	}
}
