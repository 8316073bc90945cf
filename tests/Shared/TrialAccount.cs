using System;
using System.Text.RegularExpressions;

namespace Backend.Tests
{
	/// <summary>A trial account made the way a new customer makes one: the trial signup of the public REST API
	/// (POST /api/v1/trial) with a unique e-mail, then the first logon, which sets the password with the token of the
	/// signup's login link (POST /api/login/resetpassword of InternalAPI). The signup answers with no ids: the new
	/// person's project and department are read through the programs once the account can log in.</summary>
	public sealed class TrialAccount
	{
		public const string Edition = "Standard";
		public const string TimeZone = "GMT-05 Eastern (US/Canada)";

		public string Email { get; private set; }
		public string Company { get; private set; }
		/// <summary>The first-logon token of the signup's TrialLoginUrl (used up once the password is set).</summary>
		public string Token { get; private set; }
		/// <summary>Null until SetPassword.</summary>
		public string Password { get; private set; }

		/// <summary>Email:Password, for HTTP Basic authentication.</summary>
		public string BasicAuth { get { return Email + ":" + Password; } }

		/// <summary>Signs up on the REST API and sets the password through InternalAPI.</summary>
		public static TrialAccount Create(RunningProgram restApi, RunningProgram internalApi)
		{
			return SignUp(restApi).SetPassword(internalApi);
		}

		/// <summary>The trial signup alone; throws unless it answers "Success".</summary>
		public static TrialAccount SignUp(RunningProgram restApi)
		{
			var unique = Guid.NewGuid().ToString("N").Substring(0, 12);
			var account = new TrialAccount { Email = "trial-" + unique + "@example.test", Company = "Trial " + unique };
			var reply = restApi.Send("POST", "/api/v1/trial", "{\"first_name\":\"Terry\",\"last_name\":\"Trial\",\"email\":\"" +
				account.Email + "\",\"company\":\"" + account.Company + "\",\"phone\":\"555-0100\",\"address1\":\"1 Main St\"," +
				"\"city\":\"Springfield\",\"zip\":\"12345\",\"country\":\"US\",\"edition\":\"" + Edition + "\",\"time_zone_code\":\"" +
				TimeZone + "\"}", null);
			var token = Regex.Match(reply.Body ?? "", "[?&]Token=([^\"&]+)");
			if (reply.Status != 200 || !reply.Body.Contains("\"status\":\"Success\"") || !token.Success)
				throw new InvalidOperationException("The trial signup failed: " + reply);
			account.Token = Uri.UnescapeDataString(token.Groups[1].Value);
			return account;
		}

		/// <summary>The first logon: sets a new password with the signup's token.</summary>
		public TrialAccount SetPassword(RunningProgram internalApi)
		{
			var password = "Trial-" + Guid.NewGuid().ToString("N").Substring(0, 8) + "x9A";
			var reply = internalApi.Send("POST", "/api/login/resetpassword",
				"{\"Token\":\"" + Token + "\",\"NewPassword\":\"" + password + "\"}", null);
			if (reply.Status / 100 != 2) throw new InvalidOperationException("Setting the first password failed: " + reply);
			Password = password;
			return this;
		}
	}
}
