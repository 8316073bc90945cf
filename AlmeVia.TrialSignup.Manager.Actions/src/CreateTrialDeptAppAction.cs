/*
 * A signup step that adds a trial subscription of the configured application to the trial
 * department, with the new user as payer. It runs after the department and user steps, and once
 * the context holds the edition's trial period and user count. It reads the subscription back to
 * get its id and stores that under DeptAppId. Rollback removes the subscription by that id. All
 * four context values it reads are strings parsed as integers.
 */
using System;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Contracts.Constants;
using AlmeVia.TrialSignup.Entity;
using AlmeVia.TrialSignup.Exceptions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Subscribes the trial department to the application as a trial: the new user pays, the
    /// subscription ends after the edition's trial period and allows the edition's number of
    /// users.
    /// </summary>
    public class CreateTrialDeptAppAction : ISignupAction
    {
        /// <summary>
        /// CCNbr value that marks a department subscription as a trial.
        /// </summary>
        private const string TrialCCNbr = "Trial";

        private readonly IDeptManager _deptManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public CreateTrialDeptAppAction(IDeptManager deptManager, IGlobalSettingsProvider globalSettingsProvider)
        {
            _deptManager = deptManager;
            _globalSettingsProvider = globalSettingsProvider;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            if (!actionContext.ContainsKey(SignupContextKeys.DeptId))
            {
                throw new TrialException("Add department first.");
            }
            if (!actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                throw new TrialException("Add user first.");
            }
            // The trial period and user limit must already be in the context as strings. This step
            // never sets them itself.
            if (!actionContext.ContainsKey(SignupContextKeys.TrialPeriod) || !actionContext.ContainsKey(SignupContextKeys.LicenseNbrUsers))
            {
                throw new TrialException("The edition's trial period and number of users are not set.");
            }
            try
            {
                var userId = int.Parse(actionContext[SignupContextKeys.UserId]);
                // One timestamp feeds both dates so that the start and the expiry are counted from
                // the same moment. Example: a start at 15:40 on day D with TrialPeriod "30"
                // expires at midnight beginning day D+30, because .Date drops the time of day.
                var trialStart = DateTime.Now;
                var dept = _deptManager.Get(int.Parse(actionContext[SignupContextKeys.DeptId]));
                // The Trial marker in CCNbr is what DBManager checks: it keeps trial accounts
                // active whatever their CCExpireDate.
                _deptManager.AddDeptApp(dept, new DeptApp
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    PayerUserId = userId,
                    CCNbr = TrialCCNbr,
                    // The trial period is a number of days.
                    CCExpireDate = trialStart.Date.AddDays(int.Parse(actionContext[SignupContextKeys.TrialPeriod])),
                    DateSubBegin = trialStart,
                    LicenseNbrUsers = int.Parse(actionContext[SignupContextKeys.LicenseNbrUsers]),
                    UpdateUserId = userId
                });
                // The id is not taken from AddDeptApp. It comes from the subscription that
                // LoadDeptApp returns for the department after the add.
                var deptApp = _deptManager.LoadDeptApp(dept).DeptApp;
                actionContext[SignupContextKeys.DeptAppId] = deptApp.Id.ToString();
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create the trial subscription.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            if (!actionContext.ContainsKey(SignupContextKeys.DeptAppId))
            {
                return;
            }
            _deptManager.RemoveDeptApp(int.Parse(actionContext[SignupContextKeys.DeptAppId]));
        }
    }
}
