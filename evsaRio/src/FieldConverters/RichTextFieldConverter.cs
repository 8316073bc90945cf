/*
 * Adds a markup step on top of the plain string conversion. Each direction first runs the base
 * string converter, then passes string results to HtmlJiraCovnerter with an empty second argument:
 * ToHtml toward QAC and ToJira toward Jira.
 */
using HtmlJiraConvert;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Connector;

namespace evsaRio.FieldConverters
{
    public class RichTextFieldConverter : StringFieldConverter, evsaRio.Contracts.FieldConverters.IRichTextFieldConverter
    {
        public RichTextFieldConverter(ILogManager logManager) : base(logManager)
        {
        }

        public override object ConvertPlainJiraValueToQac(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            var plain = base.ConvertPlainJiraValueToQac(source, connect, mappingItem, isSourceCustomField, isDestinationCustomField);

            var plainStr = plain as string;
            // Non-string results, such as from a null source, are returned unchanged, so the
            // markup call never gets null.
            if (plainStr == null)
                return plain;

            return HtmlJiraCovnerter.ToHtml(plainStr, "");
        }

        public override object ConvertPlainQacValueToJira(object source, Connect connect, MappingItem mappingItem, bool isSourceCustomField, bool isDestinationCustomField)
        {
            // The base step has already HTML-decoded entities before ToJira runs.
            var plain = base.ConvertPlainQacValueToJira(source, connect, mappingItem, isSourceCustomField, isDestinationCustomField);

            var plainStr = plain as string;
            if (plainStr == null)
                return plain;

            return HtmlJiraCovnerter.ToJira(plainStr, "");
        }
    }
}
