/*
 * Carries the outcome of one step of a test run item: its order (Seq), status code, step text, and
 * expected and actual results.
 */
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunResults
{
    public class TestRunResultResponseSingle : IResponseDto
    {
        public int Id { get; set; }
        public int TestRunItemId { get; set; }
        public int Seq { get; set; }
        public bool IsStoppedOnFail { get; set; }
        public string StatusCode { get; set; }
        public string Step { get; set; }
        public string StepCriteria { get; set; }
        public string ExpectedResult { get; set; }
        public string ActualResult { get; set; }
        public int TestStepId  { get; set; }
        public int ProjectId { get; set; }
        /// <summary>
        /// Nullable, so it is null when no iteration count is set.
        /// </summary>
        public int? IterationCnt { get; set; }
        public bool IsTokenized { get; set; }
    }
}
