/*
 * Supplies the `Info` block of a Swagger document.
 */
using Swagger2.Common.DTO;

namespace Swagger2.Export.Contracts
{
    public interface IInfoProvider
    {
        Info GetInfo();
    }
}
