using System;
using System.Threading.Tasks;
using zenteRix.Models;

namespace zenteRix.Client.Contracts
{
    /// <summary>
    /// Websocket client of the notification hub: one listener per project.
    /// </summary>
    public interface INotificationClient
    {
        Task ConnectAndListen(string serverUrl, int projectId, Action<ItemChangedResponse> responseHandler);

        void StopListening(int projectId);

        int[] ListeningProjects();
    }
}
