/*
 * Describes the POST /ItemChanged payload and adds an extension method that copies it; the request
 * implements IReturnVoid but not IRequestDto.
 */
using ServiceStack.ServiceHost;
using ServiceStack.Text;

namespace evsaRio.WebHooks.DTO
{
    [Api]
    [Route("/ItemChanged", "POST")]
    public class ItemChangedRequest :  IReturnVoid
    {
        public int EntityId { get; set; }
        public string IssueType { get; set; }
        public string JiraKey { get; set; }
        public string EventType { get; set; }
        public int ProjId { get; set; }
        public string JiraProjectKey { get; set; }
        public string ConnectId { get; set; }
        /// <summary>
        /// A ServiceStack.Text JsonObject, which is a string-keyed dictionary of JSON values.
        /// </summary>
        public JsonObject ChangedFields { get; set; }
    }

    public static class ItemChangedRequestExtensions
    {
        /// <summary>
        /// Builds a new request field by field; ChangedFields is shared by reference, so changes to
        /// that JsonObject show through both the copy and the original.
        /// </summary>
        public static ItemChangedRequest ShallowCopy(this ItemChangedRequest request)
        {
            return new ItemChangedRequest
            {
                EntityId = request.EntityId, IssueType = request.IssueType, JiraKey = request.JiraKey, EventType = request.EventType, ProjId = request.ProjId, JiraProjectKey = request.JiraProjectKey, ConnectId = request.ConnectId, ChangedFields = request.ChangedFields
            };
        }
    }
}
