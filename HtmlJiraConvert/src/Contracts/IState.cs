using HtmlAgilityPack;

namespace HtmlJiraConvert.Contracts
{
    interface IState: IBlock
    {
        /// <summary>
        /// Copies this state, unlike Instance, which creates a fresh block.
        /// </summary>
        IState CopyInstance {get;}
        string Param{ get; set; } //0 for <h0></h0>
        bool TransformContent {get;}        
        string Body{ get; set; } // body is "Here goes the code" for {code}Here goes the code{code}
        /// <summary>
        /// Index of the regex group in StartRegex that is read on each match.
        /// </summary>
        int StartRegexpGroupItrationIndex { get; }
        bool Ignore { get; }
        /// <summary>
        /// Fills Param from an HTML node, for example the level of a heading.
        /// </summary>
        void FillParamFromNode(HtmlNode node);
    }
}
