// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
namespace ServiceStack.ServiceInterface
{
	/// <summary>Session cookies and the cache key that a session is stored under.</summary>
	public class SessionFeature
	{
		/// <summary>Cookie of the temporary session id.</summary>
		public const string SessionId = "ss-id";

		/// <summary>Cookie of the permanent ("remember me") session id.</summary>
		public const string PermanentSessionId = "ss-pid";

		/// <summary>Cookie of the session options ("perm" selects the permanent id).</summary>
		public const string SessionOptionsKey = "ss-opt";

		/// <summary>Cache key of the session with that id: "urn:iauthsession:{sessionId}"; null for no id.</summary>
		public static string GetSessionKey(string sessionId)
		{
			return sessionId == null ? null : "urn:iauthsession:" + sessionId;
		}
	}
}
