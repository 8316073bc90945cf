/*
 * Holds the maximum file name length, in characters, as a shared limit.
 */
namespace ZALNETIA.Common.Constants
{
    public static class FieldsLengths
    {
        public const int FileNameMaxChars = 255;
    }
}
