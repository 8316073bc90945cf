// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.ServiceModel, written from the callers.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace ServiceStack.ServiceInterface.ServiceModel
{
	/// <summary>Error details carried by a response.</summary>
	[DataContract]
	public class ResponseStatus
	{
		public ResponseStatus()
		{
		}

		public ResponseStatus(string errorCode)
		{
			ErrorCode = errorCode;
		}

		public ResponseStatus(string errorCode, string message)
			: this(errorCode)
		{
			Message = message;
		}

		[DataMember(Order = 1)] public string ErrorCode { get; set; }
		[DataMember(Order = 2)] public string Message { get; set; }
		[DataMember(Order = 3)] public string StackTrace { get; set; }
		[DataMember(Order = 4)] public List<ResponseError> Errors { get; set; }
	}

	/// <summary>One field error inside a ResponseStatus.</summary>
	[DataContract]
	public class ResponseError
	{
		[DataMember(Order = 1)] public string ErrorCode { get; set; }
		[DataMember(Order = 2)] public string FieldName { get; set; }
		[DataMember(Order = 3)] public string Message { get; set; }
	}

	/// <summary>Generic error response returned when the request DTO has no response type.</summary>
	[DataContract]
	public class ErrorResponse
	{
		[DataMember(Order = 1)] public ResponseStatus ResponseStatus { get; set; }
	}
}
