/*
 * A signup step that adds a company named after the applicant's company field and stores the new
 * id in the signup context under CompanyId. It has no precondition on the context. The department
 * step requires that id, and Rollback uses it to remove the company.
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
    /// Creates the company of the new customer, named as given in the signup.
    /// </summary>
    public class CreateTrialCompanyAction : ISignupAction
    {
        private readonly ICompanyManager _companyManager;

        public CreateTrialCompanyAction(ICompanyManager companyManager)
        {
            _companyManager = companyManager;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            try
            {
                // UpdateUserId is 0 because no user id exists yet: the user step needs a
                // department, and the department step needs this company.
                var company = _companyManager.Add(new Company
                {
                    CompanyName = trialInfo.AccInfo.Company,
                    UpdateUserId = 0
                });
                // The id is stored as a string, and the later steps parse it back with int.Parse.
                actionContext[SignupContextKeys.CompanyId] = company.Id.ToString();
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create company.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            // If Add failed, no id was stored, so there is nothing to remove.
            if (!actionContext.ContainsKey(SignupContextKeys.CompanyId))
            {
                return;
            }
            _companyManager.Remove(int.Parse(actionContext[SignupContextKeys.CompanyId]));
        }
    }
}
