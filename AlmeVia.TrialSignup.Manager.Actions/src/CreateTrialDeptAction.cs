/*
 * A signup step that adds a department named like the company, inside the company whose id the
 * context holds. It stores the department id under DeptId and also sets it on the shared request
 * context, so later code that reads the request context works in the new department. Rollback
 * removes the department when its id was stored.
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
    /// Creates the department of the trial inside the new company; the later steps work in it.
    /// </summary>
    public class CreateTrialDeptAction : ISignupAction
    {
        private readonly IDeptManager _deptManager;
        private readonly ILorbevelRequestContext _requestContext;

        public CreateTrialDeptAction(IDeptManager deptManager, ILorbevelRequestContext requestContext)
        {
            _deptManager = deptManager;
            _requestContext = requestContext;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            // The company step must have run first. Its id becomes the department's CompanyId.
            if (!actionContext.ContainsKey(SignupContextKeys.CompanyId))
            {
                throw new TrialException("Add company first.");
            }
            try
            {
                var dept = _deptManager.Add(new Dept
                {
                    DeptName = trialInfo.AccInfo.Company,
                    CompanyId = int.Parse(actionContext[SignupContextKeys.CompanyId]),
                    UpdateUserId = 0
                });
                // The id goes to the signup context, which the person, membership, project and
                // subscription steps read. It also goes to the request context. Both writes happen
                // only after Add returns.
                actionContext[SignupContextKeys.DeptId] = dept.Id.ToString();
                _requestContext.DeptId = dept.Id;
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create department.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            if (!actionContext.ContainsKey(SignupContextKeys.DeptId))
            {
                return;
            }
            // Rollback removes the department but leaves the request context's DeptId as it was
            // set.
            _deptManager.Remove(int.Parse(actionContext[SignupContextKeys.DeptId]));
        }
    }
}
