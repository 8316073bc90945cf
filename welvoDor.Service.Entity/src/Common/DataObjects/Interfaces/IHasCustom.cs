namespace welvoDor.Service.Entity.Common.DataObjects.Interfaces
{
    using welvoDor.Service.Entity.Common.DTO.Types;

    /// <summary>
    /// Implemented by records that carry custom field values together with their labels, so both
    /// can be read and replaced as whole lists.
    /// </summary>
    public interface IHasCustom
    {
        /// <summary>
        /// Gets or sets CustomFields.
        /// </summary>
        ArrayOfString CustomFields { get; set; }

        /// <summary>
        /// Gets or sets CustomFieldNames.
        /// </summary>
        ArrayOfString CustomFieldNames { get; set; }
    }
}
