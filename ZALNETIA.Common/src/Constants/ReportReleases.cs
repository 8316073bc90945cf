/*
 * Each nested class pairs a fixed Id with a display name for entries that stand for all, active or
 * inactive releases; the three Ids are distinct.
 */
namespace ZALNETIA.Common.Constants
{
    public static class ReportReleases
    {
        public static class AllActiveReleases
        {
            public const int Id = 9999998;
            public const string Name = "All Active Releases";
        }

        public static class AllInactiveReleases
        {
            public const int Id = 9999997;
            public const string Name = "All Inactive Releases";
        }

        public static class AllReleases
        {
            public const int Id = 9999999;
            public const string Name = "All Releases";
        }
    }
}
