/*
 * Builds a fixed About box in code. It shows the application title, DataMgr.AppVersion and the
 * registered user, or 未注册 when IsReg is false.
 */
using System.Drawing;
using System.Windows.Forms;
using App.Launcher;
using CashFlowManager.Data;

namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 关于：程序名称、版本和注册用户
    /// </summary>
    public class SecondaryDialog : Form
    {
        public SecondaryDialog()
        {
            // Falls back to a new RegServer when no shared instance exists yet.
            RegServer reg = RegServer.ThisObj ?? new RegServer();
            Label label信息 = new Label();
            Button button确定 = new Button();
            label信息.Location = new Point(16, 16);
            label信息.Size = new Size(300, 70);
            label信息.Name = "label信息";
            label信息.Text = string.Format("{0}\r\n\r\n版本：{1}\r\n注册用户：{2}", Launcher2.AppTitleFormat, DataMgr.AppVersion,
                reg.IsReg() ? RegServer.USER_NAME : "未注册");
            button确定.DialogResult = DialogResult.OK;
            button确定.Location = new Point(241, 92);
            button确定.Size = new Size(75, 23);
            button确定.Text = "确定";
            // One button is both the accept and the cancel button, so Enter and Esc both close the
            // box with OK.
            AcceptButton = CancelButton = button确定;
            ClientSize = new Size(332, 130);
            Controls.Add(label信息);
            Controls.Add(button确定);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SecondaryDialog";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "关于";
        }
    }
}
