/*
 * Lists expense items over a date range with each item's share of the total, and draws the same
 * rows as a pie. LoadTable adds the SHARE column, which OnChartPaint turns into slice angles
 * through Table.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CashFlowManager.Data;

namespace CashFlowManager.Report
{
    /// <summary>
    /// 饼图：日期段内各支出项目的支出及占比
    /// </summary>
    public class dlgPie : ReportBase
    {
        private DateTimePicker dateFrom, dateTo;

        public dlgPie() : base("dlgPie", "饼图")
        {
            dateFrom = AddDate("从", DateTime.Today.AddDays(1 - DateTime.Today.Day));
            dateTo = AddDate("到", DateTime.Today);
            AddColumn("ITEMNAME", "支出项目", null);
            AddColumn("PAYMENT", "支出", "f2");
            AddColumn("SHARE", "占比(%)", "f1");
            AddChart(OnChartPaint);
        }

        protected override DataTable LoadTable()
        {
            DataTable dt = DataMgr.ThisObj.ExecuteForTable(@"SELECT I.项目名称 AS ITEMNAME, TOTAL(T.PAYMENT) AS PAYMENT
FROM TRANS T LEFT JOIN 收支项目 I ON I.ID = T.ITEMID WHERE T.类型 = 1 AND T.TRANSDATE BETWEEN ? AND ?
GROUP BY T.ITEMID HAVING TOTAL(T.PAYMENT) > 0 ORDER BY PAYMENT DESC",
                dateFrom.Value.ToString("yyyy-MM-dd"), dateTo.Value.ToString("yyyy-MM-dd"));
            // HAVING keeps only positive totals, so whenever a row exists dTotal is above zero.
            // With no rows, neither loop runs.
            double dTotal = 0;
            foreach (DataRow row in dt.Rows)
                dTotal += Convert.ToDouble(row["PAYMENT"]);
            dt.Columns.Add("SHARE", typeof(double));
            foreach (DataRow row in dt.Rows)
                row["SHARE"] = Convert.ToDouble(row["PAYMENT"]) * 100 / dTotal;
            return dt;
        }

        //从正上方顺时针画各扇区，名称和占比写在扇区外侧
        private void OnChartPaint(object sender, PaintEventArgs e)
        {
            // d leaves 40 pixels per side for labels, so a 400×300 chart gets a 220-pixel circle.
            // A start of -90 is straight up because GDI+ angles run clockwise from the x axis.
            float d = Math.Min(chart.Width, chart.Height) - 80, start = -90;
            if (Table == null || d <= 0)
                return;
            PointF c = new PointF(chart.Width / 2f, chart.Height / 2f);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            for (int i = 0; i < Table.Rows.Count; i++)
            {
                DataRow row = Table.Rows[i];
                // One percent is 3.6 degrees, so a 25% share sweeps 90°.
                float sweep = (float)((double)row["SHARE"] * 3.6);
                e.Graphics.FillPie(ColorOf(i), c.X - d / 2, c.Y - d / 2, d, d, start, sweep);
                double a = (start + sweep / 2) * Math.PI / 180;
                string s = string.Format("{0} {1:f1}%", row["ITEMNAME"], row["SHARE"]);
                SizeF size = e.Graphics.MeasureString(s, Font);
                float x = c.X + (float)Math.Cos(a) * (d / 2 + 8), y = c.Y + (float)Math.Sin(a) * (d / 2 + 8) - size.Height / 2;
                // Labels on the left half are shifted left by their width so they end at the
                // anchor, 8 pixels beyond the rim.
                e.Graphics.DrawString(s, Font, Brushes.Black, Math.Cos(a) < 0 ? x - size.Width : x, y);
                start += sweep;
            }
        }
    }
}
