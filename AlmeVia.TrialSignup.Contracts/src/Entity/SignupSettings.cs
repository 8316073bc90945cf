namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// Settings of the signup, as returned by ITrialSignupSettingsManager.GetSettings. No caller
    /// reads a member of it yet.
    /// </summary>
    public class SignupSettings
    {
    }
}
