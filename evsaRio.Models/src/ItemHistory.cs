using System;

namespace evsaRio.Models
{
    /// <summary>
    /// One field change of a product entity, read from its history (or made from its current
    /// values when the whole entity is sent).
    /// </summary>
    public class ItemHistory
    {
        public string FieldName { get; set; }
        public DateTime DateCreated { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
    }
}
