namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to test step caller combobox requests
    /// </summary>
    /// <example>
    /// IRequestComboBox requestDto = new Test() {
    ///     ProjectId = 1, FolderId = 2, FilterId = 3, Filter = "Login", Limit = 20
    /// };
    /// </example>
    public interface IRequestCombobox : IRequestAll, IRequestDto, IFilterDto
    {
        /// <summary>
        /// The current selected project
        /// </summary>
        int ProjectId { get; set; }
        
        /// <summary>
        /// The current selected folder in the test model widget
        /// </summary>
        int? FolderId { get; set; }
        
        /// <summary>
        /// The current selected filter in the combobox widget
        /// </summary>
        int? FilterId { get; set; }
        
        /// <summary>
        /// Flag that determines if inactive items are also returned
        /// </summary>
        bool ShowInactive { get; set; }
    }
}
