/*
 * Returns a converted ProcessingInfo for a connect and outputs a list of field conversion protocol
 * items.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;
using evsaRio.Models;

namespace evsaRio.Contracts
{
    public interface IChangedFieldsProcessor
    {
        ProcessingInfo GetConvertedProcessingInfo(Connect connect, ProcessingInfo processingInfo, out List<FieldConvertionProtocolItem> convertionProtocol);
    }
}
