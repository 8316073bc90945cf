/*
 * A signup step that adds the applicant's postal address from the account info as a related
 * address record of the user. It finds that user through the UserId stored in the signup context.
 * It writes nothing back to the context.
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
    /// Stores the applicant's address as the first address of the new user.
    /// </summary>
    public class CreateTrialAddressAction : ISignupAction
    {
        private readonly IPersonManager _personManager;

        public CreateTrialAddressAction(IPersonManager personManager)
        {
            _personManager = personManager;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            // The user id is the only context value this step needs. Without it, the step stops
            // before touching any data.
            if (!actionContext.ContainsKey(SignupContextKeys.UserId))
            {
                throw new TrialException("Add user first.");
            }
            try
            {
                var accInfo = trialInfo.AccInfo;
                // int.Parse throws on a malformed id, and the catch below turns that into a
                // TrialException like any other failure.
                var userId = int.Parse(actionContext[SignupContextKeys.UserId]);
                // Seq 1 makes this the user's first address. The address type code is left empty,
                // Zip is stored as PostalCode, and the new user is recorded as the one who made
                // the change.
                _personManager.AddRelatedEntityById(userId, new PersonAddress
                {
                    UserId = userId,
                    Seq = 1,
                    AddressTypeCode = string.Empty,
                    Address1 = accInfo.Address1,
                    Address2 = accInfo.Address2,
                    City = accInfo.City,
                    State = accInfo.State,
                    PostalCode = accInfo.Zip,
                    Country = accInfo.Country,
                    UpdateUserId = userId
                });
            }
            catch (Exception e)
            {
                throw new TrialException("Cannot create address.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            // The address belongs to the user, which the user step deactivates on rollback.
        }
    }
}
