using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using Backend.Tests;
using Lorbevel.Core;
using Xunit;

namespace Lorbevel.Tests
{
	/// <summary>Notification: the library's notifier (JalvaToKit, app code agSP) posts to the registry's NotifyChangesURL,
	/// the valreVio hub (valreVio) on the IIS stand-in, port 8795, whose websocket server (ws://127.0.0.1:8181) hands it on.</summary>
	public class NotificationTests
	{
		[Fact]
		public void ANotificationReachesTheSocketSubscribedToItsProject()
		{
			using (var hub = new RunningProgram("stubs/AspNetHost/bin/Debug/AspNetHost.exe", "--app valreVio/src --port 8795", "http://127.0.0.1:8795/", "/"))
			using (var kit = new JalvaToKit())
			using (var socket = new ClientWebSocket())
			{
				var projectId = 900000 + new Random().Next(99999);
				socket.ConnectAsync(new Uri("ws://127.0.0.1:8181"), CancellationToken.None).Wait(10000);
				Assert.Equal("Waiting for the subscription.", Receive(socket));
				socket.SendAsync(new ArraySegment<byte>(Encoding.UTF8.GetBytes("{\"ProjectId\":" + projectId + "}")), WebSocketMessageType.Text, true,
					CancellationToken.None).Wait(10000);
				Assert.Equal("Socket added for broadcasting.", Receive(socket));

				// The classic UI reads a dashboard (whose provider sets the JSON names to lowercase_underscore) before it notifies.
				kit.DashboardDataFactory.CreateProvider(LorbevelPrograms.AppCode);
				// The harmless mistake: no application code.
				Assert.Throws<ArgumentNullException>(() => kit.NotificationManagerFactory.CreateProvider(null));
				kit.NotificationManagerFactory.CreateProvider(LorbevelPrograms.AppCode).Notify(projectId, "Bugs", 17, "Update", "sender-1", "action-1");

				var change = Receive(socket);
				Assert.True(change != null, hub.Output);
				Assert.Contains("\"Id\":\"17\",\"ProjectId\":" + projectId + ",\"EntityCode\":\"Bugs\",\"EventType\":\"Update\",\"SenderToken\":\"sender-1\"," +
					"\"ActionId\":\"action-1\"", change);
			}
		}

		private static string Receive(ClientWebSocket socket)
		{
			var buffer = new byte[65536];
			using (var cancel = new CancellationTokenSource(20000))
			{
				try
				{
					var result = socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel.Token).Result;
					return Encoding.UTF8.GetString(buffer, 0, result.Count);
				}
				catch (AggregateException) { return null; }
			}
		}
	}
}
