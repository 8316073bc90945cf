/*
 * Describes one step of an exploratory test and gives it value equality over its content. Equals
 * and GetHashCode read the same six fields: Seq, StatusCode, IsStoppedOnFail, Step, ExpectedResult
 * and ActualResult. Because of that, equal steps always hash alike, and the == and != operators
 * use the same comparison.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class ExploratoryTestStep : IIdentifiableEntity<int>, IEntity, IProjectSpecificDomainEntity, IHasStatusCode, IHasTestId, IHasUserId
    {
        [NonAuditable] public int Id { get; set; }

        [NonAuditable] public int TestId { get; set; }
        [NonAuditable] public int Seq { get; set; }
        [NonAuditable] public bool IsStoppedOnFail { get; set; }
        [NonAuditable] public string StatusCode { get; set; }
        [NonAuditable] public string Step { get; set; }
        [NonAuditable] public string ExpectedResult { get; set; }
        [NonAuditable] public string ActualResult { get; set; }

        [NonAuditable] public int ProjectId { get; set; }
        [NonAuditable] public int UserId { get; set; }

        /// <summary>
        /// Id, TestId, ProjectId and UserId are left out, so two steps with Ids 1 and 2 but the
        /// same Seq and texts compare equal. string.Equals is ordinal and treats two nulls as
        /// equal.
        /// </summary>
        protected bool Equals(ExploratoryTestStep other)
        {
            return Seq == other.Seq && string.Equals(StatusCode, other.StatusCode) && IsStoppedOnFail.Equals(other.IsStoppedOnFail) && string.Equals(Step, other.Step) && string.Equals(ExpectedResult, other.ExpectedResult) && string.Equals(ActualResult, other.ActualResult);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // This is an exact type match rather than an is test, so a subclass instance never
            // equals a base instance even when every compared field matches.
            if (obj.GetType() != GetType()) return false;
            return Equals((ExploratoryTestStep)obj);
        }

        public override int GetHashCode()
        {
            // unchecked lets the multiply by 397 wrap on overflow instead of throwing in a checked
            // build. With Seq 3, the first two steps give 0*397 ^ 3 = 0 ^ 3 = 3.
            unchecked
            {
                var hashCode = 0;
                hashCode = (hashCode * 397) ^ Seq;
                hashCode = (hashCode * 397) ^ (StatusCode != null ? StatusCode.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ IsStoppedOnFail.GetHashCode();
                hashCode = (hashCode * 397) ^ (Step != null ? Step.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ExpectedResult != null ? ExpectedResult.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (ActualResult != null ? ActualResult.GetHashCode() : 0);
                return hashCode;
            }
        }

        public static bool operator ==(ExploratoryTestStep left, ExploratoryTestStep right)
        {
            // The static object.Equals returns true for two nulls and false for one null before it
            // calls the override, so == never throws on null operands.
            return Equals(left, right);
        }

        public static bool operator !=(ExploratoryTestStep left, ExploratoryTestStep right)
        {
            return !Equals(left, right);
        }
    }
}
