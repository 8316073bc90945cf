/*
 * Answers the allowed-project check; ProjectInAllowedProjects returns true for every project ID.
 */
namespace ralbeRio.Service.Entity.Validation.Common
{
   using ralbeRio.Service.Entity.Validation.Common.Interfaces;

   public class ProjectValidator : IProjectValidator
   {
      public bool ProjectInAllowedProjects(int projectId)
      {
         return true;
      }
   }
}
