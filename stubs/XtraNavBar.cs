// Stand-in for DevExpress XtraNavBar: groups as header labels with their links below, in a scrollable vertical flow (own code).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
	public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

	public class NavBarLinkEventArgs : EventArgs
	{
		public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
		public NavBarItemLink Link { get; }
	}

	public class NavBarItem
	{
		public string Caption { get; set; }
		public object Tag { get; set; }
		public Image SmallImage { get; set; } // 只保存，不显示
	}

	public class NavBarItemLink
	{
		public NavBarItemLink(NavBarItem item) { Item = item; }
		public NavBarItem Item { get; }
	}

	public class NavBarItemLinkCollection : List<NavBarItemLink>
	{
		public NavBarItemLink Add(NavBarItem item) { var link = new NavBarItemLink(item); Add(link); return link; }
	}

	public class NavBarGroup
	{
		public string Caption { get; set; }
		public bool Expanded { get; set; } = true;
		public NavBarItemLinkCollection ItemLinks { get; } = new NavBarItemLinkCollection();
	}

	// 显示时按 Groups 建立控件；之后改了 Groups 可调用 Rebuild()
	public class NavBarControl : FlowLayoutPanel
	{
		public NavBarControl() { FlowDirection = FlowDirection.TopDown; WrapContents = false; AutoScroll = true; BackColor = SystemColors.Window; }
		public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
		public event NavBarLinkEventHandler LinkClicked;

		protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); Rebuild(); }
		protected override void OnClientSizeChanged(EventArgs e) { base.OnClientSizeChanged(e); foreach (Control c in Controls) if (!(c is LinkLabel)) c.Width = ClientSize.Width - 6; }

		public void Rebuild()
		{
			SuspendLayout();
			Controls.Clear();
			foreach (var g in Groups)
			{
				var head = new Label { Text = g.Caption, Width = ClientSize.Width - 6, Height = Font.Height + 8, TextAlign = ContentAlignment.MiddleLeft,
					BackColor = SystemColors.ControlLight, Font = new Font(Font, FontStyle.Bold), Cursor = Cursors.Hand };
				// Clicking a header toggles Expanded and rebuilds every control. No group expand
				// or collapse event is raised, unlike DevExpress NavBarControl, which raises
				// GroupExpanded and GroupCollapsed.
				head.Click += (s, e) => { g.Expanded = !g.Expanded; Rebuild(); };
				Controls.Add(head);
				if (!g.Expanded) continue;
				foreach (var link in g.ItemLinks)
				{
					var l = new LinkLabel { Text = link.Item.Caption, AutoSize = true, Margin = new Padding(16, 3, 3, 3), LinkBehavior = LinkBehavior.HoverUnderline };
					l.LinkClicked += (s, e) => LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
					Controls.Add(l);
				}
			}
			ResumeLayout();
		}
	}
}
