using System.Collections.Generic;
using ServiceStack.Text;
using ZALNETIA.Common;

namespace ZALNETIA.Core.Repository.Mapping
{
    public partial class TestStepProfile
    {
        /// <summary>
        /// The called test's parameters are stored as JSON text; null stays null.
        /// </summary>
        private static string GetCallToTestParams(Dictionary<string, string> callToTestParams)
        {
            return callToTestParams == null ? null : callToTestParams.ToJson();
        }

        /// <summary>
        /// Reads the stored JSON text back; empty or unreadable text gives null.
        /// </summary>
        private static Dictionary<string, string> GetCallToTestParamsForJson(string callToTestParams)
        {
            return string.IsNullOrEmpty(callToTestParams) ? null : callToTestParams.FromJsonSafe<Dictionary<string, string>>();
        }
    }
}
