/*
 * Update request carrying one object plus authentication data and an email-alert value, but no
 * notes text.
 */
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;

namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface IUpdateRequest<TSoapObject> : IAuthenticationRequest, IRequestDto, IHasSendEmailAlertRequest
		where TSoapObject : class, ISoapObject, new() 
	{
		TSoapObject SoapObj { get; set; }
	}
}
