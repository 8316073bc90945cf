/*
 * Produces an IBasicUserCredentialsValidator whenever Create is called.
 */
namespace ServiceStack.RestAccessControl.RestAuth.Basic
{
    public interface IBasicUserCredentialsValidatorFactory
    {
        IBasicUserCredentialsValidator Create();
    }
}
