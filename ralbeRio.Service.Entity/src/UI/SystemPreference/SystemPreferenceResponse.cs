/*
 * Returns the system preferences for the GET on /ui/systempreferences, using the same property
 * names as SystemPreferencePostRequest.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SystemPreference
{
    [Api]
    public class SystemPreferenceResponse : IResponseDto
    {
        /// <summary>
        /// The flags and TextFieldHeight are non-nullable here, so a setting with no value comes
        /// back as false or 0 rather than null. CompanyName and the two arrays can still be null.
        /// </summary>
        public string CompanyName { get; set; }
        public bool HideCompanyLogo { get; set; }
        public bool AgileTasksRte { get; set; }
        public bool TestConfigurationsRte { get; set; }
        public bool DefectsRte { get; set; }
        public bool ListManagerRte { get; set; }
        public bool ReleasesRte { get; set; }
        public bool RequirementsRte { get; set; }
        public bool TestsRte { get; set; }
        public bool TestStepsRte { get; set; }
        public bool TestSetsRte { get; set; }
        public bool OtherRte { get; set; }
        public int TextFieldHeight { get; set; }
        public bool PublicUsersList { get; set; }
        public bool HideKeepMeSignedIn { get; set; }
        /// <summary>
        /// AutoLogOff and TestImportProfile are ComboboxItem objects here, unlike the int and
        /// string that the POST takes.
        /// </summary>
        public ComboboxItem AutoLogOff { get; set; }
        public string[] EscalationNonWorkingDaysEmail{ get; set; }
        public string[] EscalationNonWorkingDaysRulesFired{ get; set; }
        public ComboboxItem TestImportProfile { get; set; }
        public bool StartWithoutTestConfiguration { get; set; }
        public bool ActualResultsRequired { get; set; }
        public bool ShowCriteria { get; set; }
    }
}
