/*
 * Answers GET /swagger-2.0 with a Swagger 2.0 document. Exporter builds the response, then host,
 * base path and info are overwritten from the incoming request, the app host config and the
 * injected info provider. The request DTO is excluded from the generated document.
 */
namespace Swagger2.Export.Service
{
	using ServiceStack.ServiceInterface;
	using ServiceStack.Text;

	using Swagger2.Export.Contracts;
	using Swagger2.Export.Service.DTO;

	using System;

	public class Swagger2Service : Service
	{
		private readonly IInfoProvider _infoProvider;

		public Swagger2Service(IInfoProvider infoProvider)
		{
			_infoProvider = infoProvider;
		}

		public Swagger2Response Get(Swagger2Request request)
		{
			// These are process-wide ServiceStack.Text settings, so they also affect every later
			// serialization, not just this response.
			JsConfig.ExcludeTypeInfo = true;
			JsConfig.EmitCamelCaseNames = true;
			var result = new Exporter(_infoProvider).Generate<Swagger2Response>();
			result.Host = new Uri(Request.AbsoluteUri).Host;
			// For example, a handler path of "api" gives the base path "/api".
			result.BasePath = string.Format("/{0}", GetAppHost().Config.ServiceStackHandlerFactoryPath);
			result.Info = _infoProvider.GetInfo();
			return result;
		}
	}
}

namespace Swagger2.Export.Service.DTO
{
	using ServiceStack.ServiceHost;

	using ZALNETIA.Common;

	using Swagger2.Common.DTO;

	[Api]
	[Route("/swagger-2.0", "GET")]
	[ExcludeFromSwagger]
	public class Swagger2Request : IReturn<Swagger2Response> { }

	public class Swagger2Response : Swagger2 { }
}
