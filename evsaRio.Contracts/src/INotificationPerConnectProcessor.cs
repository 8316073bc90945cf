/*
 * Processes one identifiable entity for a single connect, given an array of its recent history
 * entries and a ProcessingInfo.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models;

namespace evsaRio.Contracts
{
    public interface INotificationPerConnectProcessor
    {
        void ProcessPerConnect(IIdentifiableEntity<int> entity, Connect connect, ItemHistory[] recentHistory, ProcessingInfo processingInfo);
    }
}
