/*
 * Marks objects whose status is held as a string code.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IHasStatusCode
    {
        string StatusCode { get; set; }
    }
}
