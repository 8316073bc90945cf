/*
 * A signup step that generates a password and adds the applicant as an active person, with the
 * trial department as both department and primary department. It needs the department id from the
 * context. It stores the password under NewUserPassword before the add, and the new person's id
 * under UserId after it. The address, membership, project, subscription and token steps all
 * require that UserId. Rollback removes the person by it.
 */
using System;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Contracts.Constants;
using AlmeVia.TrialSignup.Entity;
using AlmeVia.TrialSignup.Exceptions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Creates the applicant as an active user of the trial department, with a generated password
    /// that the first logon replaces.
    /// </summary>
    public class CreateTrialPersonAction : ISignupAction
    {
        private readonly IPersonManager _personManager;
        private readonly IPasswordGenerator _passwordGenerator;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public CreateTrialPersonAction(IPersonManager personManager, IPasswordGenerator passwordGenerator,
            IGlobalSettingsProvider globalSettingsProvider)
        {
            _personManager = personManager;
            _passwordGenerator = passwordGenerator;
            _globalSettingsProvider = globalSettingsProvider;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            // The department must exist first, because the person is placed in it.
            if (!actionContext.ContainsKey(SignupContextKeys.DeptId))
            {
                throw new TrialException("Add department first.");
            }
            try
            {
                var accInfo = trialInfo.AccInfo;
                var deptId = int.Parse(actionContext[SignupContextKeys.DeptId]);
                // The password goes into the context before Add, so it is present even if Add
                // fails. Rollback does not remove it.
                var password = _passwordGenerator.GeneratePassword();
                actionContext[SignupContextKeys.NewUserPassword] = password;

                // UpdateUserId is 0 because the signup has no user id until this Add returns.
                var person = _personManager.Add(new Person
                {
                    FirstName = accInfo.FirstName,
                    Mi = accInfo.MI,
                    LastName = accInfo.LastName,
                    WorkPhone = accInfo.Phone,
                    Email = accInfo.Email,
                    CompanyName = accInfo.Company,
                    // A signup without a time zone gets the configured default one.
                    TimeZoneCode = string.IsNullOrEmpty(accInfo.TimeZoneCode) ? _globalSettingsProvider.TsuDefaultTimeZone : accInfo.TimeZoneCode,
                    Password = password,
                    IsActive = true,
                    DeptId = deptId,
                    PrimaryDeptId = deptId,
                    UpdateUserId = 0
                });
                // Only after this write can the steps that check for UserId run.
                actionContext[SignupContextKeys.UserId] = person.Id.ToString();
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create user.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            // If Add failed, no id was stored and nothing is removed.
            if (!actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                return;
            }
            _personManager.Remove(int.Parse(actionContext[SignupContextKeys.UserId]));
        }
    }
}
