/*
 * A tab inside a PageControl. Running its tag only adds it to the enclosing PageControl, which
 * renders it later as part of its body. When rendered, the tab writes a div containing its
 * optional Content control followed by its own body. Its script object receives the containing
 * PageControl's ID.
 */
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.UI;

namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// TabPage 只能被<PageControl>包含
	/// </summary>
	public class TabPage : WebControl {
		private const string cTabPage = "TabPage";

		/// <summary>
		/// Throws ScriptTagException when there is no parent or the parent is not a PageControl, so
		/// both DoTag and InitScript fail for a tab used elsewhere.
		/// </summary>
		private PageControl PageControl {
			get {
				if (parent == null || !(parent is PageControl)) {
					throw new ScriptTagException("<TabPage> 标签只能在 <PageControl> 标签中使用");
				}

				return (PageControl)parent;
			}
		}

		private string caption;
		private bool visible = true;
		private WebControl content;

		public override void DoTag(HtmlTextWriter writer) {
			PageControl.AddTab(this);
		}

		protected override void BeginRender(HtmlTextWriter writer) {
			base.BeginRender(writer);
			writer.WriteBeginDiv();
		}

		protected override void EndRender(HtmlTextWriter writer) {
			base.EndRender(writer);

			// Content is rendered ahead of the tag body, inside the same div.
			if (content != null) {
				content.RenderTag(writer);
			}
			InvokeBody(writer);
			writer.WriteEndTag();
		}

		protected override string GetCssClass() {
			return cTabPage;
		}

		protected override string GetScriptTypeName() {
			return cTabPage;
		}

		protected override void InitScript() {
			AddScriptProperty("pageControlId", PageControl.ID);
		}

		public WebControl Content {
			get { return content; }
			set { content = value; }
		}

		public override bool Visible {
			get { return visible; }
			set { visible = value; }
		}

		public string Caption {
			get { return caption; }
			set { caption = value; }
		}

		public string Text {
			get { return Caption; }
			set { Caption = value; }
		}
	}
}
