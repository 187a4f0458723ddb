/*
 * Maps each HelpType to a help-file topic string and opens that topic through one shared
 * HelpManager. Add routes a control's HelpRequested event, and for a form an F1 key press, to
 * OnHelpRequested. AddClick instead routes the Click of a Control or ToolStripItem to OnHelpClick.
 * Both handlers look the sender up in sourTorgDic, which Add and AddClick fill from htbDic, and
 * pass the stored topic with HelpPath to Help.ShowHelp; ShowHelp reads htbDic directly and needs
 * no registration.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ZalneNex.Utility
{
    /// <summary>
    /// 帮助管理器类，用于设置和管理帮助信息和实现F1帮助相关功能。
    /// <para>而HelpProvider类则无法有效用于自定义工具条和菜单上。</para>
    /// </summary>
    public class HelpManager
    {
        #region Singleton

        /// <summary>
        /// Builds the fixed topic table once; because the constructor is protected, code outside
        /// the class and its subclasses gets an instance only through Instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected HelpManager()
        {
            // Relative path passed as the help file to every Help.ShowHelp call.
            HelpPath = "Help/xyCashManage经典版_用户手册.htm";

            htbDic = new Dictionary<HelpType, string>();
            sourTorgDic = new Dictionary<object, string>();

            // Each value is a file name plus an anchor after "#"; a HelpType missing from this
            // table makes any lookup with it throw KeyNotFoundException.
            htbDic.Add(HelpType.软件简介, "xyCashManage--zcgl.htm#软件简介");
            htbDic.Add(HelpType.客户设置, "xyCashManage经典版_用户手册.htm#客户设置");
            htbDic.Add(HelpType.账户设置, "xyCashManage经典版_用户手册.htm#账户设置");
            htbDic.Add(HelpType.基本信息设置, "xyCashManage经典版_用户手册.htm#基本信息设置");
            htbDic.Add(HelpType.收入记账, "xyCashManage经典版_用户手册.htm#收入记账");
            htbDic.Add(HelpType.支出记账, "xyCashManage经典版_用户手册.htm#支出记账");
            htbDic.Add(HelpType.应收款项, "xyCashManage经典版_用户手册.htm#应收款项");
            htbDic.Add(HelpType.应付款项, "xyCashManage经典版_用户手册.htm#应付款项");
            htbDic.Add(HelpType.转账取款, "xyCashManage经典版_用户手册.htm#转账取款");
            htbDic.Add(HelpType.应收入账, "xyCashManage经典版_用户手册.htm#应收入账");
            htbDic.Add(HelpType.应付入账, "xyCashManage经典版_用户手册.htm#应付入账");
            htbDic.Add(HelpType.历史明细统计, "xyCashManage经典版_用户手册.htm#历史明细统计");
            htbDic.Add(HelpType.当日明细统计, "xyCashManage经典版_用户手册.htm#当日明细统计");
            htbDic.Add(HelpType.应收应付, "xyCashManage经典版_用户手册.htm#应收应付");
            htbDic.Add(HelpType.转账统计, "xyCashManage经典版_用户手册.htm#转账统计");
            htbDic.Add(HelpType.账户余额统计, "xyCashManage经典版_用户手册.htm#账户余额统计");
            htbDic.Add(HelpType.日汇总统计, "xyCashManage经典版_用户手册.htm#日汇总统计");
            htbDic.Add(HelpType.客户收支统计, "xyCashManage经典版_用户手册.htm#客户收支统计");
            htbDic.Add(HelpType.收支项目分析, "xyCashManage经典版_用户手册.htm#收支项目分析");
            htbDic.Add(HelpType.收支趋势分析, "xyCashManage经典版_用户手册.htm#收支趋势分析");
            htbDic.Add(HelpType.备份还原, "xyCashManage经典版_用户手册.htm#备份还原");
            htbDic.Add(HelpType.初始化, "xyCashManage经典版_用户手册.htm#初始化");
            htbDic.Add(HelpType.密码设置, "xyCashManage经典版_用户手册.htm#密码设置");
            htbDic.Add(HelpType.锁定, "xyCashManage经典版_用户手册.htm#锁定");
        }

        /// <summary>
        /// Null until Instance is first read.
        /// </summary>
        static HelpManager instance;

        /// <summary>
        /// HelpManager实例。
        /// </summary>
        public static HelpManager Instance
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The first read creates the object, and every later read returns that same
                // object.
                if (instance == null)
                {
                    instance = new HelpManager();
                }

                return instance;
            }
        }

        #endregion Singleton

        /// <summary>
        /// 添加指定对象及相关的帮助主题。
        /// </summary>
        /// <param name="obj">指定添加的具有帮助功能的对象。</param>
        /// <param name="htType">指定的帮助主题类型.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Add(object obj, HelpType htType)
        {
            // An object that is already registered keeps its first topic, so a later call with a
            // different HelpType is ignored.
            if (sourTorgDic.ContainsKey(obj)) return;
            // The topic string is stored rather than the HelpType, so the handlers need no second
            // lookup.
            sourTorgDic.Add(obj, htbDic[htType]);
            ((Control)obj).HelpRequested += new HelpEventHandler(OnHelpRequested);
            // Mono 不把 F1 变成 HelpRequested：窗口先看到按键，自己转交
            Form form = obj as Form;
            if (form != null)
            {
                // KeyPreview lets the form receive KeyDown before the focused child control, so F1
                // is caught wherever focus sits.
                form.KeyPreview = true;
                form.KeyDown += delegate(object sender, KeyEventArgs e)
                {
                    if (e.KeyCode != Keys.F1)
                        return;
                    // Marking the key handled stops further processing of F1 once the topic is
                    // shown.
                    e.Handled = true;
                    // Null event args are enough here because OnHelpRequested reads only the
                    // sender, which is the form registered above.
                    OnHelpRequested(sender, null);
                };
            }
        }

        /// <summary>
        /// 添加指定对象及相关的帮助主题。
        /// </summary>
        /// <param name="obj">指定添加的具有帮助功能的对象。</param>
        /// <param name="htType">指定的帮助主题类型.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void AddClick(object obj, HelpType htType)
        {
            // This shares sourTorgDic with Add, so an object can be wired through only one of the
            // two methods.
            if (sourTorgDic.ContainsKey(obj)) return;
            sourTorgDic.Add(obj, htbDic[htType]);

            // A ToolStripItem is not a Control and needs its own branch; an object of any other
            // type gets a mapping but no handler.
            if (obj is Control)
            {
                ((Control)obj).Click += new EventHandler(OnHelpClick);
            }
            else if (obj is ToolStripItem)
            {
                ((ToolStripItem)obj).Click += new EventHandler(OnHelpClick);
            }
        }

        /// <summary>
        /// 点击帮助请求时触发该事件,以显示相应的帮助链接。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnHelpClick(object sender, EventArgs e)
        {
            // Ignores senders that were never registered.
            if (!sourTorgDic.ContainsKey(sender)) return;

            string topic = sourTorgDic[sender];
            if (sender is Control)
            {
                Help.ShowHelp((Control)sender, HelpPath, topic);
            }
            else
            {
                // A ToolStripItem has no Control to act as the help window's parent, so null is
                // passed.
                Help.ShowHelp(null, HelpPath, topic);
            }
        }

        /// <summary>
        /// 给指定的控件对象显示相应的帮助链接。
        /// </summary>
        /// <param name="sender">显示帮助的父控件。</param>
        /// <param name="htType">指定的帮助主题类型.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ShowHelp(Control sender, HelpType htType)
        {
            // Works for any HelpType in the table, whether or not an object was registered with
            // it.
            string topic = htbDic[htType];
            Help.ShowHelp(sender, HelpPath, topic);
        }

        /// <summary>
        /// 得到帮助主题的提示文字。
        /// </summary>
        public string GetHelpInfo(HelpType htType)
        {
            // Returns the enum member's name; for example, HelpType.收入记账 gives "收入记账".
            return htType.ToString();
        }

        /// <summary>
        /// 点击帮助请求时触发该事件,以显示相应的帮助链接。
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnHelpRequested(object sender, HelpEventArgs e)
        {
            if (!sourTorgDic.ContainsKey(sender)) return;

            string topic = sourTorgDic[sender];
            // Only Add wires this handler, and Add's cast to Control means the sender here is a
            // Control.
            Help.ShowHelp(sender as Control, HelpPath, topic);
        }

        /// <summary>
        /// Fixed table from HelpType to topic string, filled in the constructor.
        /// </summary>
        Dictionary<HelpType, string> htbDic;

        /// <summary>
        /// Maps each registered form, control or tool-strip item to its topic string.
        /// </summary>
        Dictionary<object, string> sourTorgDic;

        string HelpPath;
    }
}
