using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// Test configuration service built on the generic contract for TestConfiguration.
    /// </summary>
    public interface ITestConfigurationService : IGenericService<TestConfiguration>
    {
    }
}
