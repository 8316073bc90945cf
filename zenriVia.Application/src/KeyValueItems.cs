/*
 * Wraps a list of KeyValueItem; no constructor creates it, so it stays null until a caller assigns
 * one.
 */
using System.Collections.Generic;

namespace zenriVia.Application
{
    public class KeyValueItems
    {
        #region Members

        List<KeyValueItem> _KeyValueItemList;

        #endregion

        #region Properties

        public List<KeyValueItem> KeyValueItemList
        {
            get { return _KeyValueItemList; }
            set { _KeyValueItemList = value; }
        }

        #endregion
    }
}
