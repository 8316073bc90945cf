/*
 * One name and value pair in RequestTestRunPost's Parameters array.
 */
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRuns
{
    public class TestRunParameter : IRequestDto
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
