/*
 * Shows errors in a modal box and opens files with their associated program. ShowExceptionErr
 * joins the failing method's declaring type and name, the exception text and any extra lines, then
 * hands the result to MsgError. ExecFile starts a file or address and, when asked, waits for it to
 * exit. If starting fails, it reports the error through ShowExceptionErr with the file name as the
 * extra line.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

namespace ZalneNex
{
    /// <summary>
    /// 公共函数：错误提示与外部文件打开
    /// </summary>
    public static class PublicFunc
    {
        //显示异常信息，带出错的方法名和附加说明
        public static void ShowExceptionErr(Exception ex, MethodBase method, params string[] infos)
        {
            // When method is null both name parts are empty, so the first line is just "."; for
            // method Save of class Foo it reads "Foo.Save".
            string strMsg = string.Format("{0}.{1}\r\n{2}", method == null ? "" : method.DeclaringType.Name,
                method == null ? "" : method.Name, ex.Message);
            // Each extra string goes on its own line after the exception message; with no extra
            // strings the message has two lines.
            foreach (string info in infos)
                strMsg += "\r\n" + info;
            MsgError(strMsg);
        }

        //错误提示框
        public static void MsgError(string strMsg)
        {
            MessageBox.Show(strMsg, "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        //用系统关联的程序打开文件或网址，bWait为真时等待其结束
        public static void ExecFile(string strFile, bool bWait)
        {
            try
            {
                // Process.Start can return null when no new process is started, so the wait is
                // skipped in that case.
                Process proc = Process.Start(strFile);
                if (bWait && proc != null)
                    proc.WaitForExit();
            }
            catch (Exception ex)
            {
                ShowExceptionErr(ex, MethodBase.GetCurrentMethod(), strFile);
            }
        }
    }
}
