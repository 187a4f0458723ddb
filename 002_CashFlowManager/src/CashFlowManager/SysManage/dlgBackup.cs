/*
 * Dockable page that copies the open database file to a chosen backup file or overwrites it from
 * one. The click handlers only pick a path and update the status label. Backup and Restore are
 * public static and can be called without the page. Restore reopens the database and refreshes the
 * main window after copying.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CashFlowManager.Data;
using ZalneNex.Utility;

namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 数据备份：把数据库复制到选定的文件，或从这样的文件还原
    /// </summary>
    public class dlgBackup : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        private const string Filter = "数据库备份(*.bak)|*.bak|所有文件(*.*)|*.*";
        private Label label状态;

        public dlgBackup()
        {
            Button button备份 = new Button();
            Button button还原 = new Button();
            label状态 = new Label();
            button备份.Location = new Point(20, 20);
            button备份.Size = new Size(100, 28);
            button备份.Text = "备份数据...";
            button备份.Click += new EventHandler(button备份_Click);
            button还原.Location = new Point(130, 20);
            button还原.Size = new Size(100, 28);
            button还原.Text = "还原数据...";
            button还原.Click += new EventHandler(button还原_Click);
            label状态.Location = new Point(20, 64);
            label状态.Size = new Size(600, 60);
            label状态.Text = "当前数据库：" + DataMgr.ThisObj.m_instanceConnection.FileName;
            Controls.Add(button备份);
            Controls.Add(button还原);
            Controls.Add(label状态);
            Name = "dlgBackup";
            TabText = Text = "数据备份";
            HelpManager.Instance.Add(this, HelpType.备份还原);
        }

        void button备份_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Filter = Filter;
                // The suggested name is today's date as yyyyMMdd plus .bak.
                dlg.FileName = DateTime.Today.ToString("yyyyMMdd") + ".bak";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    Backup(dlg.FileName);
                    label状态.Text = "已备份到：" + dlg.FileName;
                }
            }
        }

        void button还原_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = Filter;
                // The status text changes only when Restore reports that the database reopened.
                if (dlg.ShowDialog() == DialogResult.OK && Restore(dlg.FileName))
                    label状态.Text = "已从此文件还原：" + dlg.FileName;
            }
        }

        //复制打开的数据库
        public static void Backup(string strFile)
        {
            // An existing target file is overwritten, and exceptions from File.Copy are not caught
            // here.
            File.Copy(DataMgr.ThisObj.m_instanceConnection.FileName, strFile, true);
        }

        //关闭数据库，用备份文件覆盖后重新打开，并刷新所有窗口
        public static bool Restore(string strFile)
        {
            // The path is read before CloseDb and reused to reopen the same file after the copy.
            string strPath = DataMgr.ThisObj.m_instanceConnection.FileName;
            DataMgr.ThisObj.CloseDb();
            File.Copy(strFile, strPath, true);
            bool bOpened = DataMgr.ThisObj.OpenDb(strPath);
            // The main window is refreshed whether or not OpenDb succeeded; its result is only
            // passed back.
            Main.MainWnd.RefreshData();
            return bOpened;
        }
    }
}
