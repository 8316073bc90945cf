using System;

namespace ralbeRio.Service.Entity.Common.Attributes
{
    /// <summary>
    /// Denotes a property to be custom field(s) in requests/response DTO.
    /// Custom fields must be already defined in the server. This means the user has to create custom fields
    /// and map them to the respective test case properties first in the server (through the Entity Manager in the product UI) and then
    /// it can be returned in the response.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    [Serializable]
    public sealed class CustomFieldsAttribute : Attribute
    {
        /// <summary>
        /// The attribute carries no data. Code that looks for it uses it only to tell custom-field
        /// properties apart.
        /// </summary>
        public CustomFieldsAttribute()
        {
        }
    }
}
