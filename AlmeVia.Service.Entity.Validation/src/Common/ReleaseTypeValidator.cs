/*
 * Accepts a release type when it lowercases to release, iteration or build, so "Build" passes and
 * "sprint" fails.
 */
using System.Linq;
using AlmeVia.Service.Entity.Validation.Common.Interfaces;

namespace AlmeVia.Service.Entity.Validation.Common
{
    public class ReleaseTypeValidator : IReleaseTypeValidator
    {        
        /// <summary>
        /// Keep entries lowercase to match the lowercased input.
        /// </summary>
        private readonly string[] _allowedReleaseTypes =
        {
           "release",
           "iteration",
           "build"
        };
        
        public bool ValidReleaseType(string releaseType)
        {
            // A null release type is not valid.
            return releaseType != null && _allowedReleaseTypes.Contains(releaseType.ToLower());
        }
    }
}
