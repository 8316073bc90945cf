/*
 * Serializable exception for login failures, built from a message and optionally a wrapped inner
 * exception.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
	[Serializable]
	public class UserLoginException : Exception
	{
		public UserLoginException(string message)
			: base(message)
		{}

		public UserLoginException(string message, Exception exception)
			: base(message, exception)
		{ }
	}
}
