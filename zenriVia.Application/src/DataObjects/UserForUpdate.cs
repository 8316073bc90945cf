/*
 * Exposes five properties of an existing User, reading and writing it directly; SecurityGroup and
 * TimeZone are left out, and a null User makes every accessor throw.
 */
namespace zenriVia.Application.DataObjects
{
	public class UserForUpdate
	{
		#region Members

		private User _objUser;

		#endregion

		#region Properties

		public int UserId
		{
			get { return _objUser.UserId; }
			set { _objUser.UserId = value; }
		}

		public string FirstName
		{
			get { return _objUser.FirstName; }
			set { _objUser.FirstName = value; }
		}

		public string LastName
		{
			get { return _objUser.LastName; }
			set { _objUser.LastName = value; }
		}

		public string Email
		{
			get { return _objUser.Email; }
			set { _objUser.Email = value; }
		}

		public string Password
		{
			get { return _objUser.Password; }
			set { _objUser.Password = value; }
		}

		#endregion

		private UserForUpdate()
		{
		}

		public UserForUpdate(User User)
		{
			_objUser = User;
		}
	}
}
