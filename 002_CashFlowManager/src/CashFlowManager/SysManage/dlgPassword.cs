/*
 * Modal dialog with three masked boxes for the old, new and repeated password. On 确定 it checks the
 * old password, then that both new entries match, then saves through DataMgr.ChangePassword. Only
 * a successful save closes it with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex;
using ZalneNex.Utility;

namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 修改密码：原密码正确、两次新密码相同才保存
    /// </summary>
    public class dlgPassword : Form
    {
        private TextBox textBox原密码;
        private TextBox textBox新密码;
        private TextBox textBox确认密码;
        private Button button确定;
        private Button button取消;

        public dlgPassword()
        {
            // The y values 20, 50 and 80 stack the rows 30 pixels apart, above the buttons at 118.
            textBox原密码 = AddBox("原密码:", 20);
            textBox新密码 = AddBox("新密码:", 50);
            textBox确认密码 = AddBox("确认新密码:", 80);
            button确定 = new Button();
            button取消 = new Button();
            button确定.Location = new Point(104, 118);
            button确定.Name = "button确定";
            button确定.Size = new Size(75, 23);
            button确定.Text = "确定";
            button确定.Click += new EventHandler(button确定_Click);
            button取消.DialogResult = DialogResult.Cancel;
            button取消.Location = new Point(185, 118);
            button取消.Size = new Size(75, 23);
            button取消.Text = "取消";
            AcceptButton = button确定;
            CancelButton = button取消;
            ClientSize = new Size(285, 156);
            Controls.Add(button确定);
            Controls.Add(button取消);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgPassword";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "修改密码";
            HelpManager.Instance.Add(this, HelpType.密码设置);
        }

        /// <summary>
        /// Puts the label at x 16, 4 pixels lower than its box at x 90. Both are added to Controls
        /// here, so callers keep only the returned box.
        /// </summary>
        private TextBox AddBox(string strLabel, int y)
        {
            TextBox box = new TextBox();
            box.Location = new Point(90, y);
            box.Size = new Size(170, 21);
            box.UseSystemPasswordChar = true;
            Controls.Add(new Label { Text = strLabel, AutoSize = true, Location = new Point(16, y + 4) });
            Controls.Add(box);
            return box;
        }

        //原密码错误或两次新密码不同时提示，对话框不关闭
        void button确定_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure. A false from ChangePassword
            // leaves the dialog open without a message. Two empty new boxes count as equal, so
            // nothing here rejects an empty password.
            if (!DataMgr.ThisObj.CheckPassword(textBox原密码.Text))
                PublicFunc.MsgError("原密码错误！");
            else if (textBox新密码.Text != textBox确认密码.Text)
                PublicFunc.MsgError("两次输入的新密码不一致！");
            else if (DataMgr.ThisObj.ChangePassword(textBox新密码.Text))
                DialogResult = DialogResult.OK;
        }
    }
}
