/*
 * Builds a small, always-on-top, non-modal notice window in code, with a message label, a 查看
 * button and a 关闭 button. 查看 closes the window and then passes control to the supplied IMsgHandler
 * through its Show. 关闭 only closes the window. The static Show creates a new window on each call,
 * so callers keep no reference to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZalneNex.Msg
{
    /// <summary>
    /// 消息提示窗：标题、消息和一个交给消息处理器的按钮
    /// </summary>
    public class dlgMsg : Form
    {
        private Label labelMsg;
        private Button button查看;
        private Button button关闭;
        private IMsgHandler m_handler;

        public dlgMsg(string strTitle, string strMsg, IMsgHandler handler)
        {
            m_handler = handler;
            labelMsg = new Label();
            button查看 = new Button();
            button关闭 = new Button();
            labelMsg.Location = new Point(12, 12);
            labelMsg.Size = new Size(336, 110);
            labelMsg.Text = strMsg;
            button查看.Location = new Point(192, 130);
            button查看.Size = new Size(75, 23);
            button查看.Text = "查看";
            button查看.Click += new EventHandler(button查看_Click);
            button关闭.Location = new Point(273, 130);
            button关闭.Size = new Size(75, 23);
            button关闭.Text = "关闭";
            // A button's DialogResult closes only a form shown with ShowDialog, so this non-modal
            // window is actually closed by the Click handler on the next line.
            button关闭.DialogResult = DialogResult.Cancel;
            button关闭.Click += delegate { Close(); };
            ClientSize = new Size(360, 165);
            Controls.Add(labelMsg);
            Controls.Add(button查看);
            Controls.Add(button关闭);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Name = "dlgMsg";
            Text = strTitle;
        }

        void button查看_Click(object sender, EventArgs e)
        {
            // The window closes before the handler runs. With a null handler, 查看 behaves like 关闭.
            Close();
            if (m_handler != null)
                m_handler.Show();
        }

        /// <summary>
        /// 显示提示窗（非模态）
        /// </summary>
        public static void Show(string strTitle, string strMsg, IMsgHandler handler)
        {
            new dlgMsg(strTitle, strMsg, handler).Show();
        }
    }
}
