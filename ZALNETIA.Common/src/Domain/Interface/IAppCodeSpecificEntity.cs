/*
 * Marks entities scoped to an application by a string AppCode.
 */
namespace ZALNETIA.Common.Domain.Interface
{
    public interface IAppCodeSpecificEntity
    {
        string AppCode { get; set; }
    }
}
