// Stand-in for DevExpress.Utils / DevExpress.LookAndFeel: appearance, format and SuperToolTip classes (own code on Windows Forms).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum HorzAlignment { Default, Near, Center, Far }

	public class FormatInfo
	{
		public string FormatString { get; set; } = "";
		public FormatType FormatType { get; set; }
	}

	public class AppearanceOptions
	{
		public bool UseTextOptions { get; set; }
		public bool UseFont { get; set; }
		public bool UseImage { get; set; }
	}

	public class TextOptions { public HorzAlignment HAlignment { get; set; } }

	public class AppearanceObject
	{
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
		public Font Font { get; set; }
		public Image Image { get; set; }
		public Color ForeColor { get; set; }
		public Color BackColor { get; set; }
	}

	public class ToolTipItem { public string Text { get; set; } }

	// 悬停时把各项文字作为普通 ToolTip 显示
	public class SuperToolTip
	{
		static ToolTip tip;
		public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();
		public override string ToString() => string.Join("\n", Items.Select(i => i.Text));

		/// <summary>For a control's SuperTip setter (e.g. a button): shows the items' texts as its ToolTip.</summary>
		public static void Attach(Control control, SuperToolTip superTip)
		{
			if (tip == null) tip = new ToolTip { ShowAlways = true };
			// All controls share one ToolTip, and a null superTip clears the control's tip. The
			// real SuperToolTip renders titles and formatted items, while this stub shows only the
			// item texts joined by newlines.
			tip.SetToolTip(control, superTip?.ToString());
		}
	}
}

namespace DevExpress.LookAndFeel
{
	public class LookAndFeelSettings { public string SkinName { get; set; } }

	// 只记住皮肤名
	public class DefaultLookAndFeel : Component
	{
		public DefaultLookAndFeel(IContainer container) { container?.Add(this); }
		public LookAndFeelSettings LookAndFeel { get; } = new LookAndFeelSettings();
	}
}
