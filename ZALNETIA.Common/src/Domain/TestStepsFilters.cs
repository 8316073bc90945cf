/*
 * Holds folder, filter and test ids, each defaulting to zero.
 */
namespace ZALNETIA.Common.Domain
{
    public class TestStepsFilters
    {
        public int FolderId { get; set; }
        public int FilterId { get; set; }

        public int TestId { get; set; }
    }
}
