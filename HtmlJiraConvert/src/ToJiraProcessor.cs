/*
 * Converts HTML to Jira markup: the br variants are normalised, the input is wrapped in a div and
 * parsed with HtmlAgilityPack, and the wrapper node goes to NodeConverter.
 */
using System;
using HtmlJiraConvert.Blocks;
using HtmlAgilityPack;

namespace HtmlJiraConvert
{
    internal class ToJiraProcessor
    {
        private readonly string _baseUrl;

        public ToJiraProcessor(string baseUrl)
        {
            _baseUrl = baseUrl;
        }

        private string HtmlInitialPreparations(string text)
        {
            text = text.Replace("<br>", "<br />");
            text = text.Replace("<br/>", "<br />");
            // The wrapper gives the document one root, so FirstChild covers all top-level text and
            // elements.
            text = string.Format("<div>{0}</div>", text);
            return text;
        }

        public string ConvertToJira(string html)
        {
            var preparedString = HtmlInitialPreparations(html);
            var doc = new HtmlDocument();

            doc.LoadHtml(preparedString);

            var topNode = doc.DocumentNode.FirstChild;

            var result = NodeConverter.Instance(_baseUrl).ConvertNode(topNode);

            return result;
        }
    }
}
