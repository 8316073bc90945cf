/*
 * Holds one step of a test with its text, expected result, Seq and stop-on-fail flag, plus display
 * names, a file count and call-to-test data. Equality and hashing use the same six fields: Id,
 * TestId, Seq, Step, ExpectedResult and IsStoppedOnFail.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestStep : IProjectSpecificDomainEntity, IHasTestId, IHasTitle,IIdentifiableEntity<int>, IEntity, IHasDateCreated, IHasDateUpdated, IHasUpdateUser, IHasCreator
    {
        [NonAuditable]
        public int Id { get; set; }

        [NonAuditable]
        public int TestId { get; set; }
        public string Title { get; set; }
        public int Seq { get; set; }
        public bool IsStoppedOnFail { get; set; }
        public string Step { get; set; }

        /// <summary>
        /// Steps and StepsExpanded both read Step, and their setters drop the value, so assignments
        /// to them are lost; write Step instead.
        /// </summary>
        [NonAuditable]
        public string Steps { get { return Step; } set { } }

        [NonAuditable]
        public string StepsExpanded { get { return Step; } set { } }

        [NonAuditable]
        public string ExpectedResultExpanded { get { return ExpectedResult; } set { } }

        public string ExpectedResult { get; set; }


        [NonAuditable]
        public DateTime DateCreated { get; set; }


        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        [NonAuditable]
        public int CreateUserId { get; set; }

        [NonAuditable]
        public int UpdateUserId { get; set; }

        [NonAuditable]
        public string ScriptName { get; set; }

        [NonAuditable]
        public int? NbrFiles { get; set; }

        [NonAuditable]
        public string CreateUserName { get; set; }

        [NonAuditable]
        public string UserName { get; set; }

        [NonAuditable]
        public int ProjectId { get; set; }

        [NonAuditable]
        public int ScriptSourceId { get; set; }

        //Call To Test
        public int CallToTestId { get; set; }

        [NonAuditable]
        public string CallToTestTitle { get; set; }

        public string StepCriteria { get; set; }

        public Dictionary<string, string> CallToTestParams { get; set; }

        /// <summary>
        /// Assumes other is not null, because the object overload below checks null and exact type
        /// first. Title, StepCriteria, CallToTestId and the name fields are ignored, so steps
        /// differing only there compare equal.
        /// </summary>
        protected bool Equals(TestStep other)
        {
            return Id == other.Id && TestId == other.TestId && Seq == other.Seq &&
                   string.Equals(Step, other.Step) && string.Equals(ExpectedResult, other.ExpectedResult) &&
                   IsStoppedOnFail == other.IsStoppedOnFail;
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // Exact runtime type match, so a derived-type instance never equals a TestStep even
            // with matching fields.
            if (obj.GetType() != GetType()) return false;
            return Equals((TestStep) obj);
        }

        /// <summary>
        /// Folds the six fields with multiply by 397 and XOR, wrapping on overflow. For Id 1,
        /// TestId 2, Seq 3: 397 XOR 2 is 399, then 399*397 = 158403, XOR 3 gives 158400. Because
        /// these fields are settable, changing one while the step is a hash key makes it
        /// unfindable.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = Id;
                hashCode = (hashCode*397) ^ TestId;
                hashCode = (hashCode*397) ^ Seq;
                hashCode = (hashCode*397) ^ (Step != null ? Step.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ (ExpectedResult != null ? ExpectedResult.GetHashCode() : 0);
                hashCode = (hashCode*397) ^ IsStoppedOnFail.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Static object.Equals gives true for two nulls and false when only one side is null,
        /// before reaching the overrides.
        /// </summary>
        public static bool operator ==(TestStep left, TestStep right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(TestStep left, TestStep right)
        {
            return !Equals(left, right);
        }
    }
}
