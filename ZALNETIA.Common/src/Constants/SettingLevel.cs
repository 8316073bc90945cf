namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Explicit values. UserDept and DeptUser are separate levels despite naming the same two
    /// scopes. The names at the end are synonyms; the level's value is never turned into text.
    /// </summary>
    public enum SettingLevel
    {
        User = 0,
        Project = 1,
        Department = 2,
        Application = 3,
        System = 4,
        UserDept = 5,
        DeptUser = 6,
        Report = 7,
        AppItem = 8,
        UserDeptProject = 9,   // the user in one project (ProjectId and UserId, no department)
        DepartmentProj = 10,   // the user in one project of one department

        // Other names the callers use for the same levels
        UserProject = UserDeptProject,
        UserProjectDept = DepartmentProj,
        UserInApp = User,
        ProjectDept = Project,
        Dept = Department,
        ManageApp = Application,
        Group = UserDept
    }
}
