/*
 * Request contract for adding one object, carrying authentication data, an email-alert value and
 * extra notes text.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface IAddRequest<TSoapObject> : IAuthenticationRequest, IRequestDto, IHasSendEmailAlertRequest
		where TSoapObject : class, ISoapObject, new() 
	{
		TSoapObject SoapObj { get; set; }
		string NewNotes { get; set; }
	}
}
