/*
 * Exports or prints the rows of a DevExpress GridView for the report windows. Both paths take the
 * visible columns in display order and build each cell's text with the column's display format.
 * Export writes a CSV file; printing repeats the title and header on every page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace ZalneNex.Base
{
    /// <summary>
    /// 表格显示的行的导出（CSV）与打印，各报表窗口共用
    /// </summary>
    public static class GridOutput
    {
        //可见列，按显示顺序
        private static List<GridColumn> VisibleColumns(GridView view)
        {
            // Hidden columns are dropped and the rest sorted by VisibleIndex, so output follows
            // the on-screen order.
            List<GridColumn> cols = view.Columns.FindAll(c => c.Visible);
            cols.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
            return cols;
        }

        //单元格的显示文字
        private static string CellText(GridView view, int nRow, GridColumn col)
        {
            DataRow row = view.GetDataRow(nRow);
            // A missing row, or a column absent from the table, gives an empty cell.
            object obj = row == null || !row.Table.Columns.Contains(col.FieldName) ? null : row[col.FieldName];
            IFormattable fmt = obj as IFormattable;
            // Formatted only when the value is IFormattable and a format is set: 1234.5 with f2
            // becomes 1234.50. DBNull prints as empty.
            if (fmt != null && col.DisplayFormat.FormatString != "")
                return fmt.ToString(col.DisplayFormat.FormatString, null);
            return obj == null ? "" : obj.ToString();
        }

        //选文件后导出
        public static void Export(GridView view)
        {
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.Filter = "CSV 文件|*.csv";
            if (dlg.ShowDialog() == DialogResult.OK && ExportCsv(view, dlg.FileName))
                MessageBox.Show("导出完成：" + dlg.FileName, "提示");
        }

        //把显示的行写成 CSV
        public static bool ExportCsv(GridView view, string strFile)
        {
            List<GridColumn> cols = VisibleColumns(view);
            StringBuilder sb = new StringBuilder();
            // The captions form the header line, then each row index below RowCount gives one
            // line.
            sb.AppendLine(string.Join(",", cols.ConvertAll(c => Quote(c.Caption)).ToArray()));
            for (int i = 0; i < view.RowCount; i++)
                sb.AppendLine(string.Join(",", cols.ConvertAll(c => Quote(CellText(view, i, c))).ToArray()));
            try
            {
                File.WriteAllText(strFile, sb.ToString(), Encoding.UTF8);
                return true;
            }
            catch (Exception ex)
            {
                // The error goes to ShowExceptionErr, and the false result stops Export from
                // reporting success.
                PublicFunc.ShowExceptionErr(ex, System.Reflection.MethodBase.GetCurrentMethod(), strFile);
                return false;
            }
        }

        private static string Quote(string s)
        {
            // Only fields holding a comma, quote or line break are quoted, with inner quotes
            // doubled, so a"b becomes "a""b".
            return s.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0 ? s : "\"" + s.Replace("\"", "\"\"") + "\"";
        }

        private static void DrawLine(Graphics g, Font font, List<GridColumn> cols, float x, float y, float h, Func<GridColumn, string> text)
        {
            foreach (GridColumn col in cols)
            {
                g.DrawString(text(col), font, Brushes.Black, new RectangleF(x, y, col.Width, h));
                x += col.Width;
            }
        }

        //打印显示的行，bPreview 为真时先预览
        public static void Print(GridView view, string strTitle, bool bPreview)
        {
            List<GridColumn> cols = VisibleColumns(view);
            PrintDocument doc = new PrintDocument();
            doc.DocumentName = strTitle;
            // nRow lives outside the PrintPage handler so it carries across pages. BeginPrint
            // resets it so printing from the preview starts again at the first row.
            int nRow = 0;
            doc.BeginPrint += delegate { nRow = 0; };
            doc.PrintPage += delegate (object sender, PrintPageEventArgs e)
            {
                Font font = new Font(FontFamily.GenericSansSerif, 9);
                float y = e.MarginBounds.Top, h = font.GetHeight(e.Graphics) + 4;
                e.Graphics.DrawString(strTitle, new Font(font, FontStyle.Bold), Brushes.Black, e.MarginBounds.Left, y);
                y += h * 2;
                DrawLine(e.Graphics, font, cols, e.MarginBounds.Left, y, h, c => c.Caption);
                // Rows are drawn while one more fits above the bottom margin. With h 18 and
                // margins 100 to 1000, rows go at 154 through 982, 47 in all.
                for (y += h; nRow < view.RowCount && y + h <= e.MarginBounds.Bottom; y += h, nRow++)
                    DrawLine(e.Graphics, font, cols, e.MarginBounds.Left, y, h, c => CellText(view, nRow, c));
                e.HasMorePages = nRow < view.RowCount;
            };
            try
            {
                if (bPreview)
                {
                    PrintPreviewDialog dlg = new PrintPreviewDialog();
                    dlg.Document = doc;
                    dlg.ShowDialog();
                }
                else
                    doc.Print();
            }
            catch (Exception ex)
            {
                PublicFunc.ShowExceptionErr(ex, System.Reflection.MethodBase.GetCurrentMethod(), strTitle);
            }
        }
    }
}
