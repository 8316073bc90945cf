/*
 * Pre-save rule that checks the rich-text Step, ExpectedResult and ActualResult fields of a test
 * run result. Each non-blank field is parsed with HtmlAgilityPack. A script element or a forbidden
 * attribute anywhere aborts the save with an exception naming the field; otherwise the field is
 * replaced by the parser's re-serialised HTML.
 */
namespace ZALNETIA.Core.Manager.BizLogic.Rules.TestRunResult.Pre
{
    using System;
    using HtmlAgilityPack;
    using System.Linq;

    using ZALNETIA.Common.Domain;
    using ZALNETIA.Core.Contracts.Manager.BizLogic.Rules;

    /// <summary>
    /// The Process RTE fields in Test Run Result Rule.
    /// </summary>
    public class ProcessRteFieldsInTestRunResult : IBizPreRule<ZALNETIA.Common.Domain.TestRunResult>
    {
        /// <inheritdoc />
        public ZALNETIA.Common.Domain.TestRunResult Process(ZALNETIA.Common.Domain.TestRunResult newEntity, ZALNETIA.Common.Domain.TestRunResult oldEntity)
        {
            if (newEntity == null)
            {
                return null;
            }

            newEntity.Step = this.ProcessField(newEntity.Step, nameof(newEntity.Step));
            newEntity.ExpectedResult = this.ProcessField(newEntity.ExpectedResult, nameof(newEntity.ExpectedResult));
            newEntity.ActualResult = this.ProcessField(newEntity.ActualResult, nameof(newEntity.ActualResult));

            return newEntity;
        }

        private string ProcessField(string value, string fieldName)
        {
            // Null, empty and whitespace-only values are returned as they are, without parsing.
            if (string.IsNullOrWhiteSpace(value))
            {
                return value;
            }

            var doc = new HtmlDocument();
            doc.LoadHtml(value);

            if (doc.DocumentNode.Descendants("script").ToList().Any())
            {
                throw new Exception($"Forbidden <script> HTML tag was found in field '{fieldName}'. Remove that tag and try again.");
            }

            if (doc.DocumentNode.Descendants().Any(n => n.Attributes.Any(IsForbiddenAttribute)))
            {
                throw new Exception($"Forbidden HTML attribute was found in field '{fieldName}'. Remove that attribute and try again.");
            }

            // The stored value is the parser's output, so its markup may differ from what was
            // sent.
            return doc.DocumentNode.OuterHtml;
        }

        private static bool IsForbiddenAttribute(HtmlAttribute attribute)
        {
            // Any attribute whose name starts with "on", in any letter case, is forbidden.
            if (attribute.Name.StartsWith("on", StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            var decoded = HtmlEntity.DeEntitize(attribute.Value ?? string.Empty);
            // Entities are decoded and every character at or below space is dropped before the
            // prefix check. So "java script:x" with a space or tab inside compacts to
            // "javascript:x" and is rejected.
            var compact = new string(decoded.Where(c => c > ' ').ToArray());
            return compact.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase)
                || compact.StartsWith("vbscript:", StringComparison.OrdinalIgnoreCase);
        }
    }
}
