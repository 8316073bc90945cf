/*
 * Keeps one WebSocket listener per project id, and each listener can be cancelled through a
 * CancellationTokenSource stored in a shared concurrent dictionary. ConnectAndListen races the
 * connect against a timeout, then runs a blocking receive loop on a long-running task. The first
 * message received triggers a subscription send, and later messages are deserialized and passed to
 * the caller's handler. Failures that call for a restart sleep and then retry with a fresh socket,
 * while cancellation ends the outer loop. StopListening cancels a project's token, and
 * ListeningProjects reports every id that has been started, since entries are only added or
 * replaced.
 */
using ServiceStack.Text;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.WebSockets;
using System.Runtime.Serialization;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ZALNETIA.Common.Contracts;
using zenteRix.Client.Contracts;
using zenteRix.Models;

namespace zenteRix.Client
{
    public class NotificationClient : INotificationClient
    {
        private ILogger _logger;
        /// <summary>
        /// Ok makes ConnectAndListen return, and ErrorNeedRestart makes it sleep secondsToWait and
        /// reconnect.
        /// </summary>
        enum ListeningResults { Ok = 0, ErrorNeedRestart = 1, ErrorNoRestart = 100 };

        /// <summary>
        /// Maps project id to the token source of its current listener; ConnectAndListen,
        /// StopListening and ListeningProjects all read or write it.
        /// </summary>
        private readonly ConcurrentDictionary<int,CancellationTokenSource> _ctsDictionary = new ConcurrentDictionary<int, CancellationTokenSource>();

        public NotificationClient(ILogManager logManager)
        {
            _logger = logManager.GetLogger("Notification client");
        }

        /// <summary>
        /// Returns only after the listener stops through cancellation or a socket-creation failure;
        /// responseHandler runs on the listener's background thread, not on the caller's.
        /// </summary>
        public async Task ConnectAndListen(string serverUrl, int projectId, Action<ItemChangedResponse> responseHandler)
        {
            
            _logger.Trace("Start listening for projectId {0}",projectId);
            if (_ctsDictionary.ContainsKey(projectId))
            {
                _logger.Debug("{0} project was already listening, cancelling before reconnect.", projectId);
                _ctsDictionary[projectId].Cancel();
            }

            // Serves both as the connect timeout and as the pause before a reconnect.
            int secondsToWait = 3;
            var cts = new CancellationTokenSource();
            _ctsDictionary[projectId] = cts;

            ListeningResults r;

            do
            {
                ClientWebSocket socket;

                try
                {
                    // A new ClientWebSocket is created on every attempt because one instance can
                    // only connect once.
                    socket = new ClientWebSocket();

                }
                catch (Exception e)
                {
                    _logger.Fatal(e, "Could not create socket object, possibly OS does not support Websockets.");
                    return;
                }

                var connectTask = socket.ConnectAsync(new Uri(serverUrl), cts.Token);
                _logger.Debug("ProjectId {0} Connecting to socket.", projectId);

                //Delay if connection doesn't work after pass seconds
                var finishedTask = await Task.WhenAny(
                    connectTask, Task.Delay(TimeSpan.FromSeconds(secondsToWait), cts.Token));

                if (finishedTask == connectTask)
                {
                    _logger.Info("ProjectId {0} Socket state: {1}", projectId, socket.State);
                    bool subscriptionSent = false;

                    // LongRunning gives the blocking receive loop its own thread, and awaiting the
                    // task yields the ListeningResults that decides whether to reconnect.
                    r = await Task.Factory.StartNew(() =>
                    {
                        // Messages longer than 128 bytes arrive over several ReceiveAsync calls
                        // and are collected in data until EndOfMessage; for example, a 300-byte
                        // message is read as 128, 128 and 44 bytes.
                        var buffer = new byte[128];
                        var segment = new ArraySegment<byte>(buffer);
                        ListeningResults ret;

                        while (true)
                        {

                            // Kept apart from cts so that closing the socket can still be awaited
                            // after cts has been cancelled.
                            var closingCts = new CancellationTokenSource();

                            try
                            {

                                if (cts.Token.IsCancellationRequested)
                                {
                                    
                                    ret = CancelListening(projectId, socket, closingCts);
                                    break;
                                }

                                _logger.Trace("ProjectId {0} Waiting for message.", projectId);

                                var data = new List<byte>();
                                WebSocketReceiveResult result;

                                do
                                {
                                    if (cts.Token.IsCancellationRequested)
                                    {
                                        
                                        return CancelListening(projectId, socket, closingCts);
                                    }

                                    if (socket.State != WebSocketState.Open)
                                    {
                                        throw new Exception(string.Format(
                                        "Cannot connect to '{0}'. Socket connection State is '{1}'", serverUrl,
                                        socket.State));
                                    }

                                    // Blocking on .Result wraps failures, cancellation included,
                                    // in AggregateException, which is why the AggregateException
                                    // handler checks for cancellation.
                                    result = socket.ReceiveAsync(segment, cts.Token).Result;
                                    // The segment's offset is 0, so this copies the first
                                    // result.Count bytes of the buffer.
                                    data.AddRange(segment.Skip(segment.Offset).Take(result.Count));

                                } while (!result.EndOfMessage);

                               
                                _logger.Trace("ProjectId {0} Message received", projectId);
                                var text = Encoding.UTF8.GetString(data.ToArray());
                                _logger.Debug("ProjectId {0} Message: {1}", projectId, text);

                                // Whatever the server sends first, its text is only logged; the
                                // flag makes sure the subscription is sent once per connection.
                                if (!subscriptionSent)
                                {
                                    _logger.Trace("ProjectId {0} Subscription was not sent", projectId);
                                    subscriptionSent = true;
                                    var dto = new SubscriptionRequest {ProjectId = projectId};
                                    // Lowercasing applies to the whole JSON, so both property
                                    // names and string values go out in lowercase; a ProjectId of
                                    // 5 is sent as {"projectid":5}.
                                    var subscriptionString = JsonSerializer.SerializeToString(dto).ToLower();
                                    _logger.Debug("ProjectId {0} Subscription message: {1}", projectId, subscriptionString);
                                    var subMessageToSend = Encoding.UTF8.GetBytes(subscriptionString);
                                    var segmentSub = new ArraySegment<byte>(subMessageToSend);

                                    _logger.Trace("ProjectId {0} Sending subscription", projectId);
                                    socket.SendAsync(segmentSub, WebSocketMessageType.Text, true, cts.Token)
                                        .Wait(cts.Token);
                                    _logger.Trace("ProjectId {0} Subscription sent", projectId);

                                }
                                else
                                {
                                    // The acknowledgement text is skipped. Any other message is
                                    // deserialized and handed to the handler synchronously, so an
                                    // exception thrown by the handler reaches the general catch
                                    // and forces a reconnect.
                                    if (text != "Socket added for broadcasting.")
                                    {
                                        var model = JsonSerializer.DeserializeFromString<ItemChangedResponse>(text);
                                        responseHandler(model);
                                    }
                                }
                            }

                            catch (OperationCanceledException)
                            {
                                // Close is attempted only in the Open or CloseReceived states, and
                                // the result is Ok, so no reconnect follows.
                                _logger.Info("ProjectId {0} OperationCancelledException", projectId);

                                if (socket.State == WebSocketState.Open ||
                                    socket.State == WebSocketState.CloseReceived)
                                {
                                    socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty, closingCts.Token)
                                        .Wait(closingCts.Token);
                                }
                                _logger.Trace("ProjectId {0} socket closed.", projectId);
                                ret = ListeningResults.Ok;
                                break;
                            }
                            catch (AggregateException e)
                            {
                                // A cancellation wrapped by a blocking .Result or .Wait is handled
                                // the same way as a direct one; any other inner exception falls
                                // through to restart.
                                if (e.InnerException != null)
                                {
                                    if (e.InnerException.GetType() == typeof(OperationCanceledException) ||
                                        e.InnerException.GetType() == typeof(TaskCanceledException))
                                    {
                                        _logger.Info("ProjectId {0} cancelledException.", projectId);

                                        if (socket.State == WebSocketState.Open ||
                                            socket.State == WebSocketState.CloseReceived)
                                        {
                                            socket.CloseAsync(WebSocketCloseStatus.NormalClosure, string.Empty,
                                                closingCts.Token).Wait(closingCts.Token);
                                        }
                                        _logger.Trace("ProjectId {0} socket closed.", projectId);

                                        ret = ListeningResults.Ok;
                                        break;
                                    }
                                }

                                _logger.Error(e, "ProjectId {0} Exception in listener:\n{2}\n{1}", projectId, e.Message,
                                    e.GetType());
                                ret = ListeningResults.ErrorNeedRestart;
                                break;

                            }
                            catch (SerializationException se)
                            {
                                // Without a break, the loop logs the bad message and goes on to
                                // read the next one on the same socket.
                                _logger.Error(se, "ProjectId {0} Serialization exception:\n{1}", projectId, se.Message);
                            }
                            catch (WebSocketException e)
                            {
                                _logger.Error(e, "ProjectId {0} WebSocket Exception in listener:\n{1}", projectId,
                                    e.Message);
                                ret = ListeningResults.ErrorNeedRestart;
                                break;
                            }
                            catch (Exception e)
                            {
                                _logger.Error(e, "ProjectId {0} Exception in listener:\n{2}\n{1}", projectId, e.Message,
                                    e.GetType());
                                ret = ListeningResults.ErrorNeedRestart;
                                break;
                            }
                        }

                        return ret;
                    }, cts.Token, TaskCreationOptions.LongRunning, TaskScheduler.Default);
                }
                else
                {
                    // The connect timed out or was cancelled; only cancellation stops retrying.
                    r = cts.IsCancellationRequested ? ListeningResults.Ok : ListeningResults.ErrorNeedRestart;
                }

                if (r == ListeningResults.ErrorNeedRestart)
                {
                    _logger.Info("Try to reconnect after {0} seconds...", secondsToWait);
                    // Blocks the current thread instead of awaiting, so the async method's thread
                    // is held for the whole wait.
                    Thread.Sleep(TimeSpan.FromSeconds(secondsToWait));
                    _logger.Debug("Reconnect.");
                }



            } while (r == ListeningResults.ErrorNeedRestart);

            _logger.Warn("listener stopped.");
        }

        /// <summary>
        /// Closes with the description "Closing" without checking the socket state, then reports Ok
        /// so the outer loop ends.
        /// </summary>
        private ListeningResults CancelListening(int projectId, ClientWebSocket socket,
            CancellationTokenSource closingCts)
        {
            _logger.Debug("ProjectId {0} Cancellation requested.", projectId);
                                    
            socket.CloseAsync(WebSocketCloseStatus.NormalClosure, "Closing", closingCts.Token).Wait(closingCts.Token);
            _logger.Trace("ProjectId {0} socket closed.", projectId);

            return ListeningResults.Ok;
        }

        /// <summary>
        /// Does nothing for an id that was never started; the dictionary entry stays after
        /// cancellation.
        /// </summary>
        public void StopListening(int projectId)
        {
            _logger.Debug("ProjectId {0} Cancelling subscription.", projectId);

            if (_ctsDictionary.ContainsKey(projectId))
            {
                _logger.Trace("ProjectId {0} found, cancelling.", projectId);
                _ctsDictionary[projectId].Cancel();
            }
        }

        /// <summary>
        /// Copies the keys at the time of the call, which includes projects whose listeners were
        /// cancelled.
        /// </summary>
        public int[] ListeningProjects()
        {
            return _ctsDictionary.Keys.ToArray();
        }
    }
}
