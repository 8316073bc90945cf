namespace Lorbevel.Settings
{
    /// <summary>
    /// Describes the levels at which the setting is applicable.
    /// </summary>
    public enum SettingLevel
    {
        /// <summary>
        /// Level that is applicable to a user
        /// </summary>
        User = 0,
        /// <summary>
        /// Level that is applicable to a project
        /// </summary>
        Project = 1,
        /// <summary>
        /// Level that is applicable to a department
        /// </summary>
        Department = 2,
        /// <summary>
        /// Level that is applicable to an application-based setting
        /// </summary>
        Application = 3,
        /// <summary>
        /// Settings that are specifically indicated for the whole entire system
        /// </summary>
        System = 4,
        /// <summary>
        /// Settings that are specifically indicated for a user in a department
        /// </summary>
        UserDept = 5,
        /// <summary>
        /// Settings that are specifically indicated for a department with a specific user
        /// </summary>
        DeptUser = 6,
        /// <summary>
        /// Settings that are specifically indicated for a report
        /// </summary>
        Report = 7,
        /// <summary>
        /// Settings that are specifically indicated for an Application Item
        /// </summary>
        AppItem = 8
    }
}
