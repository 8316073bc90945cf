/*
 * Serializable exception for dependency-resolution failures, built from a message alone or from a
 * message plus an inner exception.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
	[Serializable]
	public class ResolvingDependencyException : Exception
	{
		public ResolvingDependencyException(string message)
			: base(message)
		{ }

		public ResolvingDependencyException(string message, Exception innerException)
			: base(message, innerException)
		{ }
	}
}
