/*
 * Special user ids; NoAccessUserId and Ignore are both -1, so they cannot be told apart by value.
 */
namespace ZALNETIA.Common.Constants
{
    public static class RequestContextConstants
    {
        public const int SystemUserId = 0;
        public const int NoAccessUserId = -1;
        public const int Ignore = -1;
    }
}
