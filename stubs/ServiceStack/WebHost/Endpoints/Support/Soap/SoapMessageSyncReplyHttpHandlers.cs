// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support (SOAP endpoints), written from the callers.
using System.ServiceModel;
using ServiceStack.ServiceHost;

namespace ServiceStack.WebHost.Endpoints.Support
{
	/// <summary>The SOAP 1.1 endpoint (text/xml): request and reply on one HTTP exchange.</summary>
	public class Soap11MessageSyncReplyHttpHandler : SoapHandler
	{
		public Soap11MessageSyncReplyHttpHandler()
			: base(EnvelopeVersion.Soap11)
		{
		}

		protected override Feature SoapFeature
		{
			get { return Feature.Soap11; }
		}
	}

	/// <summary>The SOAP 1.2 endpoint (application/soap+xml): request and reply on one HTTP exchange.</summary>
	public class Soap12MessageSyncReplyHttpHandler : SoapHandler
	{
		public Soap12MessageSyncReplyHttpHandler()
			: base(EnvelopeVersion.Soap12)
		{
		}

		protected override Feature SoapFeature
		{
			get { return Feature.Soap12; }
		}
	}
}
