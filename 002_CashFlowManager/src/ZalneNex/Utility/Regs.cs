/*
 * Reads and writes string values under the current user's key formed from ROOT plus the section.
 * ReadItem keeps the caller's strValue as the default when the key or value is missing or is not a
 * string. WriteItem creates the subkey if needed and stores the value as a string.
 */
using Microsoft.Win32;

namespace ZalneNex.Utility
{
    /// <summary>
    /// 当前用户注册表的读写（HKCU\Software\ZalneNex\节）
    /// </summary>
    public static class Regs
    {
        const string ROOT = "Software\\ZalneNex\\";

        public static void ReadItem(string strSec, string strKey, ref string strValue)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ROOT + strSec))
            {
                if (key != null)
                    strValue = key.GetValue(strKey, strValue) as string ?? strValue;
            }
        }

        public static void WriteItem(string strSec, string strKey, string strValue)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(ROOT + strSec))
            {
                key.SetValue(strKey, strValue);
            }
        }
    }
}
