using System.Collections.Generic;

namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// The values one signup passes from step to step; a new one is made for every signup.
    /// </summary>
    public class SignupContext : Dictionary<string, string>, ISignupContext
    {
    }
}
