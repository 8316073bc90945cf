using System.Collections.Generic;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO that supports custom fields to be passed on request/and or in responses.
    /// </summary>
    public interface ICustomFieldsDto : IProjectSpecificDto
    {
        /// <summary>
        /// A property marked with this attribute is an object type property that must hold custom field
        /// values. These custom fields don't exist by default, and must first be created and mapped to the test case's standard fields before
        /// being used here.
        ///
        /// Specify custom fields when creating or updating test cases. The API will only include custom fields already configured for the
        /// test case's current release or folder. Provide a string value on update. The API will take care of translating
        /// standard and custom field value types into their native format on the server.
        /// </summary>
        [CustomFields]
        IEnumerable<CustomField> CustomFields { get; set; }
    }
}
