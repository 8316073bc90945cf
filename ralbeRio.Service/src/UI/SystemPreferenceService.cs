/*
 * Reads and writes the system preferences of the current request's department. Get collects each
 * setting from the preference, app-setting, department and combobox managers and maps them into
 * one response. Post writes only the fields the request supplies. Some values are inverted between
 * storage and the API, and escalation work days are stored as a list of booleans in days-combobox
 * order but exposed as an array of non-working day values. The two private helpers convert between
 * those forms, so both rely on the days combobox returning its entries in the same order on every
 * call.
 */
using System;
using System.Linq;
using ralbeRio.Service.Common;
using ZALNETIA.Common.Contracts;
using ralbeRio.Service.Entity.UI.SystemPreference;
using ralbeRio.Service.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Common.Constants;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Both public methods run their work as lambdas passed to the base class's ExecuteRequest, so
    /// the base class handles the request around them.
    /// </summary>
    public class SystemPreferenceService : SecureRequestServiceBase
    {
        /// <summary>
        /// Supplies the DeptId that scopes every read and write, except the keep-me-signed-in app
        /// setting, which is saved without a department id.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IDeptManager _deptManager;
        private readonly IAppSettingManager _appSettingManager;
        private readonly IComboboxManager _comboboxManager;
        private readonly ICompanyManager _companyManager;

        public SystemPreferenceService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IPreferenceManager preferenceManager,
            IDeptManager deptManager,
            IAppSettingManager appSettingManager,
            IComboboxManager comboboxManager,
            ICompanyManager companyManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext,
                qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _preferenceManager = preferenceManager;
            _deptManager = deptManager;
            _appSettingManager = appSettingManager;
            _comboboxManager = comboboxManager;
            _companyManager = companyManager;

        }

        public SystemPreferenceResponse Get(SystemPreferenceGetRequest request)
        {
            // Reads every setting fresh on each call and returns them together; no values are
            // cached here.
            return ExecuteRequest<SystemPreferenceGetRequest, SystemPreferenceResponse>(request, r =>
            {
                // The department id is read once, so every lookup below uses the same department.
                var deptId = _requestContext.DeptId;
                var dept = _deptManager.Get(deptId);
                var hideCompanyLogoOption = _preferenceManager.GetHideCompanyLogo(deptId);
                // Each call returns that department's rich-text-editor flag for one entity code;
                // the "other" flag below is read through its own method.
                var agileTasks = _preferenceManager.GetRichTextEditorEnabled(EntityCode.AgileTask, deptId);
                var testConfigurations = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TestConfiguration, deptId);
                var defects = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Defect, deptId);
                var listManagerValues = _preferenceManager.GetRichTextEditorEnabled(EntityCode.ListManagerValue, deptId);
                var releases = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Release, deptId);
                var requirements = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Requirement, deptId);
                var tests = _preferenceManager.GetRichTextEditorEnabled(EntityCode.Test, deptId);
                var testSteps = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TestStep, deptId);
                var testSets = _preferenceManager.GetRichTextEditorEnabled(EntityCode.TestSet, deptId);
                var other = _preferenceManager.GetRichTextEditorEnabledForOther(deptId);
                var textFieldHeight = _preferenceManager.GetTextEditorHeight(deptId);
                var publicUsersList = _preferenceManager.GetShowUsersOnThisProject(deptId);
                // The stored app setting says whether to show the save-password option, and the
                // response asks whether to hide it, so the value is negated.
                var hideKeepMeSignedIn = !_appSettingManager.GetShowLoginSavePassword();
                var autoLogOffValue = _preferenceManager.GetAuthSessionTimeout(deptId);
                // The stored timeout is matched to a combobox option by its string form. For
                // example, a stored value of 30 selects the option whose Value is "30".
                var autoLogOffCombo = _comboboxManager.GetComboboxValuesForAutoLogOff()
                    .FirstOrDefault(x => x.Value == autoLogOffValue.ToString());
                var testImportLineBreaks = _preferenceManager.GetImportTestStepsLineBreaks(deptId);
                // The stored boolean selects one of two profile options: true picks
                // "MultipleStepsInCell" and false picks "OneRowPerStep".
                var testImport = _comboboxManager.GetComboboxValuesForTestImportProfile().FirstOrDefault(x=>x.Value== (testImportLineBreaks ? "MultipleStepsInCell" : "OneRowPerStep"));
                // Storage records whether a configuration is required, and the response says
                // whether a run may start without one, hence the negation.
                var runConfiguration = !_preferenceManager.GetTestRunConfigurationRequired(deptId);
                var actualResults = _preferenceManager.GetTestRunsIsActualResultRequired(deptId);
                var criteria = _preferenceManager.GetTestStepsCriteriaFieldEnabled(deptId);
                // Both work-day sequences are materialized because the conversion helper takes a
                // List<bool> and indexes into it.
                var workDaysListEmail = _preferenceManager.GetEscalationEngineWorkDaysEmail(deptId).ToList();
                var workDaysListRulesFired = _preferenceManager.GetEscalationEngineWorkDaysRulesFired(deptId).ToList();

                // The two combobox selections are copied into new ComboboxItem objects that carry
                // only Value and Caption.
                return new SystemPreferenceResponse
                {
                    CompanyName = dept.CompanyName,
                    HideCompanyLogo = hideCompanyLogoOption,
                    AgileTasksRte = agileTasks,
                    TestConfigurationsRte = testConfigurations,
                    DefectsRte = defects,
                    ListManagerRte = listManagerValues,
                    ReleasesRte = releases,
                    RequirementsRte = requirements,
                    TestsRte = tests,
                    TestStepsRte = testSteps,
                    TestSetsRte = testSets,
                    OtherRte = other,
                    TextFieldHeight = textFieldHeight,
                    PublicUsersList = publicUsersList,
                    HideKeepMeSignedIn = hideKeepMeSignedIn,
                    AutoLogOff = new ComboboxItem
                    {
                        Value = autoLogOffCombo.Value,
                        Caption = autoLogOffCombo.Caption
                    },
                    EscalationNonWorkingDaysEmail = GetNonWorkingDaysFromWorkingDays(workDaysListEmail),
                    EscalationNonWorkingDaysRulesFired = GetNonWorkingDaysFromWorkingDays(workDaysListRulesFired),
                    TestImportProfile = new ComboboxItem
                    {
                        Value = testImport.Value,
                        Caption = testImport.Caption
                    },
                    StartWithoutTestConfiguration = runConfiguration,
                    ActualResultsRequired = actualResults,
                    ShowCriteria = criteria
                };
            });

        }

        /// <summary>
        /// Works as a partial update. A null nullable field or a blank string skips its setting, so
        /// omitted preferences keep their stored values.
        /// </summary>
        public void Post(SystemPreferencePostRequest request)
        {
            ExecuteRequest<SystemPreferencePostRequest>(request,r =>
            {
                var deptId = _requestContext.DeptId;
                // The department is loaded only to find its CompanyId when the company name
                // changes.
                var dept = _deptManager.Get(deptId);

                if (!string.IsNullOrWhiteSpace(r.CompanyName))
                {
                    var company = _companyManager.Get(dept.CompanyId);
                    // The company is updated only when the name actually differs, so an unchanged
                    // name causes no write.
                    if (r.CompanyName != company.CompanyName)
                    {
                        company.CompanyName = r.CompanyName;
                        _companyManager.Update(company);
                    }
                    
                }

                if (r.HideCompanyLogo != null)
                {
                    _preferenceManager.SaveHideCompanyLogo(r.HideCompanyLogo.Value, deptId);
                }

                if (r.AgileTasksRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.AgileTasksRte.Value, EntityCode.AgileTask, deptId);
                }

                if (r.TestConfigurationsRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.TestConfigurationsRte.Value, EntityCode.TestConfiguration, deptId);
                }

                if (r.DefectsRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.DefectsRte.Value, EntityCode.Defect, deptId);
                }

                if (r.ListManagerRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.ListManagerRte.Value, EntityCode.ListManagerValue, deptId);
                }

                if (r.ReleasesRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.ReleasesRte.Value, EntityCode.Release, deptId);
                }

                if (r.RequirementsRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.RequirementsRte.Value, EntityCode.Requirement, deptId);
                }

                if (r.TestsRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.TestsRte.Value, EntityCode.Test, deptId);
                }

                if (r.TestStepsRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.TestStepsRte.Value,EntityCode.TestStep, deptId);
                }

                if (r.TestSetsRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabled(r.TestSetsRte.Value, EntityCode.TestSet, deptId);
                }

                if (r.OtherRte != null)
                {
                    _preferenceManager.SaveRichTextEditorEnabledForOther(r.OtherRte.Value, deptId);
                }

                if (r.TextFieldHeight != null)
                {
                    _preferenceManager.SaveTextEditorHeight(r.TextFieldHeight.Value, deptId);
                }

                if (r.PublicUsersList != null)
                {
                    _preferenceManager.SaveShowUsersOnThisProject(r.PublicUsersList.Value, deptId);
                }

                // Inverted in the same way as in Get. Because the app setting takes no department
                // id, this change is not limited to the current department.
                if (r.HideKeepMeSignedIn != null)
                {
                    _appSettingManager.SaveShowLoginSavePassword(!r.HideKeepMeSignedIn.Value);
                }

                // The timeout is saved only if its string form matches an auto log-off option. Any
                // other value is ignored without an error.
                if (r.AutoLogOff != null && _comboboxManager.GetComboboxValuesForAutoLogOff()
                        .Any(x => x.Value == r.AutoLogOff.Value.ToString()))
                {
                    _preferenceManager.SaveAuthSessionTimeout(r.AutoLogOff.Value, deptId);
                }

                // Any non-blank profile other than exactly "MultipleStepsInCell" (case-sensitive)
                // is saved as false, which Get reports as "OneRowPerStep".
                if (!string.IsNullOrWhiteSpace(r.TestImportProfile))
                {
                    _preferenceManager.SaveImportTestStepsLineBreaks(r.TestImportProfile== "MultipleStepsInCell", deptId);
                }

                // Negated because storage holds "configuration required" while the request says
                // "start without configuration".
                if (r.StartWithoutTestConfiguration != null)
                {
                    _preferenceManager.SaveTestRunConfigurationRequired(!r.StartWithoutTestConfiguration.Value, deptId);
                }

                if (r.ActualResultsRequired != null)
                {
                    _preferenceManager.SaveTestRunsIsActualResultRequired(r.ActualResultsRequired.Value,deptId);
                }

                if (r.ShowCriteria != null)
                {
                    _preferenceManager.SaveTestStepsCriteriaFieldEnabled(r.ShowCriteria.Value, deptId);
                }

                // Converts the non-working day values into one working-day flag per combobox day
                // before saving.
                if (r.EscalationNonWorkingDaysEmail != null)
                {
                    var workingDays = GetWorkingDaysFromNonWorkingDays(r.EscalationNonWorkingDaysEmail);
                    _preferenceManager.SaveEscalationEngineWorkDaysEmail(workingDays, deptId);
                }

                if (r.EscalationNonWorkingDaysRulesFired != null)
                {
                    var workingDays = GetWorkingDaysFromNonWorkingDays(r.EscalationNonWorkingDaysRulesFired);
                    _preferenceManager.SaveEscalationEngineWorkDaysRulesFired(workingDays, deptId);
                }

            }); 
        }

        /// <summary>
        /// Returns one flag per days-combobox entry, in combobox order. A flag is true unless that
        /// entry's Value appears in nonWorkingDays. For example, with options A, B, C and input
        /// ["b"], the result is [true, false, true]. Values that match no option are ignored.
        /// </summary>
        private IEnumerable<bool> GetWorkingDaysFromNonWorkingDays(string[] nonWorkingDays)
        {
            var workDays = new List<bool>();
            foreach (var day in _comboboxManager.GetComboboxValuesForDaysRunField().ToList())
            {
                // The comparison ignores case and culture. A null array marks every day as
                // working.
                var notWorkingDay = (nonWorkingDays != null && nonWorkingDays.Any(x => string.Equals(x, day.Value, StringComparison.InvariantCultureIgnoreCase)));
                workDays.Add(!notWorkingDay);
            }
            return workDays;
        }

        /// <summary>
        /// The inverse of GetWorkingDaysFromNonWorkingDays: it returns the Value of each combobox
        /// day whose flag at the same position is false. For example, options A, B, C with flags
        /// [true, false] give ["B"]. Day C has no flag and is treated as working.
        /// </summary>
        private string[] GetNonWorkingDaysFromWorkingDays(List<bool> workDays)
        {
            var workList = new List<string>();
            var days = _comboboxManager.GetComboboxValuesForDaysRunField().ToList();
            foreach (var day in days)
            {
                // The position in the combobox list is what pairs each day with its flag in
                // workDays.
                var index = days.IndexOf(day);
                // The bounds check keeps ElementAt from throwing when the stored list is shorter
                // than the combobox list.
                if (workDays.Count - 1 >= index && !workDays.ElementAt(index))
                {
                    workList.Add(day.Value);
                }
            }
            return workList.ToArray();
        }
    }
}
