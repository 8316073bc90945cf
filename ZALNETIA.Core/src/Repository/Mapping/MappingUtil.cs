using System.Collections.Generic;
using ServiceStack.Text;
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    /// <summary>
    /// Resolvers for the test set item parameters, which the domain holds as a name/value
    /// dictionary and the TestSetItems table holds as one JSON text column.
    /// </summary>
    public static class MappingUtil
    {
        /// <summary>
        /// Null parameters are stored as null, not as "null" or "{}".
        /// </summary>
        public static string MapSerializeObject(TestSetItem source, TableTestSetItem destination)
        {
            return source.TestSetItemParams == null ? null : source.TestSetItemParams.ToJson();
        }

        public static string MapSerializeObject(TestSetItem source, ViewTestSetItem destination)
        {
            return source.TestSetItemParams == null ? null : source.TestSetItemParams.ToJson();
        }

        /// <summary>
        /// Empty or unreadable text gives null, as does a null column.
        /// </summary>
        public static Dictionary<string, string> MapDeserializeObject(TableTestSetItem source, TestSetItem destination)
        {
            return string.IsNullOrEmpty(source.TestSetItemParams) ? null : source.TestSetItemParams.FromJsonSafe<Dictionary<string, string>>();
        }

        public static Dictionary<string, string> MapDeserializeObject(ViewTestSetItem source, TestSetItem destination)
        {
            return string.IsNullOrEmpty(source.TestSetItemParams) ? null : source.TestSetItemParams.FromJsonSafe<Dictionary<string, string>>();
        }
    }
}
