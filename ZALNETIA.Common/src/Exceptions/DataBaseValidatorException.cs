/*
 * Serializable exception for database validation failures, built from a message alone or with an
 * inner exception.
 */
using System;

namespace ZALNETIA.Common.Exceptions
{
	[Serializable]
	public class DataBaseValidatorException : Exception
	{
		public DataBaseValidatorException(string message) : base(message)
		{
		}

		public DataBaseValidatorException(string message, Exception ext) : base(message, ext)
		{
		}
	}
}
