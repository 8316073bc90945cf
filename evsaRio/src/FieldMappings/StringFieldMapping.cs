/*
 * Mapping for plain text fields: it carries only the two field names and the String kind.
 */
using evsaRio.Contracts;
using ZALNETIA.Common.Domain.Connector.Constants;

namespace evsaRio.FieldMappings
{
    public class StringFieldMapping : FieldMappingBase
    {
        public StringFieldMapping(string qacName, string jiraName) : base(ConvertableFieldType.String, qacName, jiraName)
        {
        }
    }
}
