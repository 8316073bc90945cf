using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;

namespace Lorbevel.Settings
{
    /// <summary>
    /// Defines methods to call in application code for lorbevel.settings use.
    /// </summary>
    [ComVisible(true)]
    [Guid("519AD75C-8ECB-4D2A-917E-28C0E5F1F7EE")]
    public interface ISettingsManager
    {
        /// <summary>
        /// Gets a setting based on its level and code.
        /// </summary>
        /// <param name="level">Describes the scope of websites to look at for this setting. For instance, if you don't know what to pass in, use <see cref="SettingLevel.Department"/>.</param>
        /// <param name="code">The name of the setting to retrieve.</param>
        /// <param name="doNotUseCache">A value that indicates whether or not to use the cache. This parameter will be ignored.</param>
        /// <returns></returns>
        string GetSetting(SettingLevel level, string code, bool doNotUseCache = false);
        /// <summary>
        /// Gets a collection of settings based on a <see cref="SettingLevel"/> and a group of numerous codes.
        /// </summary>
        /// <param name="level">Describes the scope of websites to look at for this setting. For instance, if you don't know what to pass in, use <see cref="SettingLevel.Department"/>.</param>
        /// <param name="codes">Represents an array of strings that are the setting codes to look for.</param>
        /// <param name="doNotUseCache">A value that indicates whether or not to use the cache. This parameter will be ignored.</param>
        /// <returns></returns>
        Scripting.Dictionary GetMultipleSettings(SettingLevel level, ref string[] codes, bool doNotUseCache = false);
        /// <summary>
        /// Sets a given setting.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> the setting should be at.</param>
        /// <param name="code">The name of the setting.</param>
        /// <param name="value">The value to set the setting to.</param>
        void SetSetting(SettingLevel level, string code, string value);
        /// <summary>
        /// Removes a given setting.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> the setting exists on.</param>
        /// <param name="code">The name of the setting.</param>
        void RemoveSetting(SettingLevel level, string code);
        /// <summary>
        /// Removes a series of settings from a specific level.
        /// </summary>
        /// <param name="level">The <see cref="SettingLevel"/> the setting exists on.</param>
        /// <param name="mask">Represents the beginning of the group of codes to remove.</param>
        void RemoveSettingsByPrefix(SettingLevel level, string mask);

        /// <summary>
        /// The entries returned are the settings at this level whose codes start with the prefix.
        /// </summary>
        Scripting.Dictionary GetSettingsByPrefix(SettingLevel level, string prefix);

        /// <summary>
        /// Represents the application code to use throughout various aspects of the application.
        /// </summary>
        string AppCode { get; set; }

        /// <summary>
        /// Represents the UserId associated with this instance of the SettingsManager.
        /// If set to a nonzero value, UserId-specific settings will be output from this instance.
        /// </summary>
        int UserId { get; set; }

        /// <summary>
        /// Represents the ProjectId associated with this instance of the SettingsManager.
        /// If set to a nonzero value, ProjectId-specific settings will be output from this instance.
        /// </summary>
        int ProjectId { get; set; }

        /// <summary>
        /// Represents the DepartmentId associated with this instance of the SettingsManager.
        /// If set to a nonzero value, DepartmentId-specific settings will be output from this instance.
        /// </summary>
        int DepartmentId { get; set; }
    }
}
