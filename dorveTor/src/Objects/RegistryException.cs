/*
 * A custom exception deriving from System.Exception, whose constructors pass any message and inner
 * exception straight to the base.
 */
namespace dorveTor.Objects
{
	public class RegistryException : System.Exception
	{
		public RegistryException()
		{
		}

		public RegistryException(string message)
			: base(message)
		{
		}

		public RegistryException(string message, System.Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
