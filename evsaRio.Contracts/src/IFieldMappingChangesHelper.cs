/*
 * Processes changes to a connect's field mappings in one void call.
 */
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.Contracts
{
    public interface IFieldMappingChangesHelper
    {
        void ProcessFieldMappingChanges(Connect connect);
    }
}
