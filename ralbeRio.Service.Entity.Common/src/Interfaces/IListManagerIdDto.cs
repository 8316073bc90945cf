namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to list manager combobox values
    /// </summary>
    public interface IListManagerIdDto
    {
        /// <summary>
        /// The unique identifier of the list manager entry
        /// </summary>
        int ListManagerId { get; set; }
    }
}
