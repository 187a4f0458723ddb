/*
 * Shows release notes and two links in a window built in code, and can serve as an IMsgHandler for
 * dlgMsg. Callers set Content, DownloadLink and MoreInfoLink before showing it. Show copies
 * Content into the read-only box just before the window appears. Each link reads its field only
 * when clicked, so the links can be changed until then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneNex.Msg
{
    /// <summary>
    /// 新版本说明：内容、下载链接和更多信息链接
    /// </summary>
    public class dlgMsgUpdate : Form, IMsgHandler
    {
        public string DownloadLink;
        public string MoreInfoLink;
        public string Content;
        private TextBox textBox内容;
        private LinkLabel link下载;
        private LinkLabel link更多;

        public dlgMsgUpdate()
        {
            textBox内容 = new TextBox();
            link下载 = new LinkLabel();
            link更多 = new LinkLabel();
            textBox内容.Location = new Point(12, 12);
            textBox内容.Size = new Size(396, 200);
            textBox内容.Multiline = true;
            textBox内容.ReadOnly = true;
            textBox内容.ScrollBars = ScrollBars.Vertical;
            link下载.Location = new Point(12, 222);
            link下载.AutoSize = true;
            link下载.Text = "下载新版本";
            link下载.LinkClicked += delegate { PublicFunc.ExecFile(DownloadLink, false); };
            link更多.Location = new Point(200, 222);
            link更多.AutoSize = true;
            link更多.Text = "更多信息";
            link更多.LinkClicked += delegate { PublicFunc.ExecFile(MoreInfoLink, false); };
            ClientSize = new Size(420, 250);
            Controls.Add(textBox内容);
            Controls.Add(link下载);
            Controls.Add(link更多);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            Name = "dlgMsgUpdate";
            Text = "新版本";
        }

        /// <summary>
        /// This hides Form.Show rather than overriding it, and it is the member that serves as the
        /// IMsgHandler Show. A call made through a Form reference skips it and leaves the text box
        /// empty.
        /// </summary>
        public new void Show()
        {
            textBox内容.Text = Content;
            base.Show();
        }
    }
}
