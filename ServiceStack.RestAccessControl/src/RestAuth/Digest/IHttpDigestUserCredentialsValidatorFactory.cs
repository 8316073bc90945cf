/*
 * Produces an IHttpDigestUserCredentialsValidator whenever Create is called.
 */
namespace ServiceStack.RestAccessControl.RestAuth.Digest
{
    public interface IHttpDigestUserCredentialsValidatorFactory
    {
        IHttpDigestUserCredentialsValidator Create();
    }
}
