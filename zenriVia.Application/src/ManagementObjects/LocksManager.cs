/*
 * Wraps a lock check performed by a COM business object for a given entity and record.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace zenriVia.Application.ManagementObjects
{
	public class LocksManager
	{
		public LocksManager()
		{
		}

		/// <summary>
		/// Builds a session from the caller's authentication data and returns the COM object's
		/// answer for EntityCode and FKId converted to bool.
		/// </summary>
		public static bool CheckLock(DataObjects.AuthenticationData AuthenticationData, string EntityCode, int FKId)
		{
			dynamic oLocks = Interaction.CreateObject("lormeTro.Locks");
			dynamic session = PersonManager.GetSession(AuthenticationData);
			return Conversions.ToBoolean(oLocks.CheckLock(session, EntityCode, FKId));
		}
	}

}
