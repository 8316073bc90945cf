/*
 * Holds one string key and one string value, with no validation; either may be null.
 */
namespace zenriVia.Application
{
    public class KeyValueItem
    {
        #region Members

        string _Key;
        string _Value;

        #endregion

        #region Properties

        public string Key
        {
            get { return _Key; }
            set { _Key = value; }
        }

        public string Value
        {
            get { return _Value; }
            set { _Value = value;}
        }

        #endregion

        #region Constructors

        public KeyValueItem()
        {
        }

        /// <summary>
        /// Assigns through the properties; the parameterless constructor leaves both null.
        /// </summary>
        public KeyValueItem(string key, string value)
        {
            Key = key;
            Value = value;
        }

        #endregion
    }
}
