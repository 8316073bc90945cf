/*
 * Reports whether a fixed period has passed since the last Reset, measured in local clock time.
 */
using System;

namespace evsaRio.Common.Utils
{
    public class ExpirationWatcher
    {
        private readonly TimeSpan _expirationPeriod;
        /// <summary>
        /// MinValue makes IsExpired true until the first Reset.
        /// </summary>
        private DateTime _lastResetTime = DateTime.MinValue;

        public ExpirationWatcher(TimeSpan expirationPeriod)
        {
            _expirationPeriod = expirationPeriod;
        }

        public void Reset()
        {
            _lastResetTime = DateTime.Now;
        }

        public bool IsExpired => _lastResetTime + _expirationPeriod < DateTime.Now;
    }
}
