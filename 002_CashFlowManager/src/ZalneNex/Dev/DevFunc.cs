/*
 * SlcCnPrint creates a zh-CN CultureInfo for each instance. CalendarInfo.Today joins today's long
 * date with its weekday name in the current culture.
 */
using System;
using System.Globalization;

namespace ZalneNex.Dev
{
    /// <summary>
    /// 开发用公共功能
    /// </summary>
    public static class DevFunc
    {
        /// <summary>
        /// 选定中文（zh-CN）区域，用于日期、金额的显示与打印
        /// </summary>
        public class SlcCnPrint
        {
            public CultureInfo Culture = new CultureInfo("zh-CN");
        }
    }

    /// <summary>
    /// 日历信息
    /// </summary>
    public static class CalendarInfo
    {
        //今天的长日期和星期，按当前区域
        public static string Today
        {
            get { return DateTime.Today.ToString("D") + " " + DateTime.Today.ToString("dddd"); }
        }
    }
}
