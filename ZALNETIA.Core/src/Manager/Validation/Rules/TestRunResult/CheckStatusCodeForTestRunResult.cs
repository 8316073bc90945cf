namespace ZALNETIA.Core.Manager.Validation.Rules.TestRunResult
{
    using System;
    using System.Collections.Generic;

    using ZALNETIA.Common.Domain;

    using Domain = ZALNETIA.Common.Domain;

    /// <summary>
    /// The check status code for test run result.
    /// </summary>
    public class CheckStatusCodeForTestRunResult : ValidationsBase<Domain.TestRunResult>
    {
        #region Fields

        /// <summary>
        /// The _status codes.
        /// </summary>
        private readonly List<string> _statusCodes = new List<string> { "awaiting run", "failed", "passed", "skipped", "n/a", "blocked" };

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// The check.
        /// </summary>
        /// <param name="newEntity">
        /// The new entity.
        /// </param>
        /// <param name="oldEntity">
        /// The old entity.
        /// </param>
        /// <exception cref="Exception">
        /// On any violation.
        /// </exception>
        public override void Check(Domain.TestRunResult newEntity, Domain.TestRunResult oldEntity)
        {
            if (newEntity == null)
            {
                return;
            }

            // An unchanged status code on update is accepted as is, even if it is no longer in the
            // list below.
            if (oldEntity != null && newEntity.StatusCode == oldEntity.StatusCode)
            {
                return;
            }

            // The match ignores case, e.g. "Passed" and "N/A" pass. A null status code on a new
            // entity throws here, since ToLower is called on it.
            if (!_statusCodes.Contains(newEntity.StatusCode.ToLower()))
            {
                throw new Exception($"Invalid Status Code ('{newEntity.StatusCode}'), please try again.");
            }
        }

        #endregion
    }
}
