using System.Collections.Generic;
using ServiceStack.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Reads the run parameters that TestRunProfile finds in the TestRunParams column: JSON text
    /// of the name/value list, the form the test and test set parameters are stored in.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Empty or unreadable text gives an empty list.
        /// </summary>
        public static List<TestParameterValue> DeserializeParamString(string paramString)
        {
            if (string.IsNullOrEmpty(paramString))
            {
                return new List<TestParameterValue>();
            }

            return paramString.FromJsonSafe<List<TestParameterValue>>() ?? new List<TestParameterValue>();
        }
    }

    /// <summary>
    /// Writes the run parameters into the TestRunParams column; the reverse of
    /// Helper.DeserializeParamString.
    /// </summary>
    internal static class DataHelpers
    {
        /// <summary>
        /// Null or an empty list is stored as null.
        /// </summary>
        public static string SerializeParamString(List<TestParameterValue> parameters)
        {
            return parameters == null || parameters.Count == 0 ? null : parameters.ToJson();
        }
    }
}
