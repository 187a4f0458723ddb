/*
 * Shared helper, reached through ThisObj, that attaches a context menu to a grid view and reads
 * its focused row.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace ZalneNex.Base
{
    /// <summary>
    /// 表格视图的公共设置
    /// </summary>
    public class GridHelper
    {
        public static readonly GridHelper ThisObj = new GridHelper();

        //表格的右键菜单，视图名为窗口名
        public void InitialTheGridView(GridView view, ContextMenuStrip menu, string strName)
        {
            view.GridControl.ContextMenuStrip = menu;
            view.Name = strName;
        }

        //当前选中的行，没有时为 null
        public DataRow FocusedRow(GridView view)
        {
            // int.MinValue is treated as no focused row and yields null.
            return view.FocusedRowHandle == int.MinValue ? null : view.GetDataRow(view.FocusedRowHandle);
        }
    }
}
