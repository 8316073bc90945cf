using System.Reflection;
using System.Runtime.InteropServices;

namespace SoltaVo.Implementaion
{
    /// <summary>
    /// Importer callback sink that ignores events and leaves type library references to default
    /// resolution.
    /// </summary>
    public class ConversionEventHandler : ITypeLibImporterNotifySink
    {

        public void ReportEvent(ImporterEventKind eventKind, int eventCode, string eventMsg)
        {
        }

        public Assembly ResolveRef(object typeLib)
        {
            return null; //returning null to have references resolved using default type resolution
        }
    }
}
