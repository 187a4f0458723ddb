// Stand-in for DevExpress XtraEditors: CheckEdit and LabelControl (own code on Windows Forms).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { None, Default, Horizontal, Vertical }

	public class CheckEditProperties : ISupportInitialize
	{
		readonly CheckEdit owner;
		internal CheckEditProperties(CheckEdit owner) { this.owner = owner; }
		public string Caption { get => owner.Text; set => owner.Text = value; }
		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	public class CheckEdit : CheckBox
	{
		SuperToolTip superTip;
		public CheckEdit() { Properties = new CheckEditProperties(this); AutoSize = true; }
		public CheckEditProperties Properties { get; }
		public object EditValue { get => Checked; set => Checked = value is bool b && b; }
		public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.Attach(this, value); } }
	}

	// 显示 Appearance.Image 与文字
	public class LabelControl : Label
	{
		SuperToolTip superTip;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public SuperToolTip SuperTip { get => superTip; set { superTip = value; SuperToolTip.Attach(this, value); } }
		/// <summary>
		/// In this stub, Horizontal and Vertical both just turn on AutoSize and read back as
		/// Default. In DevExpress, Vertical keeps the width and wraps the text into a taller label.
		/// </summary>
		public LabelAutoSizeMode AutoSizeMode { get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None; set => AutoSize = value != LabelAutoSizeMode.None; }

		protected override void OnPaint(PaintEventArgs e)
		{
			var img = Appearance.Image;
			int x = 0;
			if (img != null) { e.Graphics.DrawImage(img, 0, (Height - img.Height) / 2, img.Width, img.Height); x = img.Width + 2; }
			TextRenderer.DrawText(e.Graphics, Text, Font, new Rectangle(x, 0, Width - x, Height), ForeColor, TextFormatFlags.VerticalCenter);
		}
	}
}
