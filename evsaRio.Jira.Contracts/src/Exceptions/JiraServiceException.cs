/*
 * Exception type for Jira service failures, with the usual three constructors passing message and
 * inner exception to Exception.
 */
using System;

namespace evsaRio.Jira.Contracts.Exceptions
{
	public class JiraServiceException : Exception
	{
		public JiraServiceException()
		{
		}

		public JiraServiceException(string message)
			: base(message)
		{
		}

		public JiraServiceException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
