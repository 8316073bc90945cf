/*
 * Pairs a field name with an integer width, without range checks.
 */
namespace ZALNETIA.Common.Domain
{
    public class TestStepFieldWidth
    {
        public string FieldName { get; set; }
        public int Width { get; set; }
    }
}
