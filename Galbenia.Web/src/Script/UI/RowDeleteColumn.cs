/*
 * Defines a 16-wide grid column named __rowDelete that is read-only, disabled and out of the tab
 * order. Its OnClick script becomes the client click handler.
 */
namespace Galbenia.Web.Script.UI {
	/// <summary>
	/// GridRow中的删除按钮单元格。
	/// </summary>
	public class RowDeleteColumn : Column {
		/// <summary>
		/// 创建并初始化实例。
		/// </summary>
		public RowDeleteColumn() {
			this.Width = 16;
			this.ReadOnly = true;
			this.Enabled = false;
			this.TabStop = false;
			this.Name = "__rowDelete";
		}

		protected override string GetScriptTypeName() {
			return "RowDeleteColumn";
		}
		protected override string GetTextAlign() {
			return "center";
		}

		private string onClick;
		protected override void InitScript() {
			base.InitScript();
			// onClick is passed as it stands, even when it was never set.
			this.AddScriptEvent("click", onClick);
		}
		/// <summary>
		/// 单击删除按钮时执行的脚本内容。
		/// </summary>
		public string OnClick {
			get { return onClick; }
			set { onClick = value; }
		}
	}
}
