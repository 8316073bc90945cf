/*
 * Pairs a field name with its default value, both held as strings.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IDefaultValue
    {
        string FieldName { get; set; }
        string DefaultValue { get; set; }
    }
}
