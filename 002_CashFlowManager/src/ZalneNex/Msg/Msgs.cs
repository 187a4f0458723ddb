/*
 * Asks a Yes/No question in a box titled 提示 with a question icon, and returns true only when Yes
 * is chosen.
 */
using System.Windows.Forms;

namespace ZalneNex.Msg
{
    /// <summary>
    /// 常用提示框
    /// </summary>
    public static class Msgs
    {
        //是/否询问，选“是”返回真
        public static bool AskYesNo(string strMsg)
        {
            return MessageBox.Show(strMsg, "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
        }
    }
}
