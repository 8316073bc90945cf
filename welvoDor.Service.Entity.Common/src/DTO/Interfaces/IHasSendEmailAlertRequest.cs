/*
 * Contract for requests that carry a send-email-alert value as text.
 */
namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface IHasSendEmailAlertRequest {
		string SendEmailAlert { get; set; }
	}
}
