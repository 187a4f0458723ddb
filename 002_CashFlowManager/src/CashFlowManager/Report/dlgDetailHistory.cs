/*
 * Part of a dockable window implementing IRefresh, holding an initialization flag and freeing its
 * component container on disposal.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZalneNex.Interface;

namespace CashFlowManager.Report
{
    public partial class dlgDetailHistory : WeifenLuo.WinFormsUI.Docking.DockContent, IRefresh
    {
        private bool isInitialized;

        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal with an existing container frees the components; finalization
            // skips this step.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
