using AlmeVia.Service.Entity.ProjectTask;

namespace AlmeVia.Service.Entity.Validation.ProjectTask
{
    /// <summary>
    /// Validation rule for RequestProjectTask PUT
    /// </summary>
    public class RequestProjectTaskPutValidator : ProjectTaskWriteValidator<RequestProjectTaskPut>
    {
        /// <summary>
        /// All rules come from the shared task write rules; nothing is added for replace.
        /// </summary>
        public RequestProjectTaskPutValidator()
        {

        }
    }
}
