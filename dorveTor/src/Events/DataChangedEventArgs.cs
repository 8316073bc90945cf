using System;

namespace dorveTor.Events
{
    /// <summary>
    /// Carries the editor's "unsaved edits" flag with each DataChanged notice.
    /// </summary>
    public class DataChangedEventArgs : EventArgs
    {
        private readonly bool m_blnIsDataChanged;

        public DataChangedEventArgs(bool IsDataChanged)
        {
            m_blnIsDataChanged = IsDataChanged;
        }

        public bool IsDataChanged
        {
            get
            {
                return m_blnIsDataChanged;
            }
        }
    }
}
