/*
 * Pairs a display text with an address. RotateStatus shows Text on its label and calls Exec on
 * click, which passes the address to PublicFunc.ExecFile with false as the second argument.
 */
using System.Data.SQLite;



using System.Windows.Forms;





using System.Security.Cryptography;



using ZalneNex;

using ZalneNex.Db;

using ZalneNex.Dev;



using CashFlowManager.SysManage;



namespace CashFlowManager.SysManage

{
    public class StatusItem

    {

        #region 成员变量

        private string _Text;

        public string Text

        {

            get { return _Text; }

            set { _Text = value; }

        }

        private string _Addr;

        public string Addr

        {

            get { return _Addr; }

            set { _Addr = value; }

        }

        #endregion

        #region 构造函数
        public StatusItem()
        {
        }
        /// <summary>
        /// Text comes first and the address second, the order RotateStatus.Init uses.
        /// </summary>
        public StatusItem(string strText, string strAddr)
        {
            _Addr = strAddr;
            _Text = strText;
        }
        #endregion
        #region 公共方法
        public void Exec()
        {
            PublicFunc.ExecFile(_Addr, false);
        }
        #endregion
    }
}
