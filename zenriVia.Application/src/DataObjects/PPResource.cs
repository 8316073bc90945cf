/*
 * Holds a resource for a project plan: a user id, a display name and a standard rate, with no
 * logic; values start at 0 or null.
 */
namespace zenriVia.Application.DataObjects
{
    public class PPResource
    {
        public PPResource()
        {
        }

        private int _UserId;
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }
        }

        private string _PersonName;
        public string PersonName
        {
            get
            {
                return _PersonName;
            }
            set
            {
                _PersonName = value;
            }
        }

        /// <summary>
        /// The rate is a bare decimal; no currency, time unit or rounding is kept with it here.
        /// </summary>
        private decimal _StandardRate;
        public decimal StandardRate
        {
            get
            {
                return _StandardRate;
            }
            set
            {
                _StandardRate = value;
            }
        }
    }
}
