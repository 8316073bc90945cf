/*
 * Produces an IRequestAuthenticator whenever Create is called.
 */
namespace ServiceStack.RestAccessControl.RestAuth
{
    public interface IRequestAuthenticatorFactory
    {
        IRequestAuthenticator Create();
    }
}
