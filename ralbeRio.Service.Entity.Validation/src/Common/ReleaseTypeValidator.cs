/*
 * Accepts a release type only if it is release, iteration or build, ignoring case.
 */
namespace ralbeRio.Service.Entity.Validation.Common
{
   using System.Linq;
   using Interfaces;

   public class ReleaseTypeValidator : IReleaseTypeValidator
   {
      private readonly string[] _allowedReleaseTypes =
         {
            @"release", @"iteration", @"build"
         };

      /// <summary>
      /// Null gives false; "Build" passes, " build" does not.
      /// </summary>
      public bool ValidReleaseType(string releaseType)
      {
         return releaseType != null && _allowedReleaseTypes.Contains(releaseType.ToLower());
      }
   }
}
