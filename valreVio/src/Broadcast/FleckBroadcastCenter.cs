/*
 * Keeps the Fleck websocket connections grouped by project id and pushes change notifications to
 * every connection subscribed to the affected project. The static constructor creates the shared
 * map and starts a background task that pings every registered connection every four minutes for
 * the life of the process. The Fleck server callbacks drive AddSocket and RemoveSocket.
 * BroadcastChange serializes one response to JSON once and sends it to that project's sockets, and
 * SocketsReport counts the sockets per project.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Fleck;
using Newtonsoft.Json;
using NLog;
using zenteRix.Models;

namespace valreVio.Broadcast
{
    public static class FleckBroadcastCenter
    {
        private static Logger _logger;
        /// <summary>
        /// The outer key is the project id; the inner dictionary serves as a concurrent set of
        /// connections, and its int values are only ever 0.
        /// </summary>
        private static ConcurrentDictionary<int, ConcurrentDictionary<IWebSocketConnection, int>> _openedSockets;

        static FleckBroadcastCenter()
        {
            _openedSockets = new ConcurrentDictionary<int, ConcurrentDictionary<IWebSocketConnection, int>>();
            _logger = LogManager.GetLogger("FleckBroadcast");

            var tf = new TaskFactory();

            // The loop never ends, so this task holds a thread for the whole process, sending an
            // empty ping frame to each connection of every project after each sleep.
            var pinger = tf.StartNew(() =>
                                     {
                                         _logger.Trace("Sending pings initiated");
                                         while (true)
                                         {
                                             Thread.Sleep(TimeSpan.FromMinutes(4));
                                             _logger.Trace("Sending pings");
                                             foreach (var opened in _openedSockets)
                                             {
                                                 foreach (var socket in opened.Value)
                                                 {
                                                     socket.Key.SendPing(new byte[]{});
                                                 }
                                             }
                                         }
                                     });

        }

        public static void AddSocket(int projectId, IWebSocketConnection socket)
        {
            _logger.Debug("Adding socket with projectId {0}", projectId);
            // The check and the add are separate steps; TryAdd returns false if another thread
            // created the entry first, and the indexer below then reads whichever dictionary got
            // stored.
            if (!_openedSockets.ContainsKey(projectId))
            {
                _logger.Debug("Creating entry for projId {0}", projectId);
                _openedSockets.TryAdd(projectId, new ConcurrentDictionary<IWebSocketConnection, int>());
            }

            var subDict = _openedSockets[projectId];

            _logger.Debug("Checking if socket is already added.");
            // Duplicates are judged by ConnectionInfo.Id, not by object reference, so a second
            // connection object with the same id is not added to this project.
            if (subDict.Any(pair => pair.Key.ConnectionInfo.Id == socket.ConnectionInfo.Id))
            {
                _logger.Debug("Socket already added, ignoring.");
                return;
            }
            _logger.Debug("Adding socket for project {0}", projectId);
            subDict.TryAdd(socket, 0);
        }

        public static void RemoveSocket(IWebSocketConnection socket)
        {
            _logger.Debug("Removing socket with Id {0}", socket.ConnectionInfo.Id);
            // Removal also matches by ConnectionInfo.Id and searches every project, because the
            // caller passes only the socket and not its project.
            if (_openedSockets.SelectMany(os => os.Value).Any(pair => pair.Key.ConnectionInfo.Id == socket.ConnectionInfo.Id))
            {
                _logger.Debug("Socket found.");
                foreach (var subDict in _openedSockets.Values)
                {
                    var socketToRemove = subDict.FirstOrDefault(pair => pair.Key.ConnectionInfo.Id == socket.ConnectionInfo.Id);

                    // FirstOrDefault on KeyValuePairs returns a default pair with a null key when
                    // nothing matches, which is what this test detects; the first match is removed
                    // and the method returns, so at most one project loses the socket.
                    if (socketToRemove.Key != null)
                    {
                        _logger.Debug("Removing.");
                        int count;
                        subDict.TryRemove(socketToRemove.Key, out count);
                        return;
                    }
                }
            }
            _logger.Debug("No socket for removal found.");
            return;
        }

        public static void BroadcastChange(ItemChangedResponse response)
        {

            _logger.Debug("Broadcasting.");
            var projId = response.ProjectId;
            // A project with no entry produces no message; an entry left empty by removals
            // iterates over nothing.
            if (_openedSockets.ContainsKey(projId))
            {
                _logger.Debug("ProjectId {0} found", projId);
                var serializedResponse = JsonConvert.SerializeObject(response);

                foreach (var socket in _openedSockets[projId])
                {
                    socket.Key.Send(serializedResponse);
                } 
            }
        }

        public static Dictionary<int, int> SocketsReport()
        {
            // Projects whose sockets were all removed still appear with a count of 0, because
            // entries are never removed from the outer map.
            return _openedSockets.Keys.ToDictionary(key => key, key => _openedSockets[key].Count);
        }
    }
}
