/*
 * Dockable navigation page whose link clicks go to Main.Panel_LinkClicked. Captions are listed
 * group by group. Each link's Tag is the string Strings.Get returns for the next Keys entry,
 * counted across all groups by one shared index.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraNavBar;
using StringTable;
using WeifenLuo.WinFormsUI.Docking;

namespace CashFlowManager.SysManage
{
    /// <summary>
    /// 控制台：左侧的功能链接，点击交给主窗口的 Panel_LinkClicked
    /// </summary>
    public class dlgCtrlSet : DockContent
    {
        private NavBarControl navBar;

        public dlgCtrlSet(Main main)
        {
            navBar = new NavBarControl();
            navBar.Dock = DockStyle.Fill;
            navBar.LinkClicked += new NavBarLinkEventHandler(main.Panel_LinkClicked);
            // 链接按主窗口菜单字典的顺序排列，Tag 为字典的键
            int idx = 0;
            AddGroup("记账", new string[] { "收入", "支出", "转账", "应收款项", "应付款项" }, ref idx);
            AddGroup("统计报表", new string[] { "历史明细", "当日明细", "合计分类统计表", "往来单据", "账户统计",
                "往来明细表", "饼图", "柱形图", "往来合计表" }, ref idx);
            AddGroup("基本资料", new string[] { "客户", "账户", "基本资料" }, ref idx);
            AddGroup("系统", new string[] { "数据备份", "系统初始化", "修改密码", "账户统计图" }, ref idx);
            Controls.Add(navBar);
            CloseButtonVisible = false;
            DockAreas = DockAreas.DockLeft | DockAreas.DockRight;
            Name = "dlgCtrlSet";
            TabText = Text = "控制台";
        }

        //一组链接；Tag 依次取 Keys[idx] 的隐藏字符串
        private void AddGroup(string strCaption, string[] captions, ref int idx)
        {
            NavBarGroup group = new NavBarGroup();
            group.Caption = strCaption;
            group.Expanded = true;
            foreach (string caption in captions)
            {
                NavBarItem item = new NavBarItem();
                item.Caption = caption;
                item.Tag = Strings.Get(Keys[idx++]);
                group.ItemLinks.Add(item);
            }
            navBar.Groups.Add(group);
        }

        /// <summary>
        /// Static initialisers run before the first instance is built, so Keys is ready when the
        /// constructor calls AddGroup.
        /// </summary>
        private static readonly int[] Keys = { 51248, 51260, 51272, 51284, 51296, 51308, 51324, 51340, 51354, 51366,
            51382, 51398, 51414, 51430, 51442, 51454, 51466, 51478, 51490, 51504, 51516 };
    }

    /// <summary>
    /// 控制台链接到菜单序号的字典（第一次点击时建立）
    /// </summary>
    public static class MenuNameMaps
    {
        /// <summary>
        /// Null until other code assigns it; nothing here fills it.
        /// </summary>
        public static Dictionary<string, int> Items;
    }
}
