/*
 * Modal confirm dialog that asks a yes/no question. On yes it deletes all TRANS and RecPayList
 * rows and sets every customer's ClearPrice to 0 in one ExecuteNonQuery call. It returns OK only
 * when that call gives a non-negative result. Cancel or a No answer leaves the data as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex.Msg;
using ZalneNex.Utility;

namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 系统初始化：清空账本（收支流水、往来单据，客户往来余额归零）；
    /// 账户、收支项目、经手人、客户和密码保留
    /// </summary>
    public class dlgInit : Form
    {
        public dlgInit()
        {
            Label label说明 = new Label();
            Button button初始化 = new Button();
            Button button取消 = new Button();
            label说明.Location = new Point(16, 16);
            label说明.Size = new Size(330, 60);
            label说明.Text = "初始化将删除所有收支流水和往来单据，客户的往来余额归零；\r\n账户、收支项目、经手人、客户和密码保留。";
            button初始化.Location = new Point(190, 86);
            button初始化.Name = "button初始化";
            button初始化.Size = new Size(75, 23);
            button初始化.Text = "初始化";
            button初始化.Click += new EventHandler(button初始化_Click);
            // The cancel button closes the form with Cancel without needing a click handler.
            button取消.DialogResult = DialogResult.Cancel;
            button取消.Location = new Point(271, 86);
            button取消.Size = new Size(75, 23);
            button取消.Text = "取消";
            CancelButton = button取消;
            ClientSize = new Size(362, 124);
            Controls.Add(label说明);
            Controls.Add(button初始化);
            Controls.Add(button取消);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "dlgInit";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "系统初始化";
            // Registers this form with HelpManager under the 初始化 topic.
            HelpManager.Instance.Add(this, HelpType.初始化);
        }

        //确认后清空，成功返回 OK
        void button初始化_Click(object sender, EventArgs e)
        {
            // && short-circuits, so the delete runs only after Yes. A negative result keeps the
            // dialog open with no message.
            if (Msgs.AskYesNo("确定要初始化吗？删除的数据不能恢复！")
                && DataMgr.ThisObj.ExecuteNonQuery("delete from TRANS; delete from RecPayList; update CustomerInfo set ClearPrice=0") >= 0)
                DialogResult = DialogResult.OK;
        }
    }
}
