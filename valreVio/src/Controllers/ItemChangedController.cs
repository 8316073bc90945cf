/*
 * Accepts a batch of item-change notifications over HTTP POST and broadcasts each one, as a
 * response object, to the sockets subscribed to its project.
 */
using System;
using System.Web.Http;
using NLog;
using zenteRix.Models;
using valreVio.Broadcast;

namespace valreVio.Controllers
{
    public class ItemChangedController : ApiController
    {
        private static Logger _logger;

        public ItemChangedController()
        {
            // The logger is static and is assigned only by the first controller instance, since
            // Web API creates a new controller for each request.
            if (_logger == null)
            {
                _logger = LogManager.GetLogger("ItemChangedController");   
            }
        }

        [HttpPost]
        [Route("itemChanged")]
        public IHttpActionResult ItemChangedPost(ItemChangedRequest[] request)
        {
            foreach (var itemChangedRequest in request)
            {
                _logger.Debug("Id in request: {0}", itemChangedRequest.Id);
                // A blank EventType defaults to "Update", and a blank SenderToken or ActionId is
                // replaced by a fresh GUID, so every broadcast carries non-empty values for these;
                // ProjId is copied into ProjectId, which selects the receiving sockets.
                BroadcastCenter.BroadcastChange(new ItemChangedResponse
                {
                    EntityCode = itemChangedRequest.EntityCode,
                    Id = itemChangedRequest.Id,
                    ProjectId = itemChangedRequest.ProjId,
                    EventType = String.IsNullOrWhiteSpace(itemChangedRequest.EventType)? "Update": itemChangedRequest.EventType,
                    SenderToken = String.IsNullOrWhiteSpace(itemChangedRequest.SenderToken)?Guid.NewGuid().ToString():itemChangedRequest.SenderToken,
                    ActionId = String.IsNullOrWhiteSpace(itemChangedRequest.ActionId)?Guid.NewGuid().ToString():itemChangedRequest.ActionId,
                    IsSequential = itemChangedRequest.IsSequential,
                    NoCache = itemChangedRequest.NoCache
                });
            }
           
            // Ok is returned only after every item has been broadcast; an exception from a
            // broadcast aborts the rest of the batch.
            return this.Ok();
        }
    }
}
