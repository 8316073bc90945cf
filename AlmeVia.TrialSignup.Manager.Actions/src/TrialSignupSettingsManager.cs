using AlmeVia.TrialSignup.Contracts;
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Manager
{
    /// <summary>
    /// Supplies the signup settings; SignupSettings has no members yet, so each call gives a new
    /// empty instance.
    /// </summary>
    public class TrialSignupSettingsManager : ITrialSignupSettingsManager
    {
        public SignupSettings GetSettings()
        {
            return new SignupSettings();
        }
    }
}
