/*
 * Criteria load request, with the condition and sorting as strings plus a page size and page
 * number.
 */
namespace welvoDor.Service.Entity.Common.DTO.Interfaces {
	public interface ILoadByCriteriaRequest : IAuthenticationRequest, IRequestDto {
		string Condition { get; set; }
		string Sorting { get; set; }
		int PageSize { get; set; }
		int PageNumber { get; set; }
	}
}
