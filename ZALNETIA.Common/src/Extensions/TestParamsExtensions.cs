/*
 * Numbers test parameter definitions in array order starting at 1, so three items get orders 1, 2
 * and 3.
 */
using System.Linq;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Common.Extensions
{
	public static class TestParamsExtensions
	{
		public static void SetOrder(this TestParameterDefinition[] testParametersDefinition)
		{
			if (!testParametersDefinition.Any())
			{
				return;
			}

			int order = 1;
			foreach (var testParameter in testParametersDefinition)
			{
				testParameter.Order = order++;
			}
		}
	}
}
