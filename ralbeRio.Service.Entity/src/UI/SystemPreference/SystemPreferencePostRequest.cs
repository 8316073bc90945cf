/*
 * Carries the POST body for /ui/systempreferences, the same route the GET request uses, told apart
 * only by the verb. IReturnVoid tells typed clients to expect no response object.
 */
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.SystemPreference
{
    [Api(Description = "SsoManagement service")]
    [Route("/ui/systempreferences", "POST")]
    public class SystemPreferencePostRequest : IRequestDto, ISecurityAdminDto, IReturnVoid
    {
        /// <summary>
        /// Nearly every setting is nullable, so a client can leave one out as null rather than send
        /// false or 0. What a null does is up to the code that handles the request.
        /// </summary>
        public string CompanyName { get; set; }
        public bool? HideCompanyLogo { get; set; }
        public bool? AgileTasksRte { get; set; }
        public bool? TestConfigurationsRte { get; set; }
        public bool? DefectsRte { get; set; }
        public bool? ListManagerRte { get; set; }
        public bool? ReleasesRte { get; set; }
        public bool? RequirementsRte { get; set; }
        public bool? TestsRte { get; set; }
        public bool? TestStepsRte { get; set; }
        public bool? TestSetsRte { get; set; }
        public bool? OtherRte { get; set; }
        public int? TextFieldHeight { get; set; }
        public bool? PublicUsersList { get; set; }
        public bool? HideKeepMeSignedIn { get; set; }
        /// <summary>
        /// AutoLogOff and TestImportProfile go in as a plain int and string, while
        /// SystemPreferenceResponse returns both as ComboboxItem objects.
        /// </summary>
        public int? AutoLogOff { get; set; }
        public string[] EscalationNonWorkingDaysEmail{ get; set; }
        public string[] EscalationNonWorkingDaysRulesFired{ get; set; }
        public string TestImportProfile { get; set; }
        public bool? StartWithoutTestConfiguration { get; set; }
        public bool? ActualResultsRequired { get; set; }
        public bool? ShowCriteria { get; set; }
    }
}
