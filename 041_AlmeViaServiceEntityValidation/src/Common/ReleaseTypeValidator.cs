using System.Linq;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Common
{
    /// <summary>
    /// Accepts release, iteration or build, in any letter case.
    /// </summary>
    public class ReleaseTypeValidator : IReleaseTypeValidator
    {        
        private readonly string[] _allowedReleaseTypes =
        {
           "release",
           "iteration",
           "build"
        };
        
        public bool ValidReleaseType(string releaseType)
        {
            // A null release type throws here instead of returning false.
            return _allowedReleaseTypes.Contains(releaseType.ToLower());
        }
    }
}
