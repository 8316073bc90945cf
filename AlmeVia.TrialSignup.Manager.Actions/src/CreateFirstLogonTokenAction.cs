/*
 * A signup step that readies the new user for first login in the new project, then creates a
 * recovery token for the applicant's email. It needs the user and project steps to have stored
 * their ids in the shared signup context. The token is written back into the context under
 * FistLogonToken, and Rollback reads that same key to remove it.
 */
using System;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Contracts.Constants;
using AlmeVia.TrialSignup.Entity;
using AlmeVia.TrialSignup.Exceptions;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Prepares the new user for the first login in the trial project and issues the one-time
    /// token that the trial login link carries.
    /// </summary>
    public class CreateFirstLogonTokenAction : ISignupAction
    {
        private readonly IPersonManager _personManager;
        private readonly IRecoveryTicketManager _recoveryTicketManager;

        public CreateFirstLogonTokenAction(IPersonManager personManager, IRecoveryTicketManager recoveryTicketManager)
        {
            _personManager = personManager;
            _recoveryTicketManager = recoveryTicketManager;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            // Both ids must already be in the context. These checks throw before any work is done,
            // so the step fails fast when it runs out of order.
            if (!actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                throw new TrialException("Create user first");
            }
            if (!actionContext.ContainsKey(SignupContextKeys.ProjId))
            {
                throw new TrialException("Create project first");
            }
            // Any failure, including an id that int.Parse cannot read, is rethrown as a
            // TrialException that keeps the original as its inner exception.
            try
            {
                _personManager.PreparePersonForFirstLogin(int.Parse(actionContext[SignupContextKeys.UserId]),
                    int.Parse(actionContext[SignupContextKeys.ProjId]));
                var ticket = _recoveryTicketManager.AddTokenForEmail(trialInfo.AccInfo.Email);
                // The token is stored only after both calls succeed. If AddTokenForEmail throws,
                // the key stays absent.
                actionContext[SignupContextKeys.FistLogonToken] = ticket.Token;
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create first logon token.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            // With no stored token, Rollback has nothing of its own to remove.
            if (!actionContext.ContainsKey(SignupContextKeys.FistLogonToken))
            {
                return;
            }
            _recoveryTicketManager.Remove(actionContext[SignupContextKeys.FistLogonToken]);
        }
    }
}
