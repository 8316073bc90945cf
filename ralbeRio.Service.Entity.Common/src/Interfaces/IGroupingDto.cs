/*
 * Carries up to three grouping levels, numbered one to three, each a field name paired with a
 * value held as text.
 */
namespace ralbeRio.Service.Entity.Common.Interfaces
{
    public interface IGroupingDto
    {
        string GroupingField1 { get; set; }
        string GroupingValue1 { get; set; }

        string GroupingField2 { get; set; }
        string GroupingValue2 { get; set; }

        string GroupingField3 { get; set; }
        string GroupingValue3 { get; set; }
    }
}
