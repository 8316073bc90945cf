/*
 * Converts between wiki "{panel}" or "{panel:options}" markup and nested panel div elements. When
 * reading HTML, BlockMatchNode accepts a div of class panel, and FillParamFromNode packs its
 * colors, border style and header into Param as "key=value" pairs joined by "|". When writing
 * HTML, StartTag reads Param back through the Title, BorderStyle, BorderColor,
 * TitleBackgroundColor and BackgroundColor getters to build an outer div, a header div and a
 * content div. With an empty Param it emits only the plain panel and panelContent divs. Param is
 * the only state shared by both directions.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Linq;
using HtmlAgilityPack;
using HtmlJiraConvert.Blocks;
using HtmlJiraConvert.Contracts;

namespace HtmlJiraConvert.States
{
	internal class PanelState : BlockBase, IState
	{
		//  {panel}        -->      <div class="panel" style="border-width: 1px;">
		//                          <div class="panelContent">

		public string StartRegex => @"{panel:(.+?)}|{panel}";
		/// <summary>
		/// Captures the panel body lazily up to the first closing "{panel}".
		/// </summary>
		public string EndRegex => @"(.+?|\n+?){panel}";

		/// <summary>
		/// With Param "bgColor=red|title=Notes" the glyph is "{panel:bgColor=red|title=Notes}"; the
		/// doubled braces in the format string print literal braces.
		/// </summary>
		public string StartGlyph {
			get {
				if (!string.IsNullOrEmpty (Param)) {

                    return string.Format ("{{panel:{0}}}", Param);
                }

				return "{panel}";
			}
		}
		public string EndGlyph => @"{panel}";
		/// <summary>
		/// A non-empty Param switches to the styled markup from ParamStartTag.
		/// </summary>
		public string StartTag {
			get {
				if (!string.IsNullOrEmpty (Param)) {
					return ParamStartTag;
				}

				return "<div class=\"panel\" style=\"border-width: 1px;\"><div class=\"panelContent\">";
			}
		}
		public string TagName => @"div";

		/// <summary>
		/// Closes only the content and outer divs, because ParamStartTag already closes the header
		/// div itself.
		/// </summary>
		public string EndTag => "</div></div>";
		/// <summary>
		/// Defaults to empty, so a new panel renders the plain opening tags until Param is filled.
		/// </summary>
		public string Param { get; set; } = "";
		public string BaseUrl { get; set; }
		public bool HasContent => true;
		/// <summary>
		/// Instance and CopyInstance both return a new panel with an empty Param, not a copy of
		/// this one.
		/// </summary>
		public IBlock Instance => CopyInstance;
		public IState CopyInstance => new PanelState ();
		public bool TransformContent => true;
		public string Body { get; set; }
		/// <summary>
		/// Group 1 of StartRegex is the option text after "panel:".
		/// </summary>
		public int StartRegexpGroupItrationIndex => 1;
		/// <summary>
		/// Reads only the outer div's style attribute and its first direct child div of class
		/// panelHeader. Options are added in the order bgColor, borderColor, borderStyle, title,
		/// titleBGColor. For example, style "background-color: #fff; border-style: dashed" gives
		/// "bgColor=#fff|borderStyle=dashed".
		/// </summary>
		public void FillParamFromNode (HtmlNode node)
        {
            var options = new List<string>();

            var style = node.GetAttributeValue("style", "");
            // \s? allows one optional space after the colon, and the value runs to the next
            // semicolon or the end of the style.
            var matchBackgroundColor = Regex.Match(style, @"background-color:\s?([^;]+)");
            var backgroundColorValue = matchBackgroundColor.Success
                ? matchBackgroundColor.Groups[1].Value
                : string.Empty;
            // Missing values and values of only whitespace are both left out of Param.
            if (!string.IsNullOrWhiteSpace(backgroundColorValue))
            {
                options.Add($"bgColor={backgroundColorValue}");
            }

            var matchBorderColor = Regex.Match(style, @"border-color:\s?([^;]+)");
            var borderColorValue = matchBorderColor.Success
                ? matchBorderColor.Groups[1].Value
                : string.Empty;
            if (!string.IsNullOrWhiteSpace(borderColorValue))
            {
                options.Add($"borderColor={borderColorValue}");
            }

            var matchBorderStyle = Regex.Match(style, @"border-style:\s?([^;]+)");
            var borderStyleValue = matchBorderStyle.Success
                ? matchBorderStyle.Groups[1].Value
                : string.Empty;
            if (!string.IsNullOrWhiteSpace(borderStyleValue))
            {
                options.Add($"borderStyle={borderStyleValue}");
            }

            // Only direct children are searched, and the class must equal panelHeader exactly
            // (ignoring case), so a div with several classes is not found.
            var panelHeader = node.ChildNodes.FirstOrDefault(
                n => string.Equals(n.Name, "div", StringComparison.InvariantCultureIgnoreCase)
                && string.Equals(n.GetAttributeValue("class", ""), "panelHeader", StringComparison.InvariantCultureIgnoreCase));

            if (panelHeader != null)
            {
                // A header with no children is used as is. A bold wrapper is unwrapped so the
                // title does not turn into "*title*" twice.
                var titleHeadingNode = string.Equals(panelHeader.FirstChild?.Name, "b", StringComparison.InvariantCultureIgnoreCase)
                    ? panelHeader.FirstChild
                    : panelHeader;
                

                // The header, or its bold first child, is turned back into wiki text by
                // NodeConverter using this panel's BaseUrl.
                var title = NodeConverter.Instance(BaseUrl).ConvertNode(titleHeadingNode);
                // An empty title still adds "title=". Title later reads this back as empty,
                // because its pattern needs at least one character.
                options.Add($"title={title}");

                var matchTitleBackground = Regex.Match(panelHeader.GetAttributeValue("style", ""), @"background-color:\s?([^;]+)");
                var titleBackgroundColor = matchTitleBackground.Success
                    ? matchTitleBackground.Groups[1].Value
                    : string.Empty;

                if (!string.IsNullOrWhiteSpace(titleBackgroundColor))
                {
                    options.Add($"titleBGColor={titleBackgroundColor}");
                }

            }
            // The options are joined with "|", for example "bgColor=#fff|title=Notes". An empty
            // list leaves Param empty, so StartTag falls back to the plain markup.
            Param = string.Join("|", options.ToArray());
		}



		/// <summary>
		/// Requires a div whose whole class value is "panel", ignoring case.
		/// </summary>
		public bool BlockMatchNode (HtmlNode node)
		{
			if (!string.Equals (node.Name, TagName, StringComparison.CurrentCultureIgnoreCase))
				return false;

			var classValue = node.GetAttributeValue ("class", "");

			return string.Equals (classValue, "panel", StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>
		/// Each option getter finds "key=" anywhere in Param and returns the text up to the next
		/// "|" or the end, or "" when the key is absent. With "bgColor=red|title=Notes", Title
		/// gives "Notes".
		/// </summary>
		string Title {
			get {
                var match = Regex.Match(Param, @"title=([^\|]+)"); 
                
                if (!match.Success) return "";

                return match.Groups[1].Value;
            }
		}

        string BorderStyle
        {
			get {
                var match = Regex.Match(Param, @"borderStyle=([^\|]+)"); 
                
                if (!match.Success) return "";

                return match.Groups[1].Value;
            }
        }

        string BorderColor
        {
			get {
                var match = Regex.Match(Param, @"borderColor=([^\|]+)"); 
                
                if (!match.Success) return "";

                return match.Groups[1].Value;
            }
        }

        string TitleBackgroundColor
        {
			get {
                var match = Regex.Match(Param, @"titleBGColor=([^\|]+)"); 
                
                if (!match.Success) return "";

                return match.Groups[1].Value;
            }
        }

        string BackgroundColor
        {
            get
            {
                var match = Regex.Match(Param, @"bgColor=([^\|]+)");

                if (!match.Success) return "";

                return match.Groups[1].Value;
            }
        }

		/// <summary>
		/// Builds three opening pieces: the outer panel div with its background, border and fixed
		/// width styles; a complete header div; and the opening content div.
		/// </summary>
		string ParamStartTag {
			get {
				var sb = new StringBuilder ();
				var style = new StringBuilder ();

				if (!string.IsNullOrEmpty (BackgroundColor))
					style.AppendFormat ("background-color: {0};", BackgroundColor);

				if (!string.IsNullOrEmpty (BorderColor))
					style.AppendFormat ("border-color: {0};", BorderColor);

				if (!string.IsNullOrEmpty (BorderStyle))
					style.AppendFormat ("border-style: {0};", BorderStyle);

				// "border-width: 1px;" is always appended, so the outer style is never empty.
				style.Append ("border-width: 1px;");

				// The collected style text is HTML-encoded before it is placed inside the
				// attribute quotes.
				sb.AppendFormat ("<div class=\"panel\" style=\"{0}\">", WebUtility.HtmlEncode (style.ToString ()));
				// The same builder is cleared and reused for the header style.
				style.Clear ();

				style.Append ("border-bottom-width: 1px;");

				if (!string.IsNullOrEmpty (BorderStyle))
					style.AppendFormat ("border-bottom-style: {0};", BorderStyle);

				if (!string.IsNullOrEmpty (BorderColor))
					style.AppendFormat ("border-bottom-color: {0};", BorderColor);

				if (!string.IsNullOrEmpty (TitleBackgroundColor))
					style.AppendFormat ("background-color: {0};", TitleBackgroundColor);

				// The header div is written even when Param has no title, which gives an empty
				// header.
				sb.AppendFormat ("<div class=\"panelHeader\" style=\"{0}\">", WebUtility.HtmlEncode (style.ToString ()));

				if (!string.IsNullOrEmpty (Title)) {
					// The title is wrapped in stars, the bold markers of BoldBlock, and converted
					// as one line. This is why FillParamFromNode unwraps a b child first.
					var processor = new ToHtmlLineProcessor ("*" + Title + "*", "");
					sb.Append (processor.ToHtml ());
				}

				sb.Append ("</div>");

				// The content div carries a background color only when bgColor was set, and that
				// value is HTML-encoded too.
				if (!string.IsNullOrEmpty (BackgroundColor))
					sb.AppendFormat ("<div class=\"panelContent\" style=\"background-color: {0};\">", WebUtility.HtmlEncode (BackgroundColor));
				else
					sb.Append ("<div class=\"panelContent\">");

				return sb.ToString ();
			
			}
		}				
	}
}
