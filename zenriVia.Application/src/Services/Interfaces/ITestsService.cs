using zenriVia.Application.DataObjects;

namespace zenriVia.Application.Services.Interfaces
{
    /// <summary>
    /// Test service built on the generic contract for Test.
    /// </summary>
    public interface ITestsService : IGenericService<Test>
    {
    }
}
