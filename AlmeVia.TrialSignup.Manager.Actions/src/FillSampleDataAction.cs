/*
 * Creates sample data for the new trial customer by passing the user and project ids, which
 * earlier actions left in the shared signup context, to the sample data repository. Both keys must
 * be present, or it throws before any work. Parse and repository failures are rethrown as
 * TrialException with the cause attached, and Rollback does nothing.
 */
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Entity;
using AlmeVia.TrialSignup.Exceptions;
using System;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Fills sample data(ship notes, groups, etc.) for the new customer.
    /// </summary>
    public class FillSampleDataAction : ISignupAction
    {
        private readonly ISampleDataRepository _sampleDataRepository;

        public FillSampleDataAction(ISampleDataRepository sampleDataRepository)
        {
            _sampleDataRepository = sampleDataRepository;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            if (!actionContext.ContainsKey("UserId"))
            {
                throw new TrialException("Create user first");
            }
            if (!actionContext.ContainsKey("ProjId"))
            {
                throw new TrialException("Create project first");
            }
            try
            {
                // Ids are parsed from context strings, and a non-numeric value throws a
                // FormatException that is caught below.
                var userId = int.Parse(actionContext["UserId"]);
                var projId = int.Parse(actionContext["ProjId"]);
                _sampleDataRepository.CreateSampleData(userId, projId);
            }
            catch (Exception e)
            {                
                throw new TrialException("Cannot create sample data.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
        }
    }
}
