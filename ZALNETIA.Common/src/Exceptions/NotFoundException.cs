/*
 * Serializable exception for a missing item, built from a message and optionally an inner
 * exception.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
	[Serializable]
	public class NotFoundException : Exception
	{
		public NotFoundException(string message) : base(message)
		{}

		public NotFoundException(string message, Exception ext) : base(message, ext)
		{ }
	}
}
