/*
 * Copies every preference of the edition named in the trial info into the preference store for a
 * new trial signup. It depends on earlier signup actions having put numeric "DeptId" and "UserId"
 * strings into the shared context, and it throws before touching any data if either key is
 * missing. Any failure while parsing the ids, looking up the edition or adding a preference is
 * rethrown as a TrialException that carries the cause. Rollback only checks context keys and
 * returns without changing anything.
 */
using System;
using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Entity;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using AlmeVia.TrialSignup.Exceptions;

namespace AlmeVia.TrialSignup.Manager.Actions
{
    /// <summary>
    /// Fills preferences data for the product edition the new customer has been subscribed.
    /// </summary>
    public class FillPreferencesAction : ISignupAction
    {
        private readonly IEditionManager _editionManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public FillPreferencesAction(
            IEditionManager editionManager,
            IPreferenceManager preferenceManager,
            IGlobalSettingsProvider globalSettingsProvider)
        {
            _editionManager = editionManager;
            _preferenceManager = preferenceManager;
            _globalSettingsProvider = globalSettingsProvider;
        }

        public void PerformAction(TrialInfo trialInfo, ISignupContext actionContext)
        {
            // The key checks sit outside the try, so a missing prerequisite keeps its own message
            // instead of being wrapped as "Failed to fill preferences."
            if (!actionContext.ContainsKey("DeptId"))
            {
                throw new TrialException("Add department first");
            }
            if (!actionContext.ContainsKey("UserId"))
            {
                throw new TrialException("Add user first.");
            }

            try
            {
                // Context values are strings, and a non-numeric id throws a FormatException, which
                // the catch below wraps.
                var deptId = int.Parse(actionContext["DeptId"]);
                var userId = int.Parse(actionContext["UserId"]);
                // If the edition lookup fails or returns nothing, the resulting exception is
                // wrapped by the same catch.
                var edition = _editionManager.GetEditionByName(trialInfo.Edition);
                var prefs = edition.Preferences;
                foreach (var pref in prefs)
                {
                    // Each entry carries the department id, with UserId and ProjectId set to 0,
                    // and the signup user is recorded only as UpdateUserId.
                    _preferenceManager.Add(new Preference
                    {
                        AppCode = _globalSettingsProvider.AppCode,
                        UserId = 0,
                        UpdateUserId = userId,
                        DeptId = deptId,
                        ProjectId = 0,
                        Code = pref.Key,
                        Value = pref.Value
                    });
                }
            }
            catch (Exception e)
            {
                throw new TrialException("Failed to fill preferences.", e);
            }
        }

        public void Rollback(ISignupContext actionContext)
        {
            if (!actionContext.ContainsKey("DeptId"))
            {
                return;
            }
            if (!actionContext.ContainsKey("UserId"))
            {
                return;
            }
            if (!actionContext.ContainsKey("ProjId"))
            {
                return;
            }
        }
    }
}
