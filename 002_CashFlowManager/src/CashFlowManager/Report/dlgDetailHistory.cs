using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ZalneNex.Interface;

namespace CashFlowManager.Report
{
    public partial class dlgDetailHistory : WeifenLuo.WinFormsUI.Docking.DockContent, IRefresh
    {
        /// <summary>
        /// This container owns the non-control components, such as contextMenu, and Dispose
        /// releases them together. Anything added to it must not be disposed again elsewhere.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel contentPanel;
        private DevExpress.XtraGrid.GridControl dataGrid;
        private DevExpress.XtraGrid.Views.Grid.GridView detailView;
        private DevExpress.XtraGrid.Columns.GridColumn dateColumn;
        private DevExpress.XtraGrid.Columns.GridColumn accountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn amountColumn;
        private DevExpress.XtraGrid.Columns.GridColumn categoryColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionColumn;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem copyMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator1;
        private System.Windows.Forms.ToolStripMenuItem printMenuItem;
        private System.Windows.Forms.ToolStripSeparator menuSeparator2;
        private System.Windows.Forms.ToolStripMenuItem refreshMenuItem;
        private System.Windows.Forms.ToolStripMenuItem filterMenuItem;
        private DevExpress.XtraGrid.Columns.GridColumn balanceColumn;
        private DevExpress.XtraGrid.Columns.GridColumn referenceColumn;
        private DevExpress.XtraGrid.Columns.GridColumn typeColumn;
        private DevExpress.XtraGrid.Columns.GridColumn noteColumn;
        private DevExpress.XtraGrid.Columns.GridColumn statusColumn;
        private DevExpress.XtraGrid.Columns.GridColumn createdColumn;
        private DevExpress.XtraGrid.Columns.GridColumn updatedColumn;
        private System.Windows.Forms.Panel queryPanel;
        /// <summary>
        /// These query-panel controls are protected rather than private, so a derived form can
        /// reach them. Renaming or narrowing them can break subclasses.
        /// </summary>
        protected System.Windows.Forms.ComboBox comboBox交易账户;
        protected System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dateFromPicker;
        private System.Windows.Forms.DateTimePicker dateToPicker;
        protected System.Windows.Forms.Label label2;
        protected System.Windows.Forms.Label label1;
        protected ZalneNex.Ctrl.DlButton buttonQuery;
        private DevExpress.XtraGrid.Columns.GridColumn totalColumn;
        protected System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit optionCheck1;
        private DevExpress.XtraEditors.CheckEdit optionCheck2;
        private DevExpress.XtraEditors.CheckEdit optionCheck3;
        private DevExpress.XtraEditors.CheckEdit optionCheck4;
        private DevExpress.XtraEditors.CheckEdit optionCheck5;
        private DevExpress.XtraEditors.CheckEdit optionCheck6;
        private DevExpress.XtraGrid.Columns.GridColumn detailColumn;
        private DevExpress.XtraEditors.CheckEdit optionCheck7;
        private System.Windows.Forms.ToolStripSeparator menuSeparator3;
        private System.Windows.Forms.ToolStripMenuItem extraMenuItem;
        private DevExpress.XtraEditors.LabelControl summaryLabel;
        private bool isInitialized;

        protected override void Dispose(bool disposing)
        {
            // components stays null when the designer adds nothing that needs a container, so it
            // is checked before disposing. It is only disposed when disposing is true; on the
            // finalizer path other managed objects may already be finalized.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call comes last so the DockContent tears down its own handle and child
            // controls after the components they may reference are released. Skipping it would
            // leave the window's resources undisposed.
            base.Dispose(disposing);
        }
    }
}
