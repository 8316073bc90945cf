using System;
using Microsoft.Win32;
using Microsoft.VisualBasic.CompilerServices;
namespace EncryptPersonsInfo{
    public class RegistryManager{
        /// <summary>
        /// Get a value from the registry
        /// </summary>
        /// <param name="key">Key to search for</param>
        /// <returns>Returns the value of the desired key</returns>
        public static string GetValue(string key){
            // Reads through the registry view of the running process, so a 32-bit build reads the
            // 32-bit view. SetValue writes both views so either build finds the same value. An
            // absent value yields the empty-string default.
            return Conversions.ToString(Registry.GetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SydeNor\Server Information", key, string.Empty));
        }

        /// <summary>
        /// Sets a value to the registry
        /// </summary>
        /// <param name="key">Key to set</param>
        /// <param name="value">Value of key to set</param>
        public static void SetValue(string key, string value){
            const string RegKey = @"SOFTWARE\SydeNor\Server Information";

            //ALWAYS save to the 32 bit registry
            RegistryKey localKey32 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32);
            // CreateSubKey opens the key if it exists and creates it otherwise. Writing under
            // HKEY_LOCAL_MACHINE needs administrative rights, or it throws.
            localKey32.CreateSubKey(RegKey, RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue(key, value);

            //if the OS is 64-bit we need to create a 64-bit key
            if (Environment.Is64BitOperatingSystem){
                RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
                localKey.CreateSubKey(RegKey,RegistryKeyPermissionCheck.ReadWriteSubTree).SetValue(key, value);
            }
        }
    }
}
