/*
 * Builds alert subject strings, either from a rule, an action and a titled entity, or from a test
 * run id alone.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Core.Contracts.Manager.BizLogic
{
    public interface IAlertSubjectGenerator
    {
        /// <summary>
        /// ColName defaults to an empty string.
        /// </summary>
        string GetSubject<TEntity>(AlertRule rule, AlertAction action, TEntity entity, string ColName = "")
            where TEntity : class, IEntity, IIdentifiableEntity<int>, IHasTitle;

        string GetTestRunSubject(int testRunId);
    }
}
