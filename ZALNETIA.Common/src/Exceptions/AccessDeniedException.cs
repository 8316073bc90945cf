/*
 * Serializable exception for denied access, built from a message alone or from a message plus an
 * inner exception.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
	[Serializable]
	public class AccessDeniedException : Exception
	{
		public AccessDeniedException(string message) : base(message)
		{}

		public AccessDeniedException(string message, Exception ext) : base(message, ext)
		{ }
	}
}
