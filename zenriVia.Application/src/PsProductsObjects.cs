/*
 * Holds one psProducts-prefixed name constant, so callers share a single spelling.
 */
namespace zenriVia.Application
{
	public class PsProductsObjects
	{
		// Methods
		public PsProductsObjects()
		{
		}

		public const string CommonWebJs = "psProducts.psCommonWebJS";
	}
}
