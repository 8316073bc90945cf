/*
 * Checks the actual start, finish and hours of a new or updated entity, treating DateTime.MinValue
 * as unset. Nothing is checked until ActFinish is set; then ActStart must also be set and must not
 * be later than ActFinish.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;

    public class CheckActStartAndActFinish<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : IHasPlanning, IEntity
    {
        public CheckActStartAndActFinish() { }

        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (newEntity.ActFinish != DateTime.MinValue)
            {
                if (newEntity.ActStart == DateTime.MinValue)
                {
                    throw new Exception(
                        "The Actual Finish value is specified, but the Actual Start value is not specified, please try again.");
                }

                if (newEntity.ActFinish < newEntity.ActStart)
                {
                    throw new Exception(
                        "Actual Finish must be a later date than Actual Start, please try again.");
                }

                // On a single instant the hours may not exceed 24: with ActStart equal to
                // ActFinish, ActHrs of 24 passes and 25 throws. DateTime equality compares the
                // full value including time, so different times on one day do not count as equal.
                if (newEntity.ActFinish == newEntity.ActStart && newEntity.ActHrs > 24)
                {
                    throw new Exception(
                        "If the Actual Finish value equals the Actual Start value, then the Actual Hours value must be less than 24, please try again.");
                }
            }
        }
    }
}
