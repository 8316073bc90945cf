/*
 * Starts the REST host, InternalAPI and the valreVio hub as child programs, logs a trial account
 * in and selects its department, then talks to the hub's websocket through three small blocking
 * helpers. Connect, Send and Receive each wait on the async ClientWebSocket call, and Receive
 * turns a timeout into null so that silence can be asserted. The test first sends a subscription
 * that is not JSON and expects the error reply. It then subscribes one socket to the account's
 * project and another to a different project id, adds a defect through InternalAPI, and expects
 * the Add event on the first socket only.
 */
using System;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Backend.Tests;
using Xunit;

namespace Batch.Tests
{
	/// <summary>The valreVio notification hub (valreVio) on the IIS stand-in, its websocket server on ws://127.0.0.1:8181 per
	/// its Web.config; InternalAPI posts each item change to it (the registry's NotifyChangesURL).</summary>
	[Collection("batch")]
	public class NotificationHubTests
	{
		[Fact]
		public void A_defect_added_through_InternalAPI_reaches_the_socket_subscribed_to_its_project()
		{
			using (var rest = new RunningProgram("AlmeVia.Host.Start/src/bin/Debug/AlmeVia.Host.Start.exe", "", "http://127.0.0.1:8088/", "/resources"))
			using (var api = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app ralbeRio.Host.AspNet/src --port 8797",
				"http://127.0.0.1:8797/", "/api/login/status"))
			using (var hub = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app valreVio/src --port 8795", "http://127.0.0.1:8795/", "/"))
			{
				// TrialAccount.Create is given both the REST host and InternalAPI, so both
				// programs must be running before it is called.
				var account = TrialAccount.Create(rest, api);
				var cookies = new CookieContainer();
				// The login puts its session cookie in this container; every later InternalAPI
				// call passes the same container so it runs in that session.
				Assert.Equal(200, api.Send("POST", "/api/auth/credentials", "{\"UserName\":\"" + account.Email + "\",\"Password\":\"" +
					account.Password + "\"}", null, cookies: cookies).Status);
				var depts = api.Send("GET", "/api/login/depts", null, null, cookies: cookies).Body;
				var deptId = int.Parse(Regex.Match(depts, "\"DeptId\":(\\d+)").Groups[1].Value);
				// The project id stays a string because it is only spliced into URLs and JSON
				// bodies.
				var projectId = Regex.Match(depts, "\"LastProjectId\":(\\d+)").Groups[1].Value;
				// The department must be selected before the project-scoped defect POST further
				// down.
				DeptSession.Select(api, cookies, deptId);

				// The harmless mistake: a subscription that is no JSON; the hub says so and closes.
				using (var wrong = Connect())
				{
					// Every connection is greeted first; reading the greeting keeps each later
					// Receive paired with the reply it expects.
					Assert.Equal("Waiting for the subscription.", Receive(wrong));
					Send(wrong, "project please");
					Assert.Equal("Cannot deserialize subscription message. Closing.", Receive(wrong));
				}
				using (var other = Connect())
				using (var socket = Connect())
				{
					Assert.Equal("Waiting for the subscription.", Receive(socket));
					Send(socket, "{\"ProjectId\":" + projectId + "}");
					Assert.Equal("Socket added for broadcasting.", Receive(socket));
					// The greeting of other here, and its subscription reply two lines down, are
					// read and dropped, so anything it receives later can only be a broadcast.
					Receive(other);
					// Adding 100000 gives a different project id, e.g. 42 becomes 100042.
					Send(other, "{\"ProjectId\":" + (int.Parse(projectId) + 100000) + "}");
					Receive(other);

					var added = api.Send("POST", "/api/ui/projects/" + projectId + "/bugs", "{\"Title\":\"Hub crash\",\"StatusCode\":\"Active\"}",
						null, cookies: cookies);
					// On failure the message carries the reply and the hub's console output.
					Assert.True(added.Status == 200, added + hub.Output);
					var id = Regex.Match(added.Body, "\"Id\":(\\d+)").Groups[1].Value;

					var change = Receive(socket);
					// The id is matched as a quoted string, while ProjectId is matched as a bare
					// number.
					Assert.Contains("\"Id\":\"" + id + "\"", change);
					Assert.Contains("\"ProjectId\":" + projectId, change);
					Assert.Contains("\"EventType\":\"Add\"", change);
					// A socket subscribed to another project hears nothing.
					Assert.Null(Receive(other, 2000));
				}
			}
		}

		private static ClientWebSocket Connect()
		{
			var socket = new ClientWebSocket();
			// A connect that is still pending after 10 seconds is not reported here; it shows up
			// in the next Send or Receive.
			socket.ConnectAsync(new Uri("ws://127.0.0.1:8181"), CancellationToken.None).Wait(10000);
			return socket;
		}

		private static void Send(ClientWebSocket socket, string text)
		{
			socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes(text)), WebSocketMessageType.Text, true, CancellationToken.None).Wait(10000);
		}

		private static string Receive(ClientWebSocket socket, int timeout = 20000)
		{
			// Only one ReceiveAsync is made, so a message longer than 65536 bytes, or split over
			// several frames, comes back in part.
			var buffer = new byte[65536];
			using (var cancel = new CancellationTokenSource(timeout))
			{
				try
				{
					// The token cancels the receive after timeout milliseconds, and Result then
					// throws an AggregateException, which is turned into null; e.g. Receive(other,
					// 2000) returns null after two silent seconds.
					var result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel.Token).Result;
					return Encoding.UTF8.GetString(buffer, 0, result.Count);
				}
				catch (AggregateException) { return null; }
			}
		}
	}
}
