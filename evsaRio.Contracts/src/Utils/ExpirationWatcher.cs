/*
 * Reports whether a fixed period has passed since the last Reset, measured with local
 * DateTime.Now.
 */
namespace evsaRio.Contracts.Utils
{
    public class ExpirationWatcher
    {
        private readonly System.TimeSpan _expirationPeriod;
        /// <summary>
        /// Because it starts at MinValue, IsExpired stays true until the first Reset for any
        /// positive period.
        /// </summary>
        private System.DateTime _lastResetTime = System.DateTime.MinValue;

        public ExpirationWatcher(System.TimeSpan expirationPeriod)
        {
            this._expirationPeriod = expirationPeriod;
        }
        public void Reset()
        {
            this._lastResetTime = System.DateTime.Now;
        }

        /// <summary>
        /// The comparison is strict. With a 60-second period and a reset at 12:00:00, IsExpired
        /// stays false through 12:01:00 and becomes true just after.
        /// </summary>
        public bool IsExpired => (this._lastResetTime + this._expirationPeriod) < System.DateTime.Now;
    }
}
