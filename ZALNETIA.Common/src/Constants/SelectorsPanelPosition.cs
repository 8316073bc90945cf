/*
 * Five panel positions with explicit values that stay stable if stored as integers.
 */
namespace ZALNETIA.Common.Constants
{
    public enum SelectorsPanelPosition
    {
        /// <summary>
        /// Zero, so an unset value means Top.
        /// </summary>
        Top = 0,
        Left = 1,
        Right = 2,
        Sidebar = 3,
        Off = 4
    }
}
