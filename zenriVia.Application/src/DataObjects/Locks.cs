/*
 * Pairs an entity code with an integer key as a plain settable holder with no logic; after the
 * empty constructor the code is null and FKId is 0 until assigned.
 */
namespace zenriVia.Application.DataObjects
{
    public class Locks
    {
        #region Constructor

        public Locks()
        {
        }

        #endregion

        #region Fields, Properties, and Methods

        private string m_strEntityCode;
        public string EntityCode
        {
            get
            {
                return m_strEntityCode;
            }
            set
            {
                m_strEntityCode = value;
            }
        }


        private int m_lngFKId;
        public int FKId
        {
            get
            {
                return m_lngFKId;
            }
            set
            {
                m_lngFKId = value;
            }
        }

        #endregion
    }
}
