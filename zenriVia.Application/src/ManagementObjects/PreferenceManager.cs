/*
 * Each public method runs one operation on a preference COM component: it fetches a session from
 * PersonManager.GetSession, creates the component, and invokes one member by name through the
 * Visual Basic late binder with a parallel array of arguments. Named-argument arrays, where
 * present, let the component match parameters by name instead of position. After the call, any
 * argument the binder reports as written back is copied into the matching local, parameter or
 * object field. No state is kept between calls.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using zenriVia.Application.DataObjects;

namespace zenriVia.Application.ManagementObjects
{
	/// <summary>
	/// Every method creates a fresh lormeTro.Preferences COM object per call and resolves the
	/// member by name at run time, so a renamed or missing member fails only when called, not at
	/// compile time.
	/// </summary>
	public class PreferenceManager
	{
		/// <summary>
		/// Stores a user-scoped preference. UserId comes from AuthenticationData rather than from
		/// the session.
		/// </summary>
		public static void AddUserPreference(AuthenticationData AuthenticationData, string Code, string Value)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			// The empty server name asks for a local instance of the component.
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "AddUserPref";
			object[] argArguments = new object[] { Session, Code, Value, AuthenticationData.UserId };
			string[] argargName = new string[] { "Session", "Code", "Value", "UserId" };
			// The binder sets each flag to say whether that argument matched a ByRef parameter, so
			// only values the component could rewrite are copied back below.
			bool[] argArgumentCopyBack = new bool[] { true, true, true, true };
			// The final true discards any return value, because this is a call rather than a
			// property get.
			NewLateBinding.LateCall(argobj, null, argMemberName, argArguments, argargName, null, argArgumentCopyBack, true);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				Code = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
			if (argArgumentCopyBack[2])
			{
				Value = (string)Conversions.ChangeType(argArguments[2], typeof(string));
			}
			if (argArgumentCopyBack[3])
			{
				// This is the only write-back here that reaches past this method: it changes
				// UserId on the AuthenticationData object the caller passed.
				AuthenticationData.UserId = (int)Conversions.ChangeType(argArguments[3], typeof(int));
			}
		}

		/// <summary>
		/// Reads a user-scoped preference and returns the component's result converted to string.
		/// </summary>
		public static string GetUserPreferenceByCode(AuthenticationData AuthenticationData, string Code)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "GetUserPref";
			// The empty string is passed as DefaultValue, and its false copy-back flag keeps it
			// out of the write-back below.
			object[] argArguments = new object[] { Session, Code, string.Empty };
			string[] argargName = new string[] { "Session", "Code", "DefaultValue" };
			bool[] argArgumentCopyBack = new bool[] { true, true, false };
			object obj = NewLateBinding.LateGet(argobj, null, argMemberName, argArguments, argargName, null, argArgumentCopyBack);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				Code = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
			return Conversions.ToString(obj);
		}

		/// <summary>
		/// Reads a project-scoped preference. Unlike the user variant, it sends no DefaultValue
		/// argument.
		/// </summary>
		public static string GetProjPreferenceByCode(ref AuthenticationData AuthenticationData, string Code)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "GetProjPref";
			object[] argArguments = new object[] { Session, Code };
			string[] argargName = new string[] { "Session", "Code" };
			bool[] argArgumentCopyBack = new bool[] { true, true };
			object obj = NewLateBinding.LateGet(argobj, null, argMemberName, argArguments, argargName, null, argArgumentCopyBack);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				Code = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
			return Conversions.ToString(obj);
		}

		/// <summary>
		/// Reports whether the component marks the named entity as restricted.
		/// </summary>
		public static bool IsEntityRestricted(ref AuthenticationData AuthenticationData, string EntityName)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "IsEntityRestricted";
			object[] argArguments = new object[] { Session, EntityName };
			bool[] argArgumentCopyBack = new bool[] { true, true };
			// With no name array, Session and EntityName bind by position, first and second.
			object obj = NewLateBinding.LateGet(argobj, null, argMemberName, argArguments, null, null, argArgumentCopyBack);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				EntityName = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
			// The result goes through string before the boolean parse. A reply of "True" or "0"
			// converts, while text that is neither a boolean word nor a number throws
			// InvalidCastException.
			return Conversions.ToBoolean(Conversions.ToString(obj));
		}

		/// <summary>
		/// Same shape as IsEntityRestricted, but the result is converted to bool directly without a
		/// string step.
		/// </summary>
		public static bool IsExtensionRestricted(ref AuthenticationData AuthenticationData, string ExtensionName)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "IsExtensionRestricted";
			object[] argArguments = new object[] { Session, ExtensionName };
			bool[] argArgumentCopyBack = new bool[] { true, true };
			object tempLateGet = NewLateBinding.LateGet(argobj, null, argMemberName, argArguments, null, null, argArgumentCopyBack);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				ExtensionName = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
			return Conversions.ToBoolean(tempLateGet);
		}

		/// <summary>
		/// Sends the preference's Code and Value and returns the component's result as an int.
		/// </summary>
		public static int AddProjPreference(ref AuthenticationData AuthenticationData, ref Preference Preference)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "AddProjPref";
			object[] argArguments = new object[] { Session, Preference.Code, Preference.Value };
			string[] argargName = new string[] { "Session", "Code", "Value" };
			bool[] argArgumentCopyBack = new bool[] { true, true, true };
			object obj = NewLateBinding.LateGet(argobj, null, argMemberName, argArguments, argargName, null, argArgumentCopyBack);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				// Preference is passed by ref, so Code and Value rewritten by the component flow
				// back to the caller's preference.
				Preference.Code = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
			if (argArgumentCopyBack[2])
			{
				Preference.Value = (string)Conversions.ChangeType(argArguments[2], typeof(string));
			}
			// Conversions.ToInteger accepts numeric values and numeric strings, so a reply of "42"
			// yields 42.
			return Conversions.ToInteger(obj);
		}

		/// <summary>
		/// Removes a project-scoped preference by code. Code is ref, so a value the component
		/// rewrites replaces the caller's string.
		/// </summary>
		public static void DeleteProjectPreference(ref AuthenticationData AuthenticationData, ref string Code)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "DeleteProjPref";
			object[] argArguments = new object[] { Session, Code };
			string[] argargName = new string[] { "Session", "Code" };
			bool[] argArgumentCopyBack = new bool[] { true, true };
			NewLateBinding.LateCall(argobj, null, argMemberName, argArguments, argargName, null, argArgumentCopyBack, true);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				Code = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
		}

		/// <summary>
		/// User-scoped counterpart of DeleteProjectPreference. It sends only Session and Code, and
		/// no UserId, unlike AddUserPreference.
		/// </summary>
		public static void DeleteUserPreferenceByCode(ref AuthenticationData AuthenticationData, ref string Code)
		{
			var Session = PersonManager.GetSession(AuthenticationData);
			object argobj = Interaction.CreateObject("lormeTro.Preferences", "");
			string argMemberName = "DeleteUserPref";
			object[] argArguments = new object[] { Session, Code };
			string[] argargName = new string[] { "Session", "Code" };
			bool[] argArgumentCopyBack = new bool[] { true, true };
			NewLateBinding.LateCall(argobj, null, argMemberName, argArguments, argargName, null, argArgumentCopyBack, true);
			if (argArgumentCopyBack[0])
			{
				Session = argArguments[0];
			}
			if (argArgumentCopyBack[1])
			{
				Code = (string)Conversions.ChangeType(argArguments[1], typeof(string));
			}
		}
	}

}
