/*
 * Checks the calls around logging in and users with the login info of the trial account kept in
 * _programs: a refused password, server properties, adding and looking up a user, locks, login by
 * entity and form metadata. Adding a user changes the shared store, so its e-mail is derived from
 * the account's own to stay distinct from it.
 */
using System.Linq;
using Xunit;
using static ZenriVia.Tests.ZenriViaPrograms;

namespace ZenriVia.Tests
{
	[Collection("zenriVia")]
	public class LoginTests
	{
		private readonly ZenriViaPrograms _programs;

		public LoginTests(ZenriViaPrograms programs)
		{
			_programs = programs;
		}

		/// <summary>Login info of the trial account (refused for a wrong password), the server's time, users, locks and the forms' fields.</summary>
		[Fact]
		public void LoginInfoServerAndUsers()
		{
			// A user id of 0 would mean no user was found for the account.
			Assert.NotEqual("0", Value(_programs.LoginInfo, "UserId"));
			// The ProjId that Value picks must equal the last one listed in the login info.
			Assert.Equal(Value(_programs.LoginInfo, "ProjId"), Values(_programs.LoginInfo, "ProjId").Last());
			// Same e-mail with the password prefixed by "not-", so only the password is wrong.
			var wrong = _programs.Call("GetLoginInfo", "<AppCode>agSP</AppCode><Email>" + _programs.Account.Email + "</Email><Password>not-" +
				_programs.Account.Password + "</Password>");
			Assert.Equal("zenriVia.Application.Exceptions.AuthenticationException: Invalid user or the user has no access to this project.", Fault(wrong));

			var auth = _programs.AuthenticationData();
			Assert.NotNull(Value(_programs.Call("ServerProperties_GetServerProperties", auth), "ServerUTCTime"));

			var email = "second-" + _programs.Account.Email;
			var added = Value(_programs.Call("User_Add", auth + "<User><FirstName>Sam</FirstName><LastName>Second</LastName><Email>" + email +
				"</Email><Password>Second-1x9A</Password></User>"), "User_AddResult");
			Assert.Equal(added, Value(_programs.Call("User_GetIdByEmail", auth + "<Email>" + email + "</Email>"), "User_GetIdByEmailResult"));
			Assert.Equal(email, Value(_programs.Call("User_GetEmailById", auth + "<UserId>" + added + "</UserId>"), "User_GetEmailByIdResult"));
			// A second add with the same e-mail, another name and no password is refused with a
			// message that names the e-mail.
			var again = _programs.Call("User_Add", auth + "<User><FirstName>Sam</FirstName><LastName>Again</LastName><Email>" + email + "</Email></User>");
			Assert.Equal("zenriVia.Application.Exceptions.UserException: A user with the e-mail " + email + " already exists.", Fault(again));

			// This call and EntityMetadata_GetAll build their authentication block with a name
			// argument, unlike the other calls.
			var users = _programs.Call("User_GetByProject", _programs.AuthenticationData("authData"));
			Assert.Contains(_programs.Account.Email, Values(users, "Email"));

			// No lock has been taken on defect 1, so the check answers false.
			Assert.Equal("false", Value(_programs.Call("Locks_CheckLock", auth + "<EntityCode>Bugs</EntityCode><FKId>1</FKId>"), "Locks_CheckLockResult"));
			var byEntity = _programs.Call("GetLoginInfoByEntity", "<AppCode>agSP</AppCode><Email>" + _programs.Account.Email + "</Email><Password>" +
				_programs.Account.Password + "</Password><EntityCode>Bugs</EntityCode>");
			Assert.Equal(Value(_programs.LoginInfo, "ProjId"), Value(byEntity, "ProjId"));

			var metadata = _programs.Call("EntityMetadata_GetAll", _programs.AuthenticationData("authenticationData") + "<formName>Bugs</formName>");
			Assert.Contains("StatusCode", Values(metadata, "ColName"));
			Assert.Contains("Active", Values(metadata, "Key"));
			Assert.Equal("LoadException: Invalid form name.", Fault(_programs.Call("EntityMetadata_GetAll", _programs.AuthenticationData("authenticationData") +
				"<formName>Nothing</formName>")));
		}
	}
}
