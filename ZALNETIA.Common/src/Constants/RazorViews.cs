/*
 * Names of page views, partial views and two value-formatting entries, kept as strings so callers
 * share one spelling. A misspelled value surfaces only at run time, since the compiler never
 * checks what a string names.
 */
namespace ZALNETIA.Common.Constants
{
    public static class RazorViews
    {
        public const string PrinterPage = "PrinterPage";
        public const string ListingPrinterPage = "ListingPrinterPage";
        public const string AlertPage = "AlertPage";
        public const string EmailPage = "EmailPage";

        /// <summary>
        /// Most of these constants end in PartialView while their values drop that suffix; callers
        /// receive the value, not the constant's name.
        /// </summary>
        public const string EntityDetailsSectionPartialView = "EntityDetailsSection";
        public const string QrCodePartialView = "QrCode";
        public const string TakeMeTherePartialView = "TakeMeThereLink";
        public const string TestStepSectionPartialView = "TestStepSection";
        public const string ReleaseTraceabilitySectionPartialView = "ReleaseTraceabilitySection";
        public const string TestRunsLinkedWithTestSetSectionPartialView = "TestRunsLinkedWithTestSetSection";
        public const string TestsLinkedWithTestSetSectionPartialView = "TestsLinkedWithTestSetSection";
        public const string TestRunsByTestConfigSectionPartialView = "TestRunsByTestConfigSection";
        public const string TestRunItemsByTestRunsSectionPartialView = "TestRunItemsByTestRunsSection";
        /// <summary>
        /// This value lacks the Section ending that most of its neighbours carry, so it cannot be
        /// derived from the constant name.
        /// </summary>
        public const string TestSetsLinkedWithTestScheduleSectionPartialView = "TestSetsLinkedWithTestSchedule";
        public const string HistorySectionPartialView = "HistorySection";
        public const string ChartItemsPartialView = "ChartItemsSection";

        /// <summary>
        /// Unlike the other constants, these two values read as method names rather than view
        /// names.
        /// </summary>
        public const string FormattedValueForDateTime = "GetFormattedValueForDateTimeProp";
        public const string FormattedValueForDate = "GetFormattedValueForDateProp";

        public const string ErrorView = "Error";
    }
}
