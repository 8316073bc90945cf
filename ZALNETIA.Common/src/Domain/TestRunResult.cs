/*
 * Records the outcome of one step within a test run item, keyed by TestRunItemId and TestRunId and
 * pointing at its source step through TestStepId. Equals and GetHashCode use the same seven
 * fields, so equal results always share a hash code. The == and != operators go through the same
 * comparison. None of its properties carry the NonAuditable attribute.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestRunResult : IIdentifiableEntity<int>, IEntity, IProjectSpecificDomainEntity, IHasStatusCode, IHasTestRunId
    {
        public int Id { get; set; }
        public int TestRunItemId { get; set; }
        public int TestRunId { get; set; }
        public int Seq { get; set; }
        public bool IsStoppedOnFail { get; set; }
        public string StatusCode { get; set; }
        public string Step { get; set; }
        public string ExpectedResult { get; set; }
        public string ActualResult { get; set; }
        public int TestStepId { get; set; }
        public int ProjectId { get; set; }
        public int? IterationCnt { get; set; }
        public bool IsTokenized { get; set; }
        public string StepCriteria { get; set; }

        protected bool Equals(TestRunResult other)
        {
            // Id, TestRunItemId, TestRunId, ProjectId, IterationCnt, IsTokenized and StepCriteria
            // are ignored. As a result, the same step recorded in two different runs compares
            // equal when Seq, status, the three texts and TestStepId all match.
            return Seq == other.Seq && string.Equals(StatusCode, other.StatusCode) && IsStoppedOnFail.Equals(other.IsStoppedOnFail) && string.Equals(Step, other.Step) && string.Equals(ExpectedResult, other.ExpectedResult) && string.Equals(ActualResult, other.ActualResult) && TestStepId == other.TestStepId;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            if (obj.GetType() != GetType()) return false;
            return Equals((TestRunResult)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the products wrap on overflow instead of throwing. Starting from
            // 0 and Seq 5, the first two steps give 0 ^ 5 = 5. A null string contributes 0.
            unchecked
            {
                var hashCode = 0;
                hashCode = (hashCode * 397) ^ Seq;
                hashCode = (hashCode * 397) ^ (StatusCode != null ? StatusCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsStoppedOnFail.GetHashCode();
                hashCode = (hashCode * 397) ^ (Step != null ? Step.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ExpectedResult != null ? ExpectedResult.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ActualResult != null ? ActualResult.GetHashCode() : 0);
                // TestStepId is folded in last. Changing any of the seven fields after the result
                // is stored as a hash set member or dictionary key leaves it filed under its old
                // hash.
                hashCode = (hashCode * 397) ^ TestStepId;
                return hashCode;
            }
        }


        public static bool operator ==(TestRunResult left, TestRunResult right)
        {
            // Both null gives true and exactly one null gives false, without reaching the instance
            // Equals.
            return Equals(left, right);
        }

        public static bool operator !=(TestRunResult left, TestRunResult right)
        {
            return !Equals(left, right);
        }
    }
}
