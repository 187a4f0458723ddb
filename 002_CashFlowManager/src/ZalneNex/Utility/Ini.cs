/*
 * Reads one INI value by scanning the whole file on every call, using the system default encoding.
 * A [name] line sets the current section. In the wanted section, the first line whose trimmed text
 * before its first '=' equals the key returns everything after that '=', so 'k = v' gives ' v'.
 * Name matching is case-sensitive.
 */
using System.IO;
using System.Text;

namespace ZalneNex.Utility
{
    /// <summary>
    /// ini 文件读取：[节] 下的 键=值
    /// </summary>
    public class Ini
    {
        private string m_strPath;

        public Ini(string strPath)
        {
            m_strPath = strPath;
        }

        //读不到时返回空串
        public string IniReadValue(string strSection, string strKey)
        {
            string strSec = "";
            foreach (string line in File.ReadAllLines(m_strPath, Encoding.Default))
            {
                string s = line.Trim();
                if (s.StartsWith("[") && s.EndsWith("]"))
                    strSec = s.Substring(1, s.Length - 2).Trim();
                else if (strSec == strSection && s.IndexOf('=') > 0 && s.Substring(0, s.IndexOf('=')).Trim() == strKey)
                    return s.Substring(s.IndexOf('=') + 1);
            }
            return "";
        }
    }
}
