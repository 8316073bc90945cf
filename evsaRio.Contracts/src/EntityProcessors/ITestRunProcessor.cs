/*
 * Extends the base entity processor with an overload that takes a TestRun object directly.
 */
using ZALNETIA.Common.Domain;

namespace evsaRio.Contracts.EntityProcessors
{
    public interface ITestRunProcessor : IEntityProcessorBase
    {
        void ProcessEntity(TestRun testRun);
    }
}
