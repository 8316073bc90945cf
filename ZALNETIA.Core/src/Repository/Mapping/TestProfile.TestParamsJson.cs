using ServiceStack.Text;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Repository.Mapping
{
    public partial class TestProfile
    {
        /// <summary>
        /// The test parameter definitions are stored as one JSON text column; no parameters are
        /// stored as null.
        /// </summary>
        private static string MapTestParams(Test test)
        {
            return test.TestParams == null ? null : test.TestParams.ToJson();
        }
    }
}
