/*
 * Extends the ServiceStack authenticated user session so it also carries a request context object
 * and a Guid API key.
 */
using System;
using ZALNETIA.Common.Contracts;
using ServiceStack.ServiceInterface.Auth;


namespace ralbeRio.Service.Entity.Common.Auth
{
    public class ZalnetiaAuthSession : AuthUserSession
    {
        public ILorbevelRequestContext RequestContext { get; set; }
        public Guid ApiKey { get; set; }

        public ZalnetiaAuthSession()
        { }
    }
}
