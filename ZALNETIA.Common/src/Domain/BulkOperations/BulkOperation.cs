using System;

namespace ZALNETIA.Common.Domain.BulkOperations
{
    /// <summary>
    /// A class representing the bulk operation scheduled by the user.
    /// </summary>
    public class BulkOperation
    {
        /// <summary>
        /// The action to perform.
        /// </summary>
        public BulkOperationActions Action { get; set; }

        /// <summary>
        ///The name of the field to change.
        /// </summary>
        public string FieldName { get; set; }

        /// <summary>
        ///The new value of the field.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The search query used to select the records to update.
        /// </summary>
        public string Search { get; set; }
    }
}
