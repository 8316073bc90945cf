using Swagger2.Export.AssemblyInfoProvider;

namespace ralbeRio.Host
{
    /// <summary>
    /// Info part of the Swagger 2 document of the internal API: title, description and version of
    /// this host assembly (set in its project file).
    /// </summary>
    public class AssemblyInfoProvider : AssemblyInfoProviderBase
    {
    }
}
