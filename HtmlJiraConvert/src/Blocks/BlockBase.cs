/*
 * Defaults shared by blocks and states: both look-assertion regexes are empty and Ignore is false
 * unless a subclass overrides them.
 */
namespace HtmlJiraConvert.Blocks
{
    internal abstract class BlockBase
    {
        public virtual string StartRegexWithPossibleLookAssertions
        {
            get { return string.Empty; }
        }

        public virtual string EndRegexWithPossibleLookAssertions
        {
            get { return string.Empty; }
        }

        public virtual bool Ignore
        {
            get { return false; }
        }
    }
}
