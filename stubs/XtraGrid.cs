// Stand-in for DevExpress XtraGrid: GridControl shows its DataSource through the GridView's columns in a read-only DataGridView, with a summary footer (own code).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CA = System.Windows.Forms.DataGridViewContentAlignment;

namespace DevExpress.Data { public enum SummaryItemType { None, Sum, Count } }

namespace DevExpress.XtraGrid.Columns
{
	public class GridColumnSummaryItem { public SummaryItemType SummaryType { get; set; } public string DisplayFormat { get; set; } = "{0}"; }

	public class GridColumn
	{
		public string Name { get; set; }
		public string Caption { get; set; }
		public string FieldName { get; set; }
		public bool Visible { get; set; }
		public int VisibleIndex { get; set; } = -1;
		public int Width { get; set; } = 75;
		public int GroupIndex { get; set; } = -1; // 只保存，不分组显示
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
		public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
		internal string SummaryText;
	}
}

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract class BaseView : ISupportInitialize
	{
		GridControl grid;
		public string Name { get; set; }
		public GridControl GridControl { get => grid; set { grid = value; if (value != null && value.MainView != this) value.MainView = this; } }
		internal void SetGrid(GridControl g) { grid = g; }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { grid?.Bind(); }
	}

	/// <summary>
	/// In this stub the event is raised from CellFormatting and carries no Graphics or bounds, so
	/// handlers can change only DisplayText and the two colors. XtraGrid raises CustomDrawCell
	/// while painting and lets handlers draw the cell themselves.
	/// </summary>
	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(GridColumn column, int rowHandle, object cellValue, string displayText, AppearanceObject appearance)
		{ Column = column; RowHandle = rowHandle; CellValue = cellValue; DisplayText = displayText; Appearance = appearance; }
		public GridColumn Column { get; }
		public int RowHandle { get; }
		public object CellValue { get; }
		public string DisplayText { get; set; }
		public AppearanceObject Appearance { get; } // ForeColor、BackColor 生效
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Grid
{
	public class GridOptionsView
	{
		public bool ColumnAutoWidth { get; set; } = true;
		/// <summary>
		/// Never read here. Bind tints alternate rows from EnableAppearanceOddRow alone, in a fixed
		/// AliceBlue, whereas XtraGrid paints even and odd rows from their own appearance settings.
		/// </summary>
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public bool ShowFooter { get; set; }
		/// <summary>
		/// Never read: no group panel is shown even when this is true, unlike XtraGrid, where a
		/// true value shows one.
		/// </summary>
		public bool ShowGroupPanel { get; set; } = true;
	}

	/// <summary>
	/// Stored only, because this grid never groups rows.
	/// </summary>
	public class GridOptionsBehavior { public bool AutoExpandAllGroups { get; set; } }

	public class GridView : BaseView
	{
		public List<GridColumn> Columns { get; } = new List<GridColumn>();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event EventHandler DoubleClick;
		DataGridView Grid => GridControl?.Grid;
		public int RowCount => Grid?.RowCount ?? 0;

		// 显示行的序号；没有时为 int.MinValue
		public int FocusedRowHandle
		{
			get { return Grid?.CurrentRow?.Index ?? int.MinValue; }
			set { if (value >= 0 && value < RowCount && Grid.ColumnCount > 0) Grid.CurrentCell = Grid.Rows[value].Cells[0]; }
		}

		public DataRow GetDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < RowCount ? (Grid.Rows[rowHandle].DataBoundItem as DataRowView)?.Row : null;
		public object GetRowCellValue(int rowHandle, string fieldName) => GetDataRow(rowHandle)?[fieldName];
		internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) => CustomDrawCell?.Invoke(this, e);
		internal void RaiseDoubleClick() => DoubleClick?.Invoke(this, EventArgs.Empty);
	}
}

namespace DevExpress.XtraGrid
{
	public class GridControl : Control, ISupportInitialize
	{
		internal readonly DataGridView Grid = new DataGridView
		{
			Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, AllowUserToResizeRows = false,
			AutoGenerateColumns = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect, MultiSelect = false,
			RowHeadersVisible = false, BackgroundColor = SystemColors.Window, BorderStyle = BorderStyle.None,
		};
		readonly Panel footer = new Panel { Dock = DockStyle.Bottom, Visible = false };
		BaseView mainView;
		object dataSource;
		DataView rows;

		public GridControl()
		{
			Controls.Add(Grid);
			Controls.Add(footer);
			Grid.CellFormatting += OnCellFormatting;
			Grid.CellPainting += OnHeaderPainting;
			// The view's DoubleClick fires here only for double-clicks on data cells. XtraGrid
			// raises it for a double-click anywhere on the view, including headers and empty
			// space.
			Grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0) View?.RaiseDoubleClick(); };
			Grid.Scroll += (s, e) => footer.Invalidate();
			Grid.ColumnWidthChanged += (s, e) => { ((GridColumn)e.Column.Tag).Width = e.Column.Width; footer.Invalidate(); };
			footer.Paint += OnFooterPaint;
			ContextMenuStripChanged += (s, e) => Grid.ContextMenuStrip = ContextMenuStrip;
		}

		public List<BaseView> ViewCollection { get; } = new List<BaseView>();
		public BaseView MainView { get => mainView; set { mainView = value; value?.SetGrid(this); Bind(); } }
		GridView View => mainView as GridView;
		public object DataSource { get => dataSource; set { dataSource = value; Bind(); } }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { Bind(); }

		static CA Align(AppearanceObject a) => !a.Options.UseTextOptions ? CA.NotSet
			: a.TextOptions.HAlignment == HorzAlignment.Center ? CA.MiddleCenter : a.TextOptions.HAlignment == HorzAlignment.Far ? CA.MiddleRight : CA.MiddleLeft;

		static TextFormatFlags Flags(CA a) => TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
			| (a == CA.MiddleRight ? TextFormatFlags.Right : a == CA.MiddleCenter ? TextFormatFlags.HorizontalCenter : 0);

		// 按可见列重建表格列；DataTable 显示其 DefaultView，故 RowFilter 生效
		internal void Bind()
		{
			if (rows != null) rows.ListChanged -= OnListChanged;
			rows = (dataSource as DataTable)?.DefaultView ?? dataSource as DataView;
			if (rows != null) rows.ListChanged += OnListChanged;
			Grid.DataSource = null;
			Grid.Columns.Clear();
			var v = View;
			if (v == null) return;
			Grid.AutoSizeColumnsMode = v.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			Grid.AlternatingRowsDefaultCellStyle.BackColor = v.OptionsView.EnableAppearanceOddRow ? Color.AliceBlue : Color.Empty;
			foreach (var c in v.Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex))
			{
				var col = new DataGridViewTextBoxColumn { DataPropertyName = c.FieldName, HeaderText = c.Caption, Width = c.Width, Tag = c };
				col.DefaultCellStyle.Alignment = Align(c.AppearanceCell);
				col.HeaderCell.Style.Alignment = Align(c.AppearanceHeader);
				if (c.AppearanceCell.Options.UseFont) col.DefaultCellStyle.Font = c.AppearanceCell.Font;
				Grid.Columns.Add(col);
			}
			Grid.DataSource = (object)rows ?? dataSource;
			footer.Height = Font.Height + 8;
			footer.Visible = v.OptionsView.ShowFooter;
			OnListChanged(null, null);
		}

		// 数据或过滤变化时重算合计，只算显示的行
		void OnListChanged(object sender, ListChangedEventArgs e)
		{
			foreach (var c in View?.Columns ?? new List<GridColumn>())
			{
				var type = c.SummaryItem.SummaryType;
				c.SummaryText = null;
				if (rows == null || type == SummaryItemType.None) continue;
				double sum = 0;
				if (type == SummaryItemType.Sum && rows.Table.Columns.Contains(c.FieldName))
					foreach (DataRowView r in rows)
						if (r[c.FieldName] != DBNull.Value) sum += Convert.ToDouble(r[c.FieldName]);
				c.SummaryText = string.Format(c.SummaryItem.DisplayFormat, type == SummaryItemType.Count ? (object)rows.Count : sum);
			}
			footer.Invalidate();
		}

		void OnFooterPaint(object sender, PaintEventArgs e)
		{
			e.Graphics.Clear(SystemColors.Control);
			foreach (DataGridViewColumn col in Grid.Columns)
			{
				var text = ((GridColumn)col.Tag).SummaryText;
				var r = Grid.GetColumnDisplayRectangle(col.Index, false);
				if (text != null && r.Width > 0)
					TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(r.X, 0, r.Width, footer.Height), ForeColor, Flags(col.DefaultCellStyle.Alignment));
			}
		}

		// Mono 的列头不理会对齐方式，自己画文字
		void OnHeaderPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			if (e.RowIndex >= 0 || e.ColumnIndex < 0) return;
			e.PaintBackground(e.ClipBounds, false);
			TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, Flags(e.CellStyle.Alignment));
			e.Handled = true;
		}

		// 显示的单元格先按 DisplayFormat 格式化，再由 CustomDrawCell 改文字和颜色
		void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			var c = Grid.Columns[e.ColumnIndex].Tag as GridColumn;
			if (View == null || c == null || e.RowIndex < 0) return;
			string fmt = c.DisplayFormat.FormatString;
			var app = new AppearanceObject { ForeColor = e.CellStyle.ForeColor, BackColor = e.CellStyle.BackColor };
			var args = new RowCellCustomDrawEventArgs(c, e.RowIndex, e.Value,
				e.Value is IFormattable f && !string.IsNullOrEmpty(fmt) ? f.ToString(fmt, null) : Convert.ToString(e.Value), app);
			View.RaiseCustomDrawCell(args);
			e.Value = args.DisplayText;
			e.FormattingApplied = true;
			e.CellStyle.ForeColor = app.ForeColor;
			e.CellStyle.BackColor = app.BackColor;
		}
	}
}
