/*
 * Modal login dialog that passes the typed text to DataMgr.CheckPassword. A match closes it with
 * OK. A miss shows an error and keeps it open for another try. 取消 or Esc closes it with Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex;

namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 登录：输入数据库中保存的密码
    /// </summary>
    public class dlgLogin : Form
    {
        private Label label1;
        private TextBox textBox密码;
        private Button button确定;
        private Button button取消;

        public dlgLogin()
        {
            label1 = new Label();
            textBox密码 = new TextBox();
            button确定 = new Button();
            button取消 = new Button();
            label1.AutoSize = true;
            label1.Location = new Point(20, 26);
            label1.Text = "密码:";
            textBox密码.Location = new Point(70, 22);
            textBox密码.Name = "textBox密码";
            textBox密码.Size = new Size(180, 21);
            // Input is masked with the system password character.
            textBox密码.UseSystemPasswordChar = true;
            button确定.Location = new Point(94, 62);
            button确定.Name = "button确定";
            button确定.Size = new Size(75, 23);
            button确定.Text = "确定";
            button确定.Click += new EventHandler(button确定_Click);
            button取消.DialogResult = DialogResult.Cancel;
            button取消.Location = new Point(175, 62);
            button取消.Name = "button取消";
            button取消.Size = new Size(75, 23);
            button取消.Text = "取消";
            // Enter runs the same check as clicking 确定 because that button is the accept button.
            AcceptButton = button确定;
            CancelButton = button取消;
            ClientSize = new Size(275, 100);
            Controls.Add(label1);
            Controls.Add(textBox密码);
            Controls.Add(button确定);
            Controls.Add(button取消);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgLogin";
            StartPosition = FormStartPosition.CenterScreen;
            // The caption is 登录 followed by the application title format string.
            Text = string.Format("登录 {0}", App.Launcher.Launcher2.AppTitleFormat);
        }

        //密码错误时提示，对话框不关闭
        void button确定_Click(object sender, EventArgs e)
        {
            if (!DataMgr.ThisObj.CheckPassword(textBox密码.Text))
            {
                PublicFunc.MsgError("密码错误！");
                // Selecting the text and refocusing the box lets the user overwrite the wrong
                // entry at once.
                textBox密码.SelectAll();
                textBox密码.Focus();
                return;
            }
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
