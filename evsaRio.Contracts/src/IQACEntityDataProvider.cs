/*
 * Applies a ProcessingInfo's changes for a connect and outputs the integration link id, without a
 * cancellation token.
 */
using System;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models;

namespace evsaRio.Contracts
{
    public interface IQACEntityDataProvider
    {
        void ApplyChanges(Connect connect, ProcessingInfo processingInfo, out Guid integrationLinkId);
    }
}
