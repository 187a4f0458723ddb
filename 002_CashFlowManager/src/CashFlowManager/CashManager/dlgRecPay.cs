/*
 * Lets the dlgRecPay docked form be refreshed through IRefresh by rerunning its own load handler.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using ZalneNex;
using ZalneNex.Ctrl;
using ZalneNex.Dev;
using WeifenLuo.WinFormsUI.Docking;
using ZalneNex.Interface;
namespace CashFlowManager.CashManager
{
    public partial class dlgRecPay : DockContent, IRefresh
    {

        #region IRefresh 成员

        public void RefreshData(object sender, EventArgs e)
        {
            // Reuses the load handler as the refresh path, passing this form as sender.
            dlgRecPay_Load(this, EventArgs.Empty);
        }

        #endregion
    }
}
