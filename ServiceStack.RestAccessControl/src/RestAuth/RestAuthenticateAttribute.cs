using System;
using ServiceStack.RestAccessControl.OpenIdConnect;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface;

namespace ServiceStack.RestAccessControl.RestAuth
{
    /// <summary>
    ///     Indicates the class or method is challanged by WWW Authentication
    /// </summary>
    /// <remarks>Requests the caller to authenticate if it failed</remarks>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class RestAuthenticateAttribute : RequestFilterAttribute
    {
        /// <summary>
        ///     Gets or sets the Realm used in Authentication
        /// </summary>
        public string Realm { get; set; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RestAuthenticateAttribute" /> class.
        /// </summary>
        public RestAuthenticateAttribute() : this(ApplyTo.All) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RestAuthenticateAttribute"/> class.
        /// </summary>
        /// <param name="applyTo">The apply to.</param>
        public RestAuthenticateAttribute(ApplyTo applyTo) : this(applyTo, string.Empty) {}

        /// <summary>
        ///     Initializes a new instance of the <see cref="RestAuthenticateAttribute" /> class.
        /// </summary>
        /// <param name="realm">The realm.</param>
        public RestAuthenticateAttribute(string realm) : this(ApplyTo.All, realm) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="RestAuthenticateAttribute"/> class.
        /// </summary>
        /// <param name="applyTo">The apply to.</param>
        /// <param name="realm">The realm.</param>
        public RestAuthenticateAttribute(ApplyTo applyTo, string realm) : base(applyTo)
        {
            // The parameterless and ApplyTo-only constructors pass an empty string here, so Realm
            // is never null unless a caller passes null.
            Realm = realm;
        }

        /// <summary>
        /// The function that will be called to filter this attribute
        /// </summary>
        /// <param name="req">The request.</param>
        /// <param name="res">The response.</param>
        /// <param name="requestDto">The request DTO.</param>
        public override void Execute(IHttpRequest req, IHttpResponse res,
            object requestDto)
        {
            // A null result means no IRequestAuthenticator is registered for the request, which
            // the message treats as a misconfigured plugin rather than an unauthenticated caller.
            var requestAuthenticator = req.TryResolve<IRequestAuthenticator>();
            if (requestAuthenticator == null)
            {
                throw new InvalidOperationException("RestAuthenticationFeature plugin is configured improperly.");
            }

            UserInfo userInfo;
            // The same Realm is given both when trying credentials and when asking the caller to
            // log in.
            if (requestAuthenticator.TryAuthenticate(req, Realm, out userInfo))
            {
                // Runs only after authentication succeeds; the return keeps an authenticated
                // caller from also being sent a login request.
                OnUserAuthenticated(req, userInfo);
                return;
            }

            // Reached whenever authentication fails.
            requestAuthenticator.RequestAuthentication(req, res, Realm);
        }

        /// <summary>
        /// Does nothing by default; derived classes can override it to act on the authenticated
        /// user.
        /// </summary>
        protected virtual void OnUserAuthenticated(IHttpRequest req, UserInfo userName)
        {
        }
    }
}
