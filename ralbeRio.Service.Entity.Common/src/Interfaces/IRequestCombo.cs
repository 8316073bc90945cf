namespace ralbeRio.Service.Entity.Common.Interfaces
{
    /// <summary>
    /// DTO specific to requests that return only basic information of an entity that can be displayed as a Combo Box list
    /// </summary>
    public interface IRequestCombo : IRequestDto
    {
        /// <summary>
        /// A search filter that we want to use for filtering the result of the combobox
        /// </summary>
        string Filter { get; set; }

        /// <summary>
        /// Show inactive test fields: defaults to false
        /// If isClosable is false, it will return only primary values, if true, will return both primary and secondary values
        /// </summary>
        bool? ShowInactive { get; set; }
    }
    
    /// <summary>
    /// DTO specific to requests that return only basic information of an entity that can be displayed as a Combo Box list
    /// </summary>
    public interface IRequestComboForLinking : IRequestDto
    {
        /// <summary>
        /// This mirrors IProjectSpecificDto.ProjectId but does not inherit from it.
        /// </summary>
        int ProjectId { get; set; }
        /// <summary>
        /// FolderId is nullable so the lookup can be limited to a folder or left unscoped.
        /// </summary>
        int? FolderId { get; set; }
        /// <summary>
        /// When DontShowClosed is true, closed items are left out of the linking list.
        /// </summary>
        bool DontShowClosed { get; set; }
        string Search { get; set; }
    }
}
