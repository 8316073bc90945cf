/*
 * A name/value string pair, used as one entry of TestRunPostRequest.Parameters.
 */
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    public class TestRunParameter:IRequestDto
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
