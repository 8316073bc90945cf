namespace HtmlJiraConvert.Contracts
{
    /// <summary>
    /// Single line state may be
    /// <h2> h2 foo</h2>
    /// or
    /// <li> li bar</li>
    /// </summary>
    interface ISingleLineState: IState, IBlock
    {
        /// <summary>
        /// Patterns delimiting the whole line, separate from the inner content patterns inherited
        /// from IBlock.
        /// </summary>
        string LineStartRegex {get;}
        string LineEndRegex {get;}   
        /// <summary>
        /// The outer line element and an inner content element each have their own tags.
        /// </summary>
        string LineStartTag { get; }
        string LineTagName { get; }
        string LineEndTag { get; }
        string ContentStartTag { get; }
        string ContentTagName { get; }
        string ContentEndTag { get; }
    }
}
