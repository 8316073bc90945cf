/*
 * Lists the writable fields of a user: names, email, several phone numbers, a time zone code and
 * the IsSecurityAdmin flag, which is false when not set.
 */
using ZALNETIA.Common;

namespace AlmeVia.Service.Entity.Users
{
	public interface IRequestUserWrite
	{
		string FirstName { get; set; }
		string LastName { get; set; }
		string MiddleName { get; set; }
		string Email { get; set; }
		bool IsSecurityAdmin { get; set; }
		string WorkPhone { get; set; }
		string TimeZoneCode { get; set; }
		string Fax { get; set; }
		string CellPhone { get; set; }
		string HomePhone { get; set; }
		string OtherPhone { get; set; }
		string Pager { get; set; }
	}
}
