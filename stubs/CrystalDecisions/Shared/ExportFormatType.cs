// Stands in for CrystalDecisions.Shared.ExportFormatType (the members callers use).
namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat = 5
    }
}
