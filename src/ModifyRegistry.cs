using System;
using Microsoft.Win32;

namespace AutoStat
{
    /// <summary>
    /// Reads and writes the add-in's values under HKEY_CURRENT_USER. Mono keeps this hive in a
    /// folder under the user's home directory.
    /// </summary>
    public class ModifyRegistry
    {
        /// <summary>
        /// The key under HKEY_CURRENT_USER that holds the values.
        /// </summary>
        public string SubKey { get; set; } = "Software\\AutoStat";

        /// <summary>
        /// Reads a value as a string.
        /// </summary>
        /// <param name="KeyName">The value name, for example "License".</param>
        /// <returns>The value, or null when the key or value is missing or cannot be read.</returns>
        public string Read(string KeyName)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(SubKey))
                {
                    if (key == null)
                    {
                        return null;
                    }

                    object value = key.GetValue(KeyName);
                    return value == null ? null : value.ToString();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Writes a value, creating the key when it does not exist.
        /// </summary>
        /// <param name="KeyName">The value name, for example "License".</param>
        /// <param name="Value">The value to store.</param>
        /// <returns>True when the value was written; false on error.</returns>
        public bool Write(string KeyName, object Value)
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(SubKey))
                {
                    if (key == null)
                    {
                        return false;
                    }

                    key.SetValue(KeyName, Value);
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
