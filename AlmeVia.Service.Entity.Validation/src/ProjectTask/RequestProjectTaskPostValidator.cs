using AlmeVia.Service.Entity.ProjectTask;

namespace AlmeVia.Service.Entity.Validation.ProjectTask
{
    /// <summary>
    /// Validation rule for RequestProjectTask Post
    /// </summary>
    public class RequestProjectTaskPostValidator : ProjectTaskWriteValidator<RequestProjectTaskPost>
    {
        /// <summary>
        /// All rules come from the shared task write rules; nothing is added for create.
        /// </summary>
        public RequestProjectTaskPostValidator()
        {

        }
    }
}
