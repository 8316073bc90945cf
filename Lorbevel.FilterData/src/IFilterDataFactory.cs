/*
 * COM-visible contract for obtaining a filter data provider by application code.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.FilterData
{
    [Guid("1607C35D-7DAF-4376-A0FA-E24B4C3D8672")]
    [ComVisible(true)]
    public interface IFilterDataFactory
    {
        IFilterDataProvider CreateProvider(string appCode);
    }
}
