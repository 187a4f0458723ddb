/*
 * Custom cell drawing for DevExpress grids: amount columns picked by caption show negatives in red
 * and zeros as blank.
 */
using DevExpress.XtraGrid.Views.Base;

namespace DataManagement
{
    /// <summary>
    /// 表格单元格的自绘
    /// </summary>
    public static class drawing
    {
        //标题含 strFields 中任一词（以€分隔）的金额列：负数红色，零不显示
        public static void SetCustomDrawCell(RowCellCustomDrawEventArgs e, string strFields)
        {
            if (!(e.CellValue is double))
                return;
            // "金额€余额" matches a column captioned 应收金额. Empty pieces are skipped, and the first
            // match ends the loop.
            foreach (string field in strFields.Split('€'))
            {
                if (field != "" && e.Column.Caption.Contains(field))
                {
                    double d = (double)e.CellValue;
                    if (d < 0)
                        e.Appearance.ForeColor = System.Drawing.Color.Red;
                    else if (d == 0)
                        e.DisplayText = "";
                    return;
                }
            }
        }
    }
}
