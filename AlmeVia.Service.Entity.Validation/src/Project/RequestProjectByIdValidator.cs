/*
 * Validates RequestProjectById with whatever rules its project-specific base validator defines and
 * adds none of its own.
 */
using AlmeVia.Service.Entity.Projects;

namespace AlmeVia.Service.Entity.Validation.Project
{
  public class RequestProjectByIdValidator : ProjectSpecificDtoRequestBaseValidator<RequestProjectById>
  {
    public RequestProjectByIdValidator() { }
  }
}
