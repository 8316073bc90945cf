/*
 * String names of gallery chart kinds, each value spelled exactly as its constant name, such as
 * "MSColumn3D". There is no Unknown entry, unlike the other chart constants.
 */
namespace ZALNETIA.Common.Constants
{
    public class GalleryItemTypes
    {
        public const string Pie2D = "Pie2D";
        public const string Pie3D = "Pie3D";
        public const string MSBar2D = "MSBar2D";
        public const string MSLine = "MSLine";
        public const string MSStackedLine = "MSStackedLine";
        public const string MSArea = "MSArea";
        public const string MSStackedArea = "MSStackedArea";
        public const string MSStackedColumn2D = "MSStackedColumn2D";
        public const string StackedColumn3D = "StackedColumn3D";
        public const string StackedBar2D = "StackedBar2D";
        public const string MSColumn3D = "MSColumn3D";
    }
}
