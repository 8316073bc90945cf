/*
 * Contract for reading the signup settings.
 */
using AlmeVia.TrialSignup.Entity;

namespace AlmeVia.TrialSignup.Contracts
{
    public interface ITrialSignupSettingsManager
    {
        SignupSettings GetSettings();
    }
}
