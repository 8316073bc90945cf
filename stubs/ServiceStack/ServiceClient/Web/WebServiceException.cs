// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceClient.Web, written from the callers.
using System;
using ServiceStack.ServiceInterface.ServiceModel;

namespace ServiceStack.ServiceClient.Web
{
	/// <summary>An HTTP error answer received by a service client.</summary>
	public class WebServiceException : Exception
	{
		public WebServiceException()
		{
		}

		public WebServiceException(string message)
			: base(message)
		{
		}

		public WebServiceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		public int StatusCode { get; set; }

		public string StatusDescription { get; set; }

		/// <summary>The body of the error answer as received.</summary>
		public string ResponseBody { get; set; }

		/// <summary>The body read as the expected response type, when it could be.</summary>
		public object ResponseDto { get; set; }

		/// <summary>ResponseStatus of the answer, when the answer carried one.</summary>
		public ResponseStatus ResponseStatus
		{
			get
			{
				if (ResponseDto == null)
					return null;
				var property = ResponseDto.GetType().GetProperty("ResponseStatus");
				return property == null ? null : property.GetValue(ResponseDto, null) as ResponseStatus;
			}
		}

		public string ErrorCode
		{
			get { return ResponseStatus != null && ResponseStatus.ErrorCode != null ? ResponseStatus.ErrorCode : StatusDescription; }
		}

		public string ErrorMessage
		{
			get { return ResponseStatus != null ? ResponseStatus.Message : null; }
		}
	}
}
