/*
 * A signup step that links the user to the department and then flags the user as that department's
 * administrator, using both ids from the context. It adds the link only if it is not already
 * there. Rollback drops the link when both ids are present.
 */
using System;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Contracts.Constants;
using AlmeVia.TrialSignup.Entity;
using AlmeVia.TrialSignup.Exceptions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Makes the new user a member and the administrator of the trial department.
    /// </summary>
    public class CreateTrialPersonDeptAction : ISignupAction
    {
        private readonly IPersonManager _personManager;

        public CreateTrialPersonDeptAction(IPersonManager personManager)
        {
            _personManager = personManager;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            // Both ids must be stored by earlier steps. Otherwise the step throws before changing
            // anything.
            if (!actionContext.ContainsKey(SignupContextKeys.DeptId))
            {
                throw new TrialException("Add department first.");
            }
            if (!actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                throw new TrialException("Add user first.");
            }
            try
            {
                var deptId = int.Parse(actionContext[SignupContextKeys.DeptId]);
                var userId = int.Parse(actionContext[SignupContextKeys.UserId]);
                // The membership check keeps the link from being added twice. SetDeptAdmin runs
                // either way, so the user ends up as admin whether or not they were already a
                // member.
                if (!_personManager.IsUserInDept(userId, deptId))
                {
                    ((IToManyRelation<Dept>)_personManager).ConnectExistingEntities(userId, deptId);
                }
                _personManager.SetDeptAdmin(userId, deptId, true);
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot add user to department.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            // Rollback removes the user-department connection whenever both ids exist, even if the
            // link was there before this step ran.
            if (!actionContext.ContainsKey(SignupContextKeys.DeptId) || !actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                return;
            }
            ((IToManyRelation<Dept>)_personManager).RemoveExistingConnection(
                int.Parse(actionContext[SignupContextKeys.UserId]), int.Parse(actionContext[SignupContextKeys.DeptId]));
        }
    }
}
