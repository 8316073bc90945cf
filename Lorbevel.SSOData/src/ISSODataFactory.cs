/*
 * COM-visible contract for obtaining an SSO data provider per application code.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.SSOData
{
    [ComVisible(true)]
    [Guid("5544B2BC-09FE-4E26-9C77-701BA172A657")]
    public interface ISSODataFactory
    {
        ISSODataProvider CreateProvider(string appCode);
    }
}
