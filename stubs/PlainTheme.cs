// Stand-in for a DockPanelSuite theme package: plain text tabs on a flat background (own code on ThemeBase).
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Ext = WeifenLuo.WinFormsUI.Docking.DockPanelExtender;

namespace WeifenLuo.WinFormsUI.Docking
{
	public class PlainTheme : ThemeBase
	{
		public PlainTheme()
		{
			var f = new Factory(); // 填上 Extender 里 Factory 实现了的十一个工厂
			foreach (var p in typeof(Ext).GetProperties()) if (p.PropertyType.IsInstanceOfType(f)) p.SetValue(Extender, f);
		}

		class Factory : Ext.IDockPaneStripFactory, Ext.IDockPaneCaptionFactory, Ext.IDockWindowFactory, Ext.IAutoHideStripFactory,
			Ext.IAutoHideWindowFactory, Ext.IDockPaneSplitterControlFactory, Ext.IWindowSplitterControlFactory,
			Ext.IPaneIndicatorFactory, Ext.IPanelIndicatorFactory, Ext.IDockOutlineFactory, Ext.IDockIndicatorFactory
		{
			public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new Strip(pane);
			public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new Caption(pane);
			public DockWindow CreateDockWindow(DockPanel panel, DockState state) => new Window(panel, state);
			public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new HiddenStrip(panel);
			public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
			public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane);
			public SplitterBase CreateSplitterControl(ISplitterHost host) => new SplitterBase();
			// 拖放停靠不会用到（Mono 下 AllowEndUserDocking 为 false）
			public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => null;
			public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => null;
			public DockOutlineBase CreateDockOutline() => null;
			public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler handler) => null;
		}

		class Window : DockWindow { public Window(DockPanel p, DockState s) : base(p, s) { } }

		// Mono 不理会 Control.Region，自动隐藏条会盖住左侧窗格，故一直隐藏
		class HiddenStrip : AutoHideStripBase
		{
			/// <summary>
			/// This strip is never visible and measures zero height, so auto-hidden content gets no
			/// tab to slide it back out. DockPanelSuite's own themes draw a tab for each piece of
			/// auto-hidden content.
			/// </summary>
			public HiddenStrip(DockPanel p) : base(p) { Visible = false; }
			protected override void SetVisibleCore(bool value) => base.SetVisibleCore(false);
			protected override int MeasureHeight() => 0;
			protected override IDockContent HitTest(Point point) => null;
			protected override Rectangle GetTabBounds(Tab tab) => Rectangle.Empty;
		}

		class Caption : DockPaneCaptionBase
		{
			public Caption(DockPane pane) : base(pane) { }
			protected override int MeasureHeight() => Font.Height + 6;
			protected override void OnRefreshChanges() => Invalidate();
			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(DockPane.IsActivated ? SystemColors.ActiveCaption : SystemColors.ControlDark);
				TextRenderer.DrawText(e.Graphics, DockPane.CaptionText, Font, ClientRectangle, Color.White, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		class Strip : DockPaneStripBase
		{
			public Strip(DockPane pane) : base(pane) { DoubleBuffered = true; }
			protected override int MeasureHeight() => Appearance == DockPane.AppearanceStyle.ToolWindow && Tabs.Count < 2 ? 0 : Font.Height + 8;
			/// <summary>
			/// The body is empty, so a tab beyond the right edge is never brought into view. The
			/// library's own themes shift their tabs to show it.
			/// </summary>
			protected override void EnsureTabVisible(IDockContent content) { }
			public override GraphicsPath GetOutline(int index) => null; // 仅拖放用
			protected override void OnRefreshChanges() => Invalidate();
			string TabText(int i) => Tabs[i].Content.DockHandler.TabText;

			protected override Rectangle GetTabBounds(Tab tab)
			{
				for (int i = 0, x = 0, w; i < Tabs.Count; i++, x += w)
				{
					w = TextRenderer.MeasureText(TabText(i), Font).Width + 16;
					if (Tabs[i] == tab) return new Rectangle(x, 0, w, Height);
				}
				return Rectangle.Empty;
			}

			protected override int HitTest(Point point)
			{
				for (int i = 0; i < Tabs.Count; i++) if (GetTabBounds(Tabs[i]).Contains(point)) return i;
				return -1;
			}

			protected override void OnMouseDown(MouseEventArgs e)
			{
				base.OnMouseDown(e); // 激活点中的标签
				// Mono 下 ActiveDocument 要等 DockPanel 重新布局才跟上
				DockPane.DockPanel.SuspendLayout(true);
				DockPane.DockPanel.ResumeLayout(true, true);
				Invalidate();
			}

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Clear(SystemColors.ControlLight);
				for (int i = 0; i < Tabs.Count; i++)
				{
					Rectangle r = GetTabBounds(Tabs[i]);
					bool on = DockPane.ActiveContent == Tabs[i].Content;
					if (on) e.Graphics.FillRectangle(SystemBrushes.Window, r);
					e.Graphics.DrawLine(SystemPens.ControlDark, r.Right - 1, 3, r.Right - 1, r.Bottom - 4);
					TextRenderer.DrawText(e.Graphics, TabText(i), Font, r, on ? SystemColors.ControlText : SystemColors.GrayText, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				}
			}
		}
	}
}
