/*
 * Base for docked report windows. A subclass adds columns, tool controls and optionally a chart in
 * its constructor and supplies LoadTable. The base then reloads the grid on load and on every
 * refresh. Date pickers added with AddDate and the IRefresh entry both go through RefreshData,
 * which rebinds the grid and repaints the chart. The chart reads the same DataTable the grid
 * shows, and export and printing go through GridOutput on the grid view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using WeifenLuo.WinFormsUI.Docking;
using ZalneNex.Base;
using ZalneNex.Interface;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 报表窗口的基类：工具条与表格（可加图表），打开和刷新时重算，经 GridOutput 导出、打印
    /// </summary>
    public abstract class ReportBase : DockContent, IRefresh, IExport, IPrint
    {
        protected ToolStrip toolStrip = new ToolStrip();
        protected GridControl dataGrid = new GridControl();
        protected GridView dataView = new GridView();
        /// <summary>
        /// Null until AddChart runs; RefreshData skips the repaint while it is null.
        /// </summary>
        protected Panel chart;

        /// <summary>
        /// Palette cycled by ColorOf, so series j in a bar chart and its legend swatch share one
        /// color.
        /// </summary>
        private static readonly Brush[] Colors = { Brushes.SteelBlue, Brushes.IndianRed, Brushes.SeaGreen, Brushes.Goldenrod,
            Brushes.MediumPurple, Brushes.Chocolate, Brushes.CadetBlue, Brushes.Olive, Brushes.HotPink, Brushes.Gray };

        protected ReportBase(string strName, string strText)
        {
            dataGrid.Dock = DockStyle.Fill;
            dataGrid.MainView = dataView;
            dataView.OptionsView.ShowFooter = true;
            dataView.CustomDrawCell += delegate (object sender, RowCellCustomDrawEventArgs e)
            {
                global::DataManagement.drawing.SetCustomDrawCell(e, "金额€数量€余额");
            };
            Controls.Add(dataGrid);
            Controls.Add(toolStrip);
            // Limited to the document area, so reports open as tabs and cannot be docked to the
            // sides.
            DockAreas = DockAreas.Document;
            Name = strName;
            TabText = Text = strText;
        }

        //报表的数据
        protected abstract DataTable LoadTable();

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Subclass constructors have already added their tools before OnLoad, so an empty
            // toolbar is hidden instead of showing as a blank strip.
            toolStrip.Visible = toolStrip.Items.Count > 0;
            // The first load happens here rather than in the constructor, so the subclass is fully
            // built before LoadTable runs.
            RefreshData(null, EventArgs.Empty);
        }

        public void RefreshData(object sender, EventArgs e)
        {
            // A null result from LoadTable, such as a failed query, clears the grid.
            dataGrid.DataSource = LoadTable();
            if (chart != null)
                chart.Invalidate();
        }

        public void Export()
        {
            GridOutput.Export(dataView);
        }

        public void Print(bool bPreview)
        {
            GridOutput.Print(dataView, Text, bPreview);
        }

        //加一列；strFormat 不为空的是金额列：靠右，脚注合计
        protected void AddColumn(string strField, string strCaption, string strFormat)
        {
            AddColumn(dataView, strField, strCaption, strFormat);
        }

        public static void AddColumn(GridView view, string strField, string strCaption, string strFormat)
        {
            GridColumn col = new GridColumn();
            col.FieldName = strField;
            col.Caption = strCaption;
            col.Visible = true;
            // VisibleIndex equals the current column count, so columns appear in the order they
            // are added.
            col.VisibleIndex = view.Columns.Count;
            col.Width = 90;
            // A null format gives a plain column; any non-null format gives a right-aligned amount
            // column with a Sum footer shown to two decimals.
            if (strFormat != null)
            {
                col.DisplayFormat.FormatType = FormatType.Custom;
                col.DisplayFormat.FormatString = strFormat;
                col.AppearanceCell.Options.UseTextOptions = col.AppearanceHeader.Options.UseTextOptions = true;
                col.AppearanceCell.TextOptions.HAlignment = col.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Far;
                col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                col.SummaryItem.DisplayFormat = "{0:0.00}";
            }
            view.Columns.Add(col);
        }

        //历史明细表格的列（DataMgr.HistorySelect 的字段）
        protected void AddHistoryColumns()
        {
            AddColumn("TRANSDATE", "交易日期", null);
            AddColumn("ADDTIME", "记录时间", null);
            AddColumn("ACCOUNTNAME", "交易账户", null);
            AddColumn("ACCOUNTITEMSNAME", "交易账目", null);
            AddColumn("REMARK", "交易备注", null);
            AddColumn("TRANSTYPE", "交易方式", null);
            AddColumn("PAYMENT", "实出金额", "f2");
            AddColumn("RECEIVE", "实入金额", "f2");
            AddColumn("TRANSINMONEY", "转入金额", "f2");
            AddColumn("TRANSOUTMONEY", "转出金额", "f2");
            AddColumn("TRANSFEE", "转账手续费", "f2");
            AddColumn("INSERTTIME", "插入时间", null);
            AddColumn("RKEY", "排序ID", null);
            AddColumn("VALIDATION", "验证结果", null);
            // Index 1 is ADDTIME when these are the first columns added; its footer shows the row
            // count, so 12 rows appear as 12项.
            dataView.Columns[1].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Count;
            dataView.Columns[1].SummaryItem.DisplayFormat = "{0}项";
        }

        //工具条上加一个带标签的控件，宽 nWidth
        protected T AddTool<T>(string strLabel, T ctrl, int nWidth) where T : Control
        {
            // AutoSize is off so the host keeps the given width, and the label item is added just
            // before it.
            ToolStripControlHost host = new ToolStripControlHost(ctrl);
            host.AutoSize = false;
            host.Width = nWidth;
            toolStrip.Items.Add(new ToolStripLabel(strLabel));
            toolStrip.Items.Add(host);
            return ctrl;
        }

        //日期条件，改变时刷新
        protected DateTimePicker AddDate(string strLabel, DateTime value)
        {
            DateTimePicker picker = AddTool(strLabel, new DateTimePicker(), 120);
            picker.Format = DateTimePickerFormat.Short;
            picker.Value = value;
            // Every date change reloads the whole report.
            picker.ValueChanged += RefreshData;
            return picker;
        }

        //图表区在上，表格移到下方
        protected void AddChart(PaintEventHandler paint)
        {
            chart = new Panel();
            chart.Dock = DockStyle.Fill;
            chart.BackColor = Color.White;
            chart.Paint += paint;
            // The panel is repainted on resize so that the bars are redrawn at the new size, not
            // only in the newly exposed area.
            chart.Resize += delegate { chart.Invalidate(); };
            // The grid moves to a fixed 180-pixel strip at the bottom. BringToFront puts the chart
            // first in z-order, so it is docked last and fills the space left by the toolbar and
            // the grid.
            dataGrid.Dock = DockStyle.Bottom;
            dataGrid.Height = 180;
            Controls.Add(chart);
            chart.BringToFront();
        }

        protected DataTable Table
        {
            // Null when nothing is bound or when the source is not a DataTable.
            get { return dataGrid.DataSource as DataTable; }
        }

        protected static Brush ColorOf(int i)
        {
            // Wraps around the ten brushes; for example, index 12 gets Colors[2].
            return Colors[i % Colors.Length];
        }

        //柱形图：表格每行一组，每个值列一根柱，零线以下为负数；左上角是图例
        protected void DrawBars(Graphics g, string strLabel, params string[] fields)
        {
            // Nothing is drawn for a missing or empty table.
            if (Table == null || Table.Rows.Count == 0)
                return;
            Rectangle r = chart.ClientRectangle;
            r.Inflate(-40, -30);
            // Both bounds start at 0, which keeps the zero line inside the range even when all
            // values share a sign.
            double max = 0, min = 0;
            foreach (DataRow row in Table.Rows)
                foreach (string f in fields)
                {
                    max = Math.Max(max, Convert.ToDouble(row[f]));
                    min = Math.Min(min, Convert.ToDouble(row[f]));
                }
            // If all values are zero, max-min would be zero, so max is set to 1 to keep the scale
            // finite.
            if (max == min)
                max = 1;
            // y0 is the zero line: with max 300, min -100 and a height of 400, it sits 300 pixels
            // below the top.
            float y0 = r.Top + (float)(r.Height * max / (max - min));
            // Each row gets a slot w wide, capped at 80 pixels per series; 80% of the slot is
            // split among the bars, leaving 10% on each side.
            float w = Math.Min((float)r.Width / Table.Rows.Count, 80 * fields.Length), bw = w * 0.8f / fields.Length;
            g.DrawLine(Pens.Black, r.Left, y0, r.Right, y0);
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                float x = r.Left + w * i + w * 0.1f;
                for (int j = 0; j < fields.Length; j++)
                {
                    double v = Convert.ToDouble(Table.Rows[i][fields[j]]);
                    // Bar height scales with the value: in the example above, 200 draws up to
                    // y0-200 and -50 draws down to y0+50, and Math.Min with Math.Abs lets one call
                    // handle both directions.
                    float y = y0 - (float)(r.Height * v / (max - min));
                    g.FillRectangle(ColorOf(j), x + bw * j, Math.Min(y, y0), bw, Math.Abs(y - y0));
                    g.DrawString(v.ToString("f2"), Font, Brushes.Black, x + bw * j, Math.Min(y, y0) - Font.Height);
                }
                g.DrawString(Table.Rows[i][strLabel].ToString(), Font, Brushes.Black, x, r.Bottom + 4);
            }
            for (int j = 0; j < fields.Length; j++)
            {
                g.FillRectangle(ColorOf(j), 4, 4 + j * (Font.Height + 2), 12, Font.Height);
                // The legend caption is looked up among the grid columns, so every field drawn
                // must also have been added as a column.
                g.DrawString(dataView.Columns.Find(c => c.FieldName == fields[j]).Caption, Font, Brushes.Black, 20, 4 + j * (Font.Height + 2));
            }
        }
    }
}
