/*
 * Declares a check taking authentication data and a web method name, returning a bool result.
 */
using zenriVia.Interfaces;

namespace zenriVia.Interfaces
{
  public interface IBasicAuthenticator
  {
    bool TryAuthenticate(AuthData AuthenticationData, string WebMethodName);
  }
}
