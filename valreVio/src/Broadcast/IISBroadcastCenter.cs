/*
 * Holds IIS websocket handlers in one WebSocketCollection per project id and broadcasts change
 * responses to the collection of the affected project. A socket takes part only once its ProjectId
 * is non-zero; until then AddSocket just tells the client it is waiting for a subscription.
 * RemoveSocket looks the socket up by its current ProjectId and falls back to scanning all
 * collections.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Web.WebSockets;
using Newtonsoft.Json;
using NLog;
using zenteRix.Models;

namespace valreVio.Broadcast
{
    public static class IISBroadcastCenter
    {
        private static readonly Logger _logger;
        private static readonly ConcurrentDictionary<int, WebSocketCollection> clients;

        static IISBroadcastCenter()
        {
            clients = new ConcurrentDictionary<int, WebSocketCollection>();
            _logger = LogManager.GetLogger("IISBroadcast");
        }

        public static void AddSocket(IISWebSocket socket)
        {

            // Zero means no project has been chosen yet, either from the route or from a
            // subscription message, so the socket is left out of every collection.
            if (socket.ProjectId != 0)
            {
                AddToClients(socket);
                socket.Send("Socket added for broadcasting.");
            }
            else
            {
                socket.Send("Waiting for the subscription.");
            }
        }

        private static void AddToClients(IISWebSocket socket)
        {
            if (!clients.ContainsKey(socket.ProjectId))
            {
                _logger.Debug("Creating entry for projId {0}", socket.ProjectId);
                clients.TryAdd(socket.ProjectId, new WebSocketCollection());
            }
            var socketCollection = clients[socket.ProjectId];

            // Skipping a socket that is already present means repeated AddSocket calls for the
            // same handler do not add it twice.
            if (socketCollection.Contains(socket))
            {
                return;
            }

            socketCollection.Add(socket);
        }


        public static void RemoveSocket(IISWebSocket socket)
        {
            _logger.Debug("Removing socket.");
            var projId = socket.ProjectId;
            // The lookup uses the ProjectId the socket has now; no collection exists under 0,
            // since only non-zero ids are ever added, so an unsubscribed socket always takes the
            // scan below.
            if (clients.ContainsKey(projId))
            {
                _logger.Debug("collection found, removed.");
                clients[projId].Remove(socket);
            }
            else
            {
                _logger.Warn("Could not find collection for projectId {0}, searching all connections", projId);
                foreach (var col in clients.Values)
                {
                    if (col.Contains(socket))
                    {
                        _logger.Warn("Socket found in another collection, removing.");
                        col.Remove(socket);
                        return;
                    }
                }

                _logger.Warn("Socket was not found in all collections.");
            }
        }

        public static void BroadcastChange(ItemChangedResponse response)
        {

            _logger.Debug("Broadcasting.");
            if (clients.ContainsKey(response.ProjectId))
            {
                _logger.Debug("ProjectId {0} found", response.ProjectId);
                var serializedResponse = JsonConvert.SerializeObject(response);
                // The JSON is built once, and WebSocketCollection.Broadcast sends the same string
                // to every handler in the collection.
                clients[response.ProjectId].Broadcast(serializedResponse);
            }
        }

        public static Dictionary<int, int> SocketsReport()
        {
            // Gives the count per project; collections emptied by removal stay listed with 0.
            return clients.Keys.ToDictionary(key => key, key => clients[key].Count);
        }
    }
}
