/*
 * Carries one validation message tied to a test by id, sequence number and name.
 */
namespace ZALNETIA.Common.Domain
{
    public class TestRunItemCustomFieldValidationResult : Contracts.IEntity
    {
        public int TestId { get; set; }

        public int TestSeq { get; set; }

        public string TestName { get; set; }

        public string Message { get; set; }
    }
}
