/*
 * Holds folder id, filter id and search phrase as plain, unvalidated values.
 */
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestSetTestsFilters
    {
        public int FolderId { get; set; }
        public int FilterId { get; set; }

        public string SearchPhrase { get; set; }
    }
}
