using System.Collections.Generic;

namespace AlmeVia.TrialSignup.Entity
{
    /// <summary>
    /// Values passed between signup actions, as text under the keys of
    /// Contracts.Constants.SignupContextKeys (ids are stored as their decimal text).
    /// </summary>
    public interface ISignupContext : IDictionary<string, string>
    {
    }
}
