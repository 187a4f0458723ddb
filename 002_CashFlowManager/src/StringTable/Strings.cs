/*
 * Returns the decimal text of the given number, so equal numbers always give equal strings; Get
 * just forwards.
 */
namespace StringTable
{
    /// <summary>
    /// 隐藏字符串查表的替身：不解码，按编号返回编号本身（十进制），相同编号得到相同字符串
    /// </summary>
    internal static class Strings
    {
        public static string mekQMTc7JW(int n)
        {
            return n.ToString();
        }

        public static string Get(int n)
        {
            return mekQMTc7JW(n);
        }
    }
}
