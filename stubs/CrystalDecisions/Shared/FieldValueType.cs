// Stands in for CrystalDecisions.Shared.FieldValueType (same numeric values as the runtime's enum).
namespace CrystalDecisions.Shared
{
    public enum FieldValueType
    {
        NumberField = 6,
        CurrencyField = 7,
        BooleanField = 8,
        DateField = 9,
        TimeField = 10,
        StringField = 11,
        DateTimeField = 15
    }
}
