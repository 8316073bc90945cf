/*
 * Declares reads and writes of stored Preference values, scoped by some mix of user, project and
 * department ids. Screen-state settings are also keyed by an EntityCode, or by a list type code
 * string. Their ForProjects and ForPersons variants take a department id in place of the project
 * id. Most settings form a Get and Save pair, where Save takes the value plus the scope that Get
 * takes. The value argument does not sit in the same position across pairs, and several Save
 * methods take two int arguments, so a swapped call still compiles.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IPreferenceManager : IManagerContract<Preference, int>
    {
        /// <summary>
        /// Takes a whole Dept object, while GetPreferenceForDepts takes an array of department ids.
        /// </summary>
        IEnumerable<Preference> GetPreferenceForDept(Dept department);
        IEnumerable<Preference> GetPreferenceForDepts(int[] deptsIds);
        /// <summary>
        /// deptId is nullable here, unlike in the other methods, so a caller can pass null for the
        /// department.
        /// </summary>
        Preference GetPreferenceByLevel(SettingLevel settingLevel, string settingName, int projId, int? deptId, int userId);
        /// <summary>
        /// These three take a preference list that is already loaded, not an id, so one department
        /// fetch can serve several flag checks.
        /// </summary>
        bool IsAdAuthEnabled(List<Preference> deptPreferences);
        bool IsAdAutoCreateUserEnabled(List<Preference> deptPreferences);
        /// <summary>
        /// Takes IList while the two above take List; an int overload further down reads by
        /// department id instead.
        /// </summary>
        bool IsAdvancedSecurityEnabled(IList<Preference> deptPreferences);
        /// <summary>
        /// The date format is scoped to the user only; SaveDateFormat takes the format string first
        /// and the user id second.
        /// </summary>
        string GetDateFormat(int userId);
        void SaveDateFormat(string dateFormat, int userId);
        /// <summary>
        /// Page size is keyed by EntityCode, project and user; the ForProjects and ForPersons pairs
        /// take a department instead of a project.
        /// </summary>
        void SavePageSize(EntityCode entityCode, int pageSize, int projId, int userId);
        int GetPageSize(EntityCode entityCode, int projId, int userId);
        void SavePageSizeForProjects(int pageSize, int deptId, int userId);
        int GetPageSizeForProjects(int deptId, int userId);
        void SavePageSizeForPersons(int pageSize, int deptId, int userId);
        int GetPageSizeForPersons(int deptId, int userId);

        /// <summary>
        /// Returns one id for a user and department. GetUiLastProjectsIds returns an int-to-int map
        /// for the user alone. SaveUiLastProjectId takes the project id first.
        /// </summary>
        int GetUiLastProjectId(int userId, int deptId);
        Dictionary<int, int> GetUiLastProjectsIds(int userId);
        /// <summary>
        /// Returns the user's last project ids as an int array, separate from GetLastProjectId
        /// further down, which returns a single int.
        /// </summary>
        int[] GetLastProjectsIds(int userId);
        void SaveUiLastProjectId(int projectId, int userId, int deptId);
        /// <summary>
        /// The release, folder and filter pairs share one shape: Get returns an int for EntityCode,
        /// user and project, and Save puts the id first.
        /// </summary>
        int GetLastRelease(EntityCode entityCode, int userId, int projId);
        void SaveLastRelease(int releaseId, EntityCode entityCode, int userId, int projId);
        int GetLastFolder(EntityCode entityCode, int userId, int projId);
        void SaveLastFolder(int folderId, EntityCode entityCode, int userId, int projId);
        int GetLastFilter(EntityCode entityCode, int userId, int projId);
        /// <summary>
        /// List variants take a listTypeCode string, while the Projects and Persons variants take a
        /// department instead of a project.
        /// </summary>
        int GetLastFilterForList(string listTypeCode, int userId, int projId);
        int GetLastFilterForProjects(int userId, int deptId);
        int GetLastFilterForPersons(int userId, int deptId);
        void SaveLastFilter(int filterId, EntityCode entityCode, int userId, int projId);
        void SaveLastFilterForList(int filterId, string listTypeCode, int userId, int projId);
        void SaveLastFilterForProjects(int filterId, int userId, int deptId);
        void SaveLastFilterForPersons(int filterId, int userId, int deptId);
        /// <summary>
        /// Sorting is a map from a string to a bool, and the Save methods take the same dictionary
        /// type, so a value read here can be written back unchanged.
        /// </summary>
        Dictionary<string, bool> GetSorting(EntityCode entityCode, int userId, int projId);
        Dictionary<string, bool> GetSortingForList(string listTypeCode, int userId, int projId);
        Dictionary<string, bool> GetSortingForProjects(int userId, int deptId);
        Dictionary<string, bool> GetSortingForPersons(int userId, int deptId);
        void SaveSorting(Dictionary<string, bool> sorting, EntityCode entityCode, int userId, int projId);
        void SaveSortingForList(Dictionary<string, bool> dictionary, string listTypeCode, int userId, int projId);
        void SaveSortingForProjects(Dictionary<string, bool> dictionary, int userId, int deptId);
        void SaveSortingForPersons(Dictionary<string, bool> dictionary, int userId, int deptId);
        /// <summary>
        /// SaveGrouping accepts any IEnumerable, but the list and persons variants need a List, so
        /// a lazy sequence must be turned into a List before those calls.
        /// </summary>
        void SaveGrouping(IEnumerable<GroupingItem> grouping, EntityCode entityCode, int userId, int projId);
        void SaveGroupingForList(List<GroupingItem> grouping, string listTypeCode, int userId, int projId);
        void SaveGroupingForPersons(List<GroupingItem> grouping, int userId, int deptId);
        IEnumerable<GroupingItem> GetGrouping(EntityCode entityCode, int userId, int projId);
        IEnumerable<GroupingItem> GetGroupingForList(string listTypeCode, int userId, int projId);
        IEnumerable<GroupingItem> GetGroupingForPersons(int userId, int deptId);
        /// <summary>
        /// The projects show-inactive pair takes an EntityCode with a department id, and the list
        /// Get takes a listTypeCode with a department id. The folder, release and listing pairs
        /// below take a project instead.
        /// </summary>
        void SaveProjectsShowInactive(EntityCode entityCode, bool value, int userId, int deptId);
        bool GetProjectsShowInactive(EntityCode entityCode, int userId, int deptId);
        bool GetProjectsShowInactiveForList(string listTypeCode, int userId, int deptId);
        void SaveFoldersShowInactive(EntityCode entityCode, bool value, int userId, int projId);
        bool GetFolderShowInactive(EntityCode entityCode, int userId, int projId);
        void SaveReleasesShowInactive(EntityCode entityCode, bool value, int userId, int projId);
        bool GetReleasesShowInactive(EntityCode entityCode, int userId, int projId);
        void SaveListingShowInactive(EntityCode entityCode, bool value, int userId, int projId);
        bool GetListingShowInactive(EntityCode entityCode, int userId, int projId);
        /// <summary>
        /// The listing Projects and Persons pairs use department scope, with the bool value first
        /// on Save.
        /// </summary>
        void SaveListingShowInactiveForProjects(bool value, int userId, int deptId);
        bool GetListingShowInactiveForProjects(int userId, int deptId);
        void SaveListingShowInactiveForPersons(bool value, int userId, int deptId);
        bool GetListingShowInactiveForPersons(int userId, int deptId);
        /// <summary>
        /// The rich text editor flag applies per EntityCode and department, with no user id; the
        /// ForOther pair is a separate setting keyed by department only.
        /// </summary>
        bool GetRichTextEditorEnabled(EntityCode entityCode, int deptId);
        bool GetRichTextEditorEnabledForList(string listTypeCode, int deptId);
        void SaveRichTextEditorEnabled(bool value, EntityCode entityCode, int deptId);
        bool GetRichTextEditorEnabledForOther(int deptId);
        void SaveRichTextEditorEnabledForOther(bool value, int deptId);
        /// <summary>
        /// The department-wide flags from here take only deptId, with the value first on Save.
        /// </summary>
        bool GetHideCompanyLogo(int deptId);
        void SaveHideCompanyLogo(bool value, int deptId);
        bool GetShowUsersOnThisProject(int deptId);
        void SaveShowUsersOnThisProject(bool value, int deptId);
        bool GetImportTestStepsLineBreaks(int deptId);
        void SaveImportTestStepsLineBreaks(bool value, int deptId);
        /// <summary>
        /// Overloaded on EntityCode or a plain string code. The Save overloads put the int value
        /// between the code and userId. For example, SaveCountColumnsEdit(code, userId, value)
        /// compiles even though it swaps the two ints.
        /// </summary>
        int GetCountColumnsEdit(EntityCode entityCode, int userId);
        int GetCountColumnsEdit(string entityCode, int userId);
        void SaveCountColumnsEdit(string entityCode, int value, int userId);
        void SaveCountColumnsEdit(EntityCode entityCode, int value, int userId);
        int GetTextEditorHeight(int deptId);
        void SaveTextEditorHeight(int value, int deptId);
        /// <summary>
        /// The linked item pair carries a LastSelectedLinkedItem object per EntityCode, user and
        /// project; the list variants take a code string instead.
        /// </summary>
        LastSelectedLinkedItem GetLastSelectedLinkedItem(EntityCode entityCode, int userId, int projId);
        void SaveLastSelectedLinkedItem(LastSelectedLinkedItem item, EntityCode entityCode, int userId, int projId);
        LastSelectedLinkedItem GetLastSelectedLinkedItemForList(string listTypeCode, int userId, int projId);
        void SaveLastSelectedLinkedItemForList(LastSelectedLinkedItem item, string listEntityCode, int userId, int projId);
        /// <summary>
        /// The user-and-department flags from here take userId before deptId, with the bool value
        /// first on Save.
        /// </summary>
        bool GetRememberLastSelectedLinkedItemEnabled(int userId, int deptId);
        void SaveRememberLastSelectedLinkedItemEnabled(bool value, int userId, int deptId);
        bool GetTestRunnerPagingConfirmation(int userId, int deptId);
        void SaveTestRunnerPagingConfirmation(bool value, int userId, int deptId);

        void SaveTestRunnerAutoCreateDefect(bool value, int userId, int deptId);
        bool GetTestRunnerAutoCreateDefect(int userId, int deptId);
        void SaveTestRunnerAutoTestSwitch(bool value, int userId, int deptId);
        bool GetTestRunnerAutoTestSwitch(int userId, int deptId);
        bool GetTestRunnerAskAutoTestSwitch(int userId, int deptId);
        void SaveTestRunnerAskAutoTestSwitch(bool value, int userId, int deptId);

        bool GetTraceabilityFormDragConfirmation(int userId, int deptId);
        void SaveTraceabilityFormDragConfirmation(bool value, int userId, int deptId);
        int GetNoteDescriptionMaxChars(int deptId);
        /// <summary>
        /// Both pairs move int arrays scoped by project and department, with the value first on
        /// Save.
        /// </summary>
        int[] GetTestCustomsInTestRun(int projId, int deptId);
        void SaveTestCustomsInTestRun(int[] value, int projId, int deptId);
        int[] GetTestCustomsRequiredInTestRun(int projId, int deptId);
        void SaveTestCustomsRequiredInTestRun(int[] value, int projId, int deptId);
        /// <summary>
        /// Selector panel position, test step filters and test set filters are typed objects keyed
        /// by EntityCode, user and project, saved with the value first.
        /// </summary>
        SelectorsPanelPosition GetSelectorPanelPosition(EntityCode entityCode, int userId, int projId);
        void SaveSelectorPanelPosition(SelectorsPanelPosition position, EntityCode entityCode, int userId, int projId);
        void SaveTestStepsFilters(TestStepsFilters filters, EntityCode entityCode, int userId, int projId);
        TestStepsFilters GetTestStepsFilters(EntityCode entityCode, int userId, int projId);
        void SaveTestSetTestsFilters(TestSetTestsFilters filters, EntityCode entityCode, int userId, int projId);
        TestSetTestsFilters GetTestSetTestsFilters(EntityCode entityCode, int userId, int projId);
        /// <summary>
        /// Field widths are a List of TestStepFieldWidth per user and project, with no EntityCode.
        /// </summary>
        void SaveTestStepsFieldsWidth(List<TestStepFieldWidth> fieldsWidth, int userId, int projId);
        List<TestStepFieldWidth> GetTestStepsFieldsWidth(int userId, int projId);
        bool GetPagingConfirmation(int userId, int deptId);
        void SavePagingConfirmation(bool value, int userId, int deptId);
        /// <summary>
        /// Search-by-keyword follows the four-way split: EntityCode with project, list type code
        /// with project, and the Projects and Persons forms with department.
        /// </summary>
        void SaveSearchByKeyword(SearchByKeyword search, EntityCode entityCode, int userId, int projId);
        void SaveSearchByKeywordForList(SearchByKeyword search, string listTypeCode, int userId, int projId);
        void SaveSearchByKeywordForProjects(SearchByKeyword search, int userId, int deptId);
        void SaveSearchByKeywordForPersons(SearchByKeyword search, int userId, int deptId);
        SearchByKeyword GetSearchByKeyword(EntityCode entityCode, int userId, int projId);
        SearchByKeyword GetSearchByKeywordForList(string listTypeCode, int userId, int projId);
        SearchByKeyword GetSearchByKeywordForProjects(int userId, int deptId);
        SearchByKeyword GetSearchByKeywordForPersons(int userId, int deptId);
        /// <summary>
        /// Has no Save partner in this interface and takes userId before deptId.
        /// </summary>
        int GetCallToTestMaxDepth(int userId, int deptId);
        bool GetCbtFieldsEnabled(int projId, int deptId);
        /// <summary>
        /// Call test filters reuse the TestStepsFilters type of the test steps pair above, with the
        /// same scope.
        /// </summary>
        void SaveCallTestFilters(TestStepsFilters filters, EntityCode entityCode, int userId, int projId);
        TestStepsFilters GetCallTestFilters(EntityCode entityCode, int userId, int projId);
        /// <summary>
        /// These values down to the edition getters have no Save method here; GetLeftFrameWidth
        /// takes only a user id, and the edition getters take only a department id.
        /// </summary>
        int GetRecentCreatedItemsLimit(int deptId);
        int GetLeftFrameWidth(int userId);
        string GetEditionTitle(int deptId);
        string GetEditionLogoStyle(int deptId);
        string GetEditionLogoPath(int deptId);
        string GetEditionLogoUrl(int deptId);
        int GetEditionMaxUsersCount(int deptId);
        int GetEditionMaxProjectsCount(int deptId);
        /// <summary>
        /// Tab state is a plain string per user and project. SaveLastSubItemByTab takes the value
        /// before the tab name, and both are strings, so swapping them compiles.
        /// </summary>
        string GetLastTab(int userId, int projId);
        void SaveLastTab(string value, int userId, int projId);
        string GetLastSubItemByTab(string tab, int userId, int projId);
        void SaveLastSubItemByTab(string value, string tab, int userId, int projId);
        /// <summary>
        /// Both return a string per department.
        /// </summary>
        string GetRestrictedEntities(int deptId);
        string GetEditionRestrictedEntities(int deptId);
        /// <summary>
        /// From here, the security and password Save methods put deptId first and the value second,
        /// the reverse of most Save methods above. For example, SavePasswordMinLength(deptId, 8)
        /// passes 8 as the value, yet SavePasswordMinLength(8, deptId) also compiles.
        /// </summary>
        bool IsAdvancedSecurityEnabled(int deptId);
        void SaveIsAdvancedSecurityEnabled(int deptId, bool value);
        int GetPasswordMinLength(int deptId);
        void SavePasswordMinLength(int deptId, int value);
        bool IsRequiredAlphaNumericPassword(int deptId);
        void SaveIsRequiredAlphaNumericPassword(int deptId, bool value);
        string GetDefaultImportSecurityGroup(int deptId);
        /// <summary>
        /// These return the raw Preference record, while IMetadataManager has same-named
        /// linked-item methods that return Metadata sequences; the Save methods here take the same
        /// IEnumerable&lt;Metadata&gt; argument.
        /// </summary>
        Preference GetTestSetTestsTabColumns(int userId, int projId);
        void SaveTestSetTestsTabColumns(IEnumerable<Metadata> fields, int userId, int projId);
        Preference GetTestSetTestsTabSidebarColumns(int userId, int projId);
        void SaveTestSetTestsTabSidebarColumns(IEnumerable<Metadata> fields, int userId, int projId);
        Preference GetLinkedItemsFields(EntityCode linkedEntityCode, bool sidebar, int userId, int projId);
        void SaveLinkedItemsFields(IEnumerable<Metadata> fields, EntityCode linkedEntityCode, bool sidebar, int userId, int projId);
        Preference GetLinkedItemsFieldsForList(string listTypeCode, bool sidebar, int userId, int projId);
        void SaveLinkedItemsFieldsForList(IEnumerable<Metadata> fields, string listTypeCode, bool sidebar, int userId, int projId);
        /// <summary>
        /// Takes no arguments, so unlike its neighbours its value is not scoped to a department or
        /// user.
        /// </summary>
        bool GetManagePasswordFromLogin();
        int GetDaysPasswordExpires(int deptId);
        void SaveDaysPasswordExpires(int deptId, int value);
        int GetPasswordMinDaysRequired(int deptId);
        void SavePasswordMinDaysRequired(int deptId, int value);
        int GetNumPasswordsToMaintain(int deptId);
        void SaveNumPasswordsToMaintain(int deptId, int value);
        int GetLogonAttemptsAllowed(int deptId);
        void SaveLogonAttemptsAllowed(int deptId, int value);
        int GetLogonMinutesToBlock(int deptId);
        void SaveLogonMinutesToBlock(int deptId, int value);
        bool GetHideCallToTest(int deptId);
        /// <summary>
        /// Save takes the list id first; Get returns int?, so callers must handle null before using
        /// the result as an id.
        /// </summary>
        void SaveLastSelectedList(int listId, int userId, int projId);
        int? GetLastSelectedList(int userId, int projId);
        /// <summary>
        /// This Save puts the value in minutes first and deptId second, unlike the logon and
        /// password Saves above.
        /// </summary>
        void SaveAuthSessionTimeout(int valueInMinutes, int deptId);
        int GetAuthSessionTimeout(int deptId);
        /// <summary>
        /// Returns a List&lt;int&gt; per user and project, separate from the single id of
        /// GetLastSelectedList.
        /// </summary>
        List<int> GetRecentSelectedLists(int userId, int projId);
        bool GetTestRunsIsActualResultRequired(int deptId);
        void SaveTestRunsIsActualResultRequired(bool value, int deptId);
        /// <summary>
        /// Get returns a map from string to int, but Save takes a plain List&lt;string&gt;, so a
        /// value read here cannot be passed straight back.
        /// </summary>
        Dictionary<string, int> GetSendEmailEmailsUsage(EntityCode entityCode, int userId, int projId);
        void SaveSendEmailEmailsUsage(List<string> emails, EntityCode entityCode, int userId, int projId);
        Dictionary<string, int> GetSendEmailEmailsUsageForList(string listTypeCode, int userId, int projId);
        void SaveSendEmailEmailsUsageForList(List<string> emails, string listTypeCode, int userId, int projId);
        bool GetTestRunConfigurationRequired(int deptId);
        void SaveTestRunConfigurationRequired(bool value, int deptId);
        bool GetTestStepsCriteriaFieldEnabled(int deptId);
        void SaveTestStepsCriteriaFieldEnabled(bool value, int deptId);
        /// <summary>
        /// Work-day settings are sequences of bool per department; the contract sets no length for
        /// them.
        /// </summary>
        IEnumerable<bool> GetEscalationEngineWorkDaysEmail(int deptId);
        void SaveEscalationEngineWorkDaysEmail(IEnumerable<bool> value, int deptId);
        IEnumerable<bool> GetEscalationEngineWorkDaysRulesFired(int deptId);
        void SaveEscalationEngineWorkDaysRulesFired(IEnumerable<bool> value, int deptId);
        bool GetRequireReleaseForDefects(int deptId);
        /// <summary>
        /// Stores a DateTime per department, with the value first on Save.
        /// </summary>
        DateTime GetLastEvsaRioErrorNotification(int deptId);
        void SaveLastEvsaRioErrorNotification(DateTime value, int deptId);
        /// <summary>
        /// Takes deptId before userId, the reverse of the user-and-department flags above, so two
        /// ints in the wrong order still compile.
        /// </summary>
        bool GetConnectorErrorNotificationsEnabled(int deptId, int userId);
        void SaveConnectorErrorNotificationsEnabled(bool value, int deptId, int userId);
        /// <summary>
        /// Get returns a string while Save takes a DateTime, so a value read here must be parsed
        /// before reuse; entityCode is a string here, not EntityCode.
        /// </summary>
        string GetGroupingRefresh(string entityCode, int projId, int deptId);
        void SaveGroupingRefresh(DateTime value, string entityCode, int projId, int deptId);
        bool GetAlertsDisregardMyChanges(int userId, int projectId);
        void SaveAlertsDisregardMyChanges(bool value, int userId, int projectId);
        /// <summary>
        /// Returns and saves an EntityCode value, not an id.
        /// </summary>
        EntityCode GetLastTeamTaskBoardEntity(int userId, int projectId);
        void SaveLastTeamTaskBoardEntity(EntityCode entityCode, int userId, int projectId);
        /// <summary>
        /// A read-only flag keyed by EntityCode and department.
        /// </summary>
        bool GetWriteOriginalIdNotes(EntityCode entityCode, int deptId);
        /// <summary>
        /// Last project and department ids are per user only. SaveLastProjectId and SaveLastDeptId
        /// take userId first and the value second. SaveUiLastProjectId does the opposite and takes
        /// the project id first.
        /// </summary>
        int GetLastProjectId(int userId);
        int GetLastDeptId(int userId);
        void SaveLastProjectId(int userId, int value);
        void SaveLastDeptId(int userId, int value);
    }
}
