/*
 * Carries integration keys as one string rather than as a collection.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IIntegrationKeysDto
    {
        string IntegrationKeys { get; set; }
    }
}
