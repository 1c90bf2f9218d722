/*
 * Renders a tabbed container. Nested tab pages add themselves through AddTab while the body runs.
 * EndRender then writes an optional caption header and a body div that holds every tab. Only the
 * tab at SelectedTabIndex stays in place; the other tabs are still written but moved far off
 * screen, so all pages are present in the markup. InitScript passes the header flags, the selected
 * index and the selected-event handler to the client script object, and RegisterInitScript also
 * registers each tab's own init script.
 */
using System.Collections.Generic;
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.UI;

namespace Galbenia.Web.Script.UI {
	public class PageControl : WebControlEx {
		private int selectedTabIndex;
		private int height;
		private string onSelected;
		private bool tabHeaderHidden;
		private bool showTabHeader = true;
		private List<TabPage> tabs = new List<TabPage>();

		protected override string GetScriptTypeName() {
			return "PageControl";
		}

		protected override void BeginRender(HtmlTextWriter writer) {
			base.BeginRender(writer);

			writer.WriteBeginDiv();
		}

		protected override void EndRender(HtmlTextWriter writer) {
			base.EndRender(writer);

			// InvokeBody has to run before the count check and the header, because the nested
			// TabPage tags only join the tabs list while the body is being processed.
			InvokeBody(writer);

			if (TabCount == 0) {
				throw new ScriptTagException("<PageControl>标签中至少必须有一个<TabPage>标签");
			}

			if (showTabHeader) {
				RenderHeader(writer);
			}

			writer.WriteBeginDiv();
			// TabBodyNoHeader is used both when no header is written and when the header is
			// written with visibility hidden.
			writer.WriteClassAttribute(showTabHeader && !tabHeaderHidden ? "TabBody" : "TabBodyNoHeader");

			// A height of zero or less writes no inline style, so the body sizes to its content. A
			// positive height fixes the body's height and lets it scroll.
			if (height > 0) {
				CssStyleCollection style = new CssStyleCollection();
				style.Height = height;
				style.Overflow = "auto";
				writer.WriteStyleAttribute(style.Value);
			}

			for (int i = 0; i < tabs.Count; i++) {
				TabPage tab = tabs[i];
				bool isSelected = (i == selectedTabIndex);
				// Unselected tabs get absolute positioning at -10000,-10000 instead of being left
				// out. If SelectedTabIndex matches no tab, every tab ends up off screen.
				if (!isSelected) {
					tab.Style.Position = "absolute";
					tab.Style.Left = -10000;
					tab.Style.Top = -10000;
				}
				tab.RenderTagWithoutScript(writer);
			}

			// Closes the body div. The end tag after it closes the outer div opened in
			// BeginRender.
			writer.WriteEndTag();

			writer.WriteEndTag();
		}

		public override void RegisterInitScript(HtmlTextWriter writer) {
			base.RegisterInitScript(writer);

			foreach (TabPage tab in tabs) {
				tab.RegisterInitScript(writer);
			}
		}

		private void RenderHeader(HtmlTextWriter writer) {
			writer.WriteBeginDiv();
			writer.WriteClassAttribute("TabHeader");
			// A hidden header is still written out in full, with only visibility turned off.
			if (tabHeaderHidden) {
				writer.WriteStyleAttribute("visibility:hidden");
			}

			writer.WriteBeginTable();
			writer.WriteClassAttribute("TabTopCaptions");
			writer.WriteTableAttribute();
			writer.WriteBeginTr();

			foreach (TabPage tab in tabs) {
				writer.WriteBeginTd();
				// Each caption cell's id is the tab's client id followed by "_button", and its
				// visibility follows the tab's Visible flag.
				writer.WriteIdAttribute(tab.ClientID + "_button");
				writer.WriteVisibleAttribute(tab.Visible);
				writer.WriteClassAttribute("TabTopCaption");
				writer.WriteTabIndexAttribute(0);
				writer.WriteText(tab.Caption);
				writer.WriteEndInlineTag();
			}

			// A trailing cell at 100% width holding an empty div fills the rest of the caption
			// row. The end tags that follow close this cell, the row, the table and the header div
			// in that order.
			writer.WriteBeginTd();
			writer.WriteWidthAttribute("100%");
			writer.WriteVAlignAttribute("bottom");
			writer.WriteBeginDiv();
			writer.WriteClassAttribute("TabTopRightSpace");
			writer.WriteEndTag();
			writer.WriteEndTag();

			writer.WriteEndTag();

			writer.WriteEndTag();

			writer.WriteEndTag();
		}

		protected override void InitScript() {
			base.InitScript();
			AddScriptProperty("showTabHeader", showTabHeader, true);
			AddScriptProperty("tabHeaderHidden", tabHeaderHidden, false);
			AddScriptProperty("selectedTabIndex", selectedTabIndex, -1);
			AddScriptEvent("selected", onSelected);
		}

		public bool ShowTabHeader {
			get { return showTabHeader; }
			set { showTabHeader = value; }
		}

		public bool TabHeaderHidden {
			get { return tabHeaderHidden; }
			set { tabHeaderHidden = value; }
		}

		public int SelectedTabIndex {
			get { return selectedTabIndex; }
			set { selectedTabIndex = value; }
		}

		public int Width {
			get { return Style.Width; }
			set { Style.Width = value; }
		}

		public int Height {
		  get { return height; }
			set { height = value; }
	}

		public string OnSelected {
			get { return onSelected; }
			set { onSelected = value; }
		}

		public int TabCount {
			get { return tabs.Count; }
		}

		public List<TabPage> Tabs {
		  get { return tabs; }
		}

		/// <summary>
		/// The parent is set before the tab is stored, so the tab's PageControl lookup can find
		/// this control.
		/// </summary>
		public void AddTab(TabPage tab) {
			tab.Parent = this;
			tabs.Add(tab);
		}
	}
}
