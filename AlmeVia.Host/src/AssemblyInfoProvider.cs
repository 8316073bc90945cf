/*
 * Registered in AppHost as the Swagger2 IInfoProvider; all behavior is inherited.
 */
using Swagger2.Export.AssemblyInfoProvider;

namespace AlmeVia.Host
{
    public class AssemblyInfoProvider : AssemblyInfoProviderBase
    {
        public AssemblyInfoProvider()
        {
        }
    }
}
