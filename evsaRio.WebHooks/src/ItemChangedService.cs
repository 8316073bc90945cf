/*
 * Receives item-changed webhooks. It implements IService directly, so no user-id check runs. It
 * traces the payload, then passes the request to IWebHookHandler on the request thread.
 */
using System.Text;
using ZALNETIA.Common.Contracts;
using evsaRio.Contracts;
using evsaRio.WebHooks.DTO;
using ServiceStack.ServiceHost;

namespace evsaRio.WebHooks
{
    public class ItemChangedService : IService
    {
        private readonly IWebHookHandler _webHookHandler;
        private readonly ILogger _logger;

        public ItemChangedService(IWebHookHandler webHookHandler, ILogManager logManager)
        {
            _webHookHandler = webHookHandler;
            _logger = logManager.GetLogger("Item Changed WebHook");
        }

        public void Post(ItemChangedRequest request)
        {
            // Builds one multi-line trace entry: a header, one line per scalar field, then, if
            // ChangedFields is present, a block with one Key:Value line per entry.
            var builder = new StringBuilder("request:");

            builder.AppendFormat("\nConnectId:{0}", request.ConnectId);
            builder.AppendFormat("\nJiraKey:{0}", request.JiraKey);
            builder.AppendFormat("\nIssueType:{0}", request.IssueType);
            builder.AppendFormat("\nEventType:{0}", request.EventType);
            if (request.ChangedFields != null)
            {
                builder.AppendLine("\nChangedFields:");

                foreach (var f in request.ChangedFields)
                {
                    builder.AppendFormat("{0}:{1}\n", f.Key, f.Value);
                }
            }

            _logger.Trace(builder.ToString());

            // Called after logging, so the payload is traced even if the handler throws.
            _webHookHandler.ProcessWebHook(request);
        }
    }
}
