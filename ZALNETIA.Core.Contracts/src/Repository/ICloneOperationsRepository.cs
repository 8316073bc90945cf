/*
 * Copies child records from a source id to a destination id; traceability links and notes also
 * take an entity code, while the test-related copies take only the two ids.
 */
namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ICloneOperationsRepository : IDataRepository
    {
        void CloneTraceabilityLinks(string entityCode, int srcId, int destId);

        void CloneNotes(string entityCode, int srcId, int destId);

        void CloneTestAutomations(int srcId, int destId);

        void CloneTestSteps(int srcId, int destId);

        void CloneTokenFile(int srcId, int destId);

        void CloneTestSetItems(int srcId, int destId);
    }
}
