/*
 * Produces an IHttpDigestNonceProvider whenever Create is called.
 */
namespace ServiceStack.RestAccessControl.RestAuth.Digest
{
    public interface IHttpDigestNonceProviderFactory
    {
        IHttpDigestNonceProvider Create();
    }
}
