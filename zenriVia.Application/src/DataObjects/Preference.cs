/*
 * Holds one preference as a code and value pair of strings, both null until set.
 */
namespace zenriVia.Application.DataObjects
{
    public class Preference
    {
        public Preference()
        {
        }

        #region "Properties"

        private string m_strCode;
        public string Code
        {
            get { return m_strCode; }
            set { m_strCode = value; }
        }

        private string m_strValue;
        public string Value
        {
            get { return m_strValue; }
            set { m_strValue = value; }
        }

        #endregion
    }
}
