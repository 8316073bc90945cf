using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.Entity.UI.TestToken
{
    /// <summary>
    /// The tokens of a test; paging metadata comes from the base class.
    /// </summary>
    public class TestTokenCollectionResponse : CollectionResponseBase<TestTokenResponseSingle>
    {
    }
}
