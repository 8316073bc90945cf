/*
 * Adapts ServiceStack's HTTP Basic auth provider so that the user name and password are checked by
 * IAuthHelper.
 */
using System.Collections.Generic;
using ralbeRio.Service.Contracts;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;

namespace ralbeRio.Host.Security.Auth.Providers
{
    public class BasicHttpAuthProvider : BasicAuthProvider
    {
        private readonly IAuthHelper _authHelper;
        
        public BasicHttpAuthProvider(IAuthHelper authHelper)
        {
            _authHelper = authHelper;
        }

        public override bool TryAuthenticate(IServiceBase authService, string userName, string password)
        {
            // Passes 0 and false in the positions where the credentials provider passes the
            // department id, logout-another-machine, security-admin logout user id and
            // remember-me.
            return _authHelper.Authenticate(authService, Log, userName, password, 0, false, 0, false);
        }

        public override void OnAuthenticated(
            IServiceBase authService,
            IAuthSession session,
            IOAuthTokens tokens,
            Dictionary<string, string> authInfo)
        {
            base.OnAuthenticated(authService, session, tokens, authInfo);
        }
    }
}
