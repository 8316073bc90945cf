namespace ZALNETIA.Common.Constants
{
    /// <summary>
    /// Explicit values. UserDept and DeptUser are separate levels despite naming the same two
    /// scopes.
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
        AppItem = 8
    }
}
