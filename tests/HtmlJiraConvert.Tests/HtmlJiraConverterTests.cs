using System;
using HtmlJiraConvert;
using Xunit;

namespace HtmlJiraConvert.Tests
{
    public class HtmlJiraConverterTests
    {
        // The connector's rich-text field converter calls both directions with an empty base URL.
        [Fact]
        public void ToJiraConvertsARichTextDescriptionAsTheConnectorCallsIt()
        {
            var html = "<p>Steps for <b>login</b>:</p>"
                       + "<ol><li>Open <a href=\"http://example.com/app\">the app</a></li><li><i>Sign in</i> as admin</li></ol>"
                       + "<p>Result: error</p>";

            Assert.Equal(
                "Steps for *login*:\r\n"
                + "# Open [the app|http://example.com/app]\r\n"
                + "# _Sign in_ as admin\r\n"
                + "Result: error\r\n",
                HtmlJiraCovnerter.ToJira(html, ""));
        }

        [Fact]
        public void HtmlListsBecomeGlyphRunsPerNestingLevel()
        {
            // A nested list repeats the parent glyphs; an item may start with formatted text.
            Assert.Equal("# a\r\n#* x\r\n#* *y*\r\n# b\r\n",
                HtmlJiraCovnerter.ToJira("<ol><li>a<ul><li>x</li><li><b>y</b></li></ul></li><li>b</li></ol>"));

            // An item that only wraps a deeper list gets no glyph of its own.
            Assert.Equal("## a\r\n", HtmlJiraCovnerter.ToJira("<ol><li><ol><li>a</li></ol></li></ol>"));

            // Text before a list is closed with a line break; the last item of a list in a table
            // cell gets none, so the cell stays on its row.
            Assert.Equal("text\r\n* a\r\nafter", HtmlJiraCovnerter.ToJira("text<ul><li>a</li></ul>after"));
            Assert.Equal("|* x\r\n* y|\r\n", HtmlJiraCovnerter.ToJira("<table><tr><td><ul><li>x</li><li>y</li></ul></td></tr></table>"));
        }

        [Fact]
        public void JiraListLinesBecomeNestedHtmlLists()
        {
            Assert.Equal("<ol><li>one<ul><li>sub</li></ul></li><li>two</li></ol>",
                HtmlJiraCovnerter.ToHtml("# one\n#* sub\n# two"));

            // A change of glyph at the same level closes one list and opens the other.
            Assert.Equal("<ul><li>a</li></ul><ol><li>b</li></ol>", HtmlJiraCovnerter.ToHtml("* a\n# b"));

            // Skipped levels get empty placeholder items.
            Assert.Equal("<ol><li><ol><li>a</li></ol></li></ol>", HtmlJiraCovnerter.ToHtml("## a"));

            // Text before a list is separated by a break.
            Assert.Equal("text<br /><ol><li>a</li></ol>", HtmlJiraCovnerter.ToHtml("text\n# a"));
        }

        [Fact]
        public void LinksNeedAWebAddress()
        {
            Assert.Equal("<a href=\"http://example.com\">Example</a>", HtmlJiraCovnerter.ToHtml("[Example|http://example.com]"));
            Assert.Equal("<a href=\"http://example.com\">http://example.com</a>", HtmlJiraCovnerter.ToHtml("[http://example.com]"));
            Assert.Equal("<a href=\"http://x.com/?a=1&amp;b=2\">q</a>", HtmlJiraCovnerter.ToHtml("[q|http://x.com/?a=1&b=2]"));

            // Without a web address the brackets stay literal text.
            Assert.Equal("[alias|notaurl]", HtmlJiraCovnerter.ToHtml("[alias|notaurl]"));

            Assert.Equal("[Example|http://example.com]", HtmlJiraCovnerter.ToJira("<a href=\"http://example.com\">Example</a>"));
            Assert.Equal("[|http://e.com]", HtmlJiraCovnerter.ToJira("<a href=\"http://e.com\"></a>"));
        }

        [Fact]
        public void TablesMapHeaderAndBodyRows()
        {
            Assert.Equal("<table style=\"width:auto;\"><tr><th>h1</th><th>h2</th></tr><tr><td>c1</td><td>c2</td></tr></table>",
                HtmlJiraCovnerter.ToHtml("||h1||h2||\n|c1|c2|"));

            // A table is closed by the next non-table text.
            Assert.Equal("before<br /><table><tr><td>a</td><td>b</td></tr></table>after",
                HtmlJiraCovnerter.ToHtml("before\n|a|b|\nafter"));
            Assert.Equal("<table><tr><td>a</td></tr></table>text <font color=\"red\">x</font>",
                HtmlJiraCovnerter.ToHtml("|a|\ntext {color:red}x{color}"));

            // Only the first row is a header row; an empty cell keeps a blank; tbody is looked through.
            Assert.Equal("||h1||h2||\r\n|a|b|\r\n",
                HtmlJiraCovnerter.ToJira("<table><tr><th>h1</th><th>h2</th></tr><tr><td>a</td><td>b</td></tr></table>"));
            Assert.Equal("|a| |\r\n|c|d|\r\n",
                HtmlJiraCovnerter.ToJira("<table><tbody><tr><td>a</td><td></td></tr><tr><td>c</td><td>d</td></tr></tbody></table>"));

            // The whitespace of an indented table is skipped.
            Assert.Equal("|a|b|\r\n",
                HtmlJiraCovnerter.ToJira("<table>\n  <tr>\n    <td>a</td>\n    <td>b</td>\n  </tr>\n</table>"));
        }

        [Fact]
        public void CodeAndNoformatBodiesAreEncodedNotParsed()
        {
            Assert.Equal("<pre>a &lt; b &amp;&amp; *c*</pre>", HtmlJiraCovnerter.ToHtml("{code:java}a < b && *c*{code}"));
            Assert.Equal("<pre>*x*</pre>", HtmlJiraCovnerter.ToHtml("{noformat}*x*{noformat}"));

            // Escaped braces are unescaped before parsing, so they still open a block.
            Assert.Equal("<pre>x</pre>", HtmlJiraCovnerter.ToHtml("\\{code\\}x\\{code\\}"));

            // Colour blocks, by contrast, convert their content.
            Assert.Equal("<font color=\"red\"><b>a</b></font>", HtmlJiraCovnerter.ToHtml("{color:red}*a*{color}"));
            Assert.Equal("{color:#ff0000}red{color}", HtmlJiraCovnerter.ToJira("<span style=\"color: #ff0000\">red</span>"));
        }

        [Fact]
        public void InlineMarkersAndHeadingsOnALine()
        {
            Assert.Equal("<b>bold</b> and <em>it</em> <del>gone</del> <ins>new</ins> x<sup>2</sup>",
                HtmlJiraCovnerter.ToHtml("*bold* and _it_ -gone- +new+ x^2^"));
            Assert.Equal("*s*_e_+u+-d-{{m}}??c??",
                HtmlJiraCovnerter.ToJira("<strong>s</strong><em>e</em><u>u</u><del>d</del><tt>m</tt><cite>c</cite>"));

            Assert.Equal("<h1>Title</h1><br />next", HtmlJiraCovnerter.ToHtml("h1. Title\nnext"));
            // More than one blank (a tab becomes four spaces) after the dot keeps the whole
            // heading in the tag.
            Assert.StartsWith("<h2>", HtmlJiraCovnerter.ToHtml("h2.\tTitle"));

            // A start token shorter than its glyph is taken without throwing.
            Assert.Equal("a <tt>b</tt> c", HtmlJiraCovnerter.ToHtml("a {b}} c"));
            Assert.Equal("<cite>x</cite>", HtmlJiraCovnerter.ToHtml("?x??"));
        }

        [Fact]
        public void EmoticonsUseTheBaseUrlBothWays()
        {
            var html = HtmlJiraCovnerter.ToHtml(":)", "http://host/");
            Assert.Contains("src=\"http://host/images/icons/emoticons/smile.png\"", html);
            Assert.Equal(":)", HtmlJiraCovnerter.ToJira(html, "http://host/"));

            // Other images keep their source as an image token.
            Assert.Equal("!http://other/pic.png!", HtmlJiraCovnerter.ToJira("<img src=\"http://other/pic.png\"/>", "http://host/"));
        }
    }
}
