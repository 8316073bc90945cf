/*
 * Plain holder of the values for adding one test to a test set. It has no data-contract attributes
 * and no logic. Its TestParams map is null until assigned.
 */
namespace ralbeRio.Service.Entity.UI.TestSetItem
{
    using System.Collections.Generic;

    public class TestSetItemForAdd
    {
        public int TestId { get; set; }

        public bool IsTestSetItemActive { get; set; }

        public bool IsStoppedOnFail { get; set; }

        public int AssigneeUserId { get; set; }

        public int? DefaultHostId { get; set; }

        public int Seq { get; set; }

        public Dictionary<string, string> TestParams { get; set; }
    }
}
