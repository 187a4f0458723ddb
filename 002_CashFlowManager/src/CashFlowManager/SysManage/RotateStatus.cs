/*
 * Keeps one status-bar label showing a randomly chosen item from a fixed list of text/address
 * pairs, and runs the shown item when the label is clicked. The single shared instance needs Init
 * with the label before any ChangeText call. The caller invokes ChangeText repeatedly, and it
 * swaps the text only on some seconds.
 */
using System;




using System.Data.SQLite;


using System.Collections.Generic;

using System.Windows.Forms;





using System.Security.Cryptography;





using ZalneNex;

using ZalneNex.Db;

using ZalneNex.Dev;



using CashFlowManager.SysManage;



namespace CashFlowManager.SysManage

{
    public class RotateStatus

    {

        #region 私有成员

        private ToolStripStatusLabel _StatusLabel;

        private List<StatusItem> _Items;



        /// <summary>
        /// Period in seconds for ChangeText: a new item is drawn only when the clock's second is
        /// divisible by this, so 4 gives seconds 0, 4, 8 … 56.
        /// </summary>
        private static int ToalRotateSeconds = 4;

        #endregion



        #region 属性

        public ToolStripStatusLabel StatusLabel

        {

            get { return _StatusLabel; }

            set { _StatusLabel = value; }

        }



        #endregion



        #region 构造/析构

        /// <summary>
        /// Creates the one instance on first read and returns that same object afterwards.
        /// </summary>
        public static RotateStatus Instance

        {

            get

            {

                if (_Instance == null)

                    _Instance = new RotateStatus();

                return _Instance;

            }

        }



        private static RotateStatus _Instance;



        private RotateStatus()

        {

        }

        #endregion



        #region 公共方法

        /// <summary>
        /// Stores the label, hooks its Click and builds a list of three items; ChangeText indexes
        /// this list, so it fails if called before Init.
        /// </summary>
        public void Init(ToolStripStatusLabel status)

        {

            StatusLabel = status;

            _StatusLabel.Click += new EventHandler(_StatusLabel_Click);



            _Items = new List<StatusItem>();

            _Items.Add(new StatusItem("查看更新说明", "http://www.vendor-site.example/mme/user/Default.aspx"));

            _Items.Add(new StatusItem("查看记账说明", "http://www.vendor-site.example/mme/Others/About.aspx"));

            _Items.Add(new StatusItem("http://www.vendor-site.example/mme/user/Default.aspx", "http://www.vendor-site.example/mme/user/Default.aspx"));

        }



        void _StatusLabel_Click(object sender, EventArgs e)

        {

            StatusItem si;

            // Tag holds the item ChangeText last showed; until then a click does nothing unless
            // the label's Tag already is a StatusItem.
            if ((si = _StatusLabel.Tag as StatusItem) != null)

            {

                si.Exec();

            }

        }



        public void ChangeText()

        {

            #region if

            // Second 12 passes (12 % 4 = 0) and draws a new item; second 13 returns and keeps the
            // current text. Every call within a passing second draws again.
            if (DateTime.Now.Second % ToalRotateSeconds != 0)

            {

                return;

            }

            #endregion



            DateTime LastRotateTime = DateTime.Now;

            Random rd = new Random((int)LastRotateTime.Ticks);



            // The upper bound is exclusive, so with three items index is 0, 1 or 2, and the same
            // item can come up twice in a row.
            int index = rd.Next(0, _Items.Count);

            StatusItem si = _Items[index];

            // Tag is set together with Text so that a click runs the item currently shown.
            _StatusLabel.Tag = si;

            _StatusLabel.Text = si.Text;

        }

        #endregion

    }

}
