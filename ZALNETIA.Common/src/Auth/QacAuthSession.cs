using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Contracts;
using ServiceStack.ServiceInterface.Auth;

namespace ZALNETIA.Common.Auth
{
    /// <summary>
    /// The product's session: ServiceStack's AuthUserSession plus the request context of the signed-in
    /// user, which the host copies into each request's ILorbevelRequestContext. SessionTimeout,
    /// SessionRestored, SsoDeptId and LastModified come from AuthUserSession.
    /// </summary>
    [DataContract]
    public class QacAuthSession : AuthUserSession
    {
        [DataMember(Order = 101)]
        public ILorbevelRequestContext RequestContext { get; set; }

        /// <summary>
        /// The API key the session was opened with; Guid.Empty for a sign-in with credentials.
        /// </summary>
        [DataMember(Order = 102)]
        public Guid ApiKey { get; set; }

        /// <summary>
        /// The address of the client the session was signed in from; when the client's address
        /// changes during the session it is replaced and IpAddressUpdated is set.
        /// </summary>
        [DataMember(Order = 103)]
        public string IpAddress { get; set; }

        /// <summary>
        /// Set when IpAddress has been replaced; the host clears it after handling the change.
        /// </summary>
        [DataMember(Order = 104)]
        public bool IpAddressUpdated { get; set; }

        /// <summary>
        /// False until the user has chosen the department to work in (or a restored session
        /// brought it back); requests other than INoDeptSessionDto ones are refused until then.
        /// </summary>
        [DataMember(Order = 105)]
        public bool IsDepartmentSelected { get; set; }

        /// <summary>
        /// Whether the session may be restored automatically ("keep me signed in") after it has
        /// gone idle; it is stored with the person's login.
        /// </summary>
        [DataMember(Order = 106)]
        public bool AutoRestore { get; set; }
    }
}
