/*
 * Checks the estimated start, finish and hours of a new or updated entity, treating
 * DateTime.MinValue as unset. Nothing is checked until EstFinish is set; then EstStart must also
 * be set and must not be later than EstFinish.
 */
namespace ZALNETIA.Core.Manager.Validation.Rules.IHasPlanning
{
    using System;

    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Common.Domain.Interface;

    public class CheckEstStartAndEstFinish<TEntity>
        : ValidationsBase<TEntity>
        where TEntity : IHasPlanning, IEntity
    {
        public CheckEstStartAndEstFinish() { }


        public override void Check(TEntity newEntity, TEntity oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            if (newEntity.EstFinish != DateTime.MinValue)
            {
                if (newEntity.EstStart == DateTime.MinValue)
                {
                    throw new Exception(
                        "The Estimate Finish value is specified, but the Estimate Start value is not specified, please try again.");
                }

                if (newEntity.EstFinish < newEntity.EstStart)
                {
                    throw new Exception(
                        "Estimate Finish must be a later date than Estimate Start, please try again.");
                }

                // On a single instant the hours may not exceed 24: with EstStart equal to
                // EstFinish, EstHrs of 24 passes and 25 throws. DateTime equality compares the
                // full value including time, so different times on one day do not count as equal.
                if (newEntity.EstFinish == newEntity.EstStart && newEntity.EstHrs > 24)
                {
                    throw new Exception(
                        "If Estimate Finish equals Estimate Start, then Estimate Hours must be less than 24, please try again.");
                }
            }
        }
    }
}
