using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Contracts.Constants;
using AlmeVia.TrialSignup.Contracts.Messages;
using AlmeVia.TrialSignup.Entity;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.TrialSignup.Manager
{
    /// <summary>
    /// Creates a trial: checks the applicant's email against existing users, then runs the signup
    /// actions in their list order. When an action fails, every action started so far is rolled
    /// back, newest first.
    /// </summary>
    public class TrialSignupManager : ITrialSignupManager
    {
        /// <summary>
        /// CCNbr value that marks a department subscription as a trial.
        /// </summary>
        private const string TrialCCNbr = "Trial";

        private readonly List<ISignupAction> _actions;
        private readonly IEditionManager _editionManager;
        private readonly IPersonManager _personManager;
        private readonly IDeptManager _deptManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ILorbevelRequestContext _requestContext;

        public TrialSignupManager(List<ISignupAction> actions, IEditionManager editionManager, IPersonManager personManager,
            IDeptManager deptManager, IGlobalSettingsProvider globalSettingsProvider, ILorbevelRequestContext requestContext)
        {
            _actions = actions;
            _editionManager = editionManager;
            _personManager = personManager;
            _deptManager = deptManager;
            _globalSettingsProvider = globalSettingsProvider;
            _requestContext = requestContext;
        }

        public SignupResult AddTrial(TrialInfo trialInfo)
        {
            // The signup is anonymous; the steps work as the system user.
            _requestContext.UserId = RequestContextConstants.SystemUserId;

            var email = trialInfo.AccInfo.Email;
            var existingPerson = _personManager.GetByEmail(email);
            if (existingPerson != null)
            {
                return GetResultForExistingUser(existingPerson, email);
            }

            var edition = _editionManager.GetEditionByName(trialInfo.Edition);
            var context = new SignupContext
            {
                [SignupContextKeys.TrialPeriod] = edition.TrialDuration.ToString(CultureInfo.InvariantCulture),
                [SignupContextKeys.LicenseNbrUsers] = edition.MaxUsersCount.ToString(CultureInfo.InvariantCulture)
            };

            var startedActions = new Stack<ISignupAction>();
            try
            {
                foreach (var action in _actions)
                {
                    // Pushed before it runs, so a step that fails halfway also undoes what it
                    // stored in the context.
                    startedActions.Push(action);
                    action.PerformAction(trialInfo, context);
                }
            }
            catch (Exception e)
            {
                while (startedActions.Count > 0)
                {
                    var action = startedActions.Pop();
                    try
                    {
                        action.Rollback(context);
                    }
                    catch (Exception)
                    {
                        // A failed rollback does not stop the others from running.
                    }
                }

                return new SignupResult
                {
                    Status = AddTrialStatus.Error,
                    ErrorMessage = e.Message
                };
            }

            return new SignupResult
            {
                Status = AddTrialStatus.Success,
                TrialLoginUrl = GetTrialLoginUrl(context)
            };
        }

        private SignupResult GetResultForExistingUser(ZALNETIA.Common.Domain.Security.Person person, string email)
        {
            if (!person.IsActive)
            {
                return new SignupResult
                {
                    Status = AddTrialStatus.UserIsNotActive,
                    ErrorMessage = string.Format(TrialCreateErrorMessages.UserNotActive, email)
                };
            }

            // A trial of the applicant is a department whose trial subscription the applicant pays
            // for. The person's departments come without their subscriptions, so each one is loaded.
            var depts = (((IToManyRelation<Dept>)_personManager).GetRelatedEntitiesById(person.Id) ?? Enumerable.Empty<Dept>())
                .Select(_deptManager.LoadDeptApp);
            var trialDept = depts
                .Where(d => d.DeptApp != null && d.DeptApp.CCNbr == TrialCCNbr && d.DeptApp.PayerUserId == person.Id)
                .OrderByDescending(d => d.DeptApp.CCExpireDate)
                .FirstOrDefault();

            if (trialDept == null)
            {
                return new SignupResult
                {
                    Status = AddTrialStatus.Error,
                    ErrorMessage = string.Format(TrialCreateErrorMessages.UserAlreadyExist, _globalSettingsProvider.TsuLoginServerUrl)
                };
            }

            var isActiveTrial = trialDept.DeptApp.CCExpireDate >= DateTime.Now;
            return new SignupResult
            {
                Status = AddTrialStatus.TrialExists,
                TrialInfo = new ExistingTrialInfo
                {
                    DeptName = trialDept.DeptName,
                    TrialStarted = trialDept.DeptApp.DateSubBegin ?? trialDept.DeptApp.DateCreated,
                    TrialExpired = trialDept.DeptApp.CCExpireDate
                },
                ErrorMessage = string.Format(isActiveTrial
                    ? TrialCreateErrorMessages.AlreadyHaveActiveTrial
                    : TrialCreateErrorMessages.UserIsPayerAndNotHaveActiveTrials, email)
            };
        }

        /// <summary>
        /// The login page of the login server, opened on the change-password form with the first
        /// logon token, so the new user sets a password on the first visit.
        /// </summary>
        private string GetTrialLoginUrl(ISignupContext context)
        {
            string token;
            context.TryGetValue(SignupContextKeys.FistLogonToken, out token);
            return $"{_globalSettingsProvider.TsuLoginServerUrl}/Common/login.html?Form=ChangePassword&Token={Uri.EscapeDataString(token ?? string.Empty)}";
        }
    }
}
