/*
 * Describes one kind of markup: regex pairs for finding it in Jira text, glyphs for its Jira form,
 * HTML tags and a node test for reading HTML, and Instance as a factory.
 */
using HtmlAgilityPack;

namespace HtmlJiraConvert.Contracts
{
    interface IBlock
    {
        string StartRegex { get; }
        string StartRegexWithPossibleLookAssertions { get; }
        string EndRegex { get; }
        string EndRegexWithPossibleLookAssertions { get; }
        string StartGlyph {get;} //"*"
        string EndGlyph {get;}   //"*"
        string StartTag { get; } //<strong>
        string TagName { get; } //strong
        string EndTag { get; }   //</strong>
        string BaseUrl {set; get;}
        bool HasContent { get; }
        IBlock Instance{ get; }
        bool BlockMatchNode(HtmlNode node);
    }
}
