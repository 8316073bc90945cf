/*
 * Maps Jira underline (text between plus signs) to an HTML ins element. When reading HTML,
 * BlockMatchNode accepts ins and u elements, and also span elements whose inline style sets
 * text-decoration to underline.
 */
using HtmlAgilityPack;
using HtmlJiraConvert.Contracts;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace HtmlJiraConvert.Blocks
{
    class UnderlineBlock : BlockBase, IBlock
    {
        public string StartRegex
        {
            get 
            {
                // The plus is escaped because, unescaped, it is a quantifier; this matches exactly
                // one plus sign.
                return @"\+";
            }
        }
        public string EndRegex
        {
            get 
            {
                // Lazily captures content, possibly empty, up to the next plus; for "a+ b" group 1
                // is "a".
                return @"(.*?)\++?";
            }
        }
        public string StartGlyph
        {
            get
            {
                return "+";
            }
        }
        public string EndGlyph
        {
            get
            {
                return "+";
            }
        }
        public string StartTag
        {
            get 
            {
                return $"<{TagName}>";
            }
        }
        public string TagName
        {
            get 
            {
                return "ins";
            }
        }
        public string EndTag
        {
            get
            {
                return $"</{TagName}>";
            }
        }
        public string BaseUrl
        {
            set; 
            get;
        }
        public bool HasContent
        {
            get { return true; }
        }
        public IBlock Instance
        {
            get {
                var res = new UnderlineBlock();
                return res;
            }
        }
        private string [] TagAliases
        {
            get 
            {
                // A new array is built on each access, so u counts as underline alongside ins.
                return new [] {TagName, "u"};
            }
        }
		public bool BlockMatchNode(HtmlNode node)
		{
			if (TagAliases.Any(ta => 
				String.Equals(node.Name, ta, StringComparison.CurrentCultureIgnoreCase)))
			{
				return true;
			}

			// A span qualifies only through its style attribute; any other tag falls through to
			// false.
			if (String.Equals(node.Name, "span", StringComparison.CurrentCultureIgnoreCase))
			{
				// A missing style attribute defaults to empty and returns false.
				var style = node.GetAttributeValue("style", "");
				if (String.IsNullOrEmpty(style))
				{
					return false;
				}
				// The style is lowercased first so the property name matches in any case. The lazy
				// group stops at the first semicolon, so "TEXT-DECORATION:underline;" gives
				// "underline".
				var m = Regex.Match(style.ToLower(), "text-decoration:(.*?);");
				if (!m.Success)
				{
					return false;
				}
				if (m.Groups.Count < 2)
				{
					return false;
				}
				return String.Equals(m.Groups[1].Value, "underline", StringComparison.CurrentCultureIgnoreCase);
			}

			return false;
		}
    }
}
