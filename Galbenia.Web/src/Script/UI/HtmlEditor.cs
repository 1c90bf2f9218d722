/*
 * Renders a rich text editor as a div that holds two toolbars and an iframe. It also configures a
 * client script object of type HtmlEditor with the guid, the autoSave flag and a command map. The
 * commands dictionary maps each toolbar item's RealName to its command name. InitScript hands over
 * the dictionary itself, but the dictionary is filled only when EndRender builds the toolbars. The
 * toolbar helpers all share the toolBar field, which NewToolBar replaces for each row.
 */
using System.Collections.Generic;

namespace Galbenia.Web.Script.UI
{
	public class HtmlEditor : WebControlEx
	{
		const string cHtmlEditor = "HtmlEditor";
		const string cSkinName = "ui";

		string guid;
		bool autoSave;
		ToolBar toolBar;
		/// <summary>
		/// Dictionary.Add throws if the same RealName is registered twice.
		/// </summary>
		Dictionary<string, object> commands = new Dictionary<string, object>();

		protected override string GetCssClass()
		{
			return cHtmlEditor;
		}

		protected override string GetScriptTypeName()
		{
			return cHtmlEditor;
		}

		protected override void InitScript()
		{
			base.InitScript();

			AddScriptProperty("guid", GUID);
			AddScriptProperty("autoSave", AutoSave);
			AddScriptProperty("commands", commands);
		}

		protected override void BeginRender(HtmlTextWriter writer)
		{
			base.BeginRender(writer);

			writer.WriteBeginDiv();
		}

		/// <summary>
		/// Base output comes first, then the toolbars and the iframe; the two WriteEndTag calls
		/// close the iframe and then the div opened in BeginRender.
		/// </summary>
		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);

			RenderToolBar(writer);
			writer.WriteBeginIFrame();
			// For a ClientID of "ed1" the iframe id is "ed1_iframe".
			writer.WriteIdAttribute(ClientID + "_iframe");
			writer.WriteClassAttribute("HtmlEditorBody");
			writer.WriteAttribute("frameborder", 0);

			CssStyleCollection css = new CssStyleCollection();
			css.WidthWithUnit = "100%";
			css.HeightWithUnit = "100%";
			writer.WriteStyleAttribute(css.Value);

			writer.WriteEndTag();

			writer.WriteEndTag();
		}

		void NewToolBar()
		{
			toolBar = CreateControl<ToolBar>();
			toolBar.ShowBottomLine = false;
			toolBar.ShowHandle = false;
		}

		/// <summary>
		/// Builds two toolbar rows. Each NewToolBar call must come before the Add calls for its
		/// row, because those calls go to whatever toolBar is current. A beginGroup of true starts
		/// a new group at that item.
		/// </summary>
		void RenderToolBar(HtmlTextWriter writer)
		{
			NewToolBar();
			AddButton("paste", "粘贴");
			AddButton("cut", "剪切");
			AddButton("copy", "复制");
			AddImage("fontName", 70, true);
			AddImage("fontSize", 60, false);
			AddImage("paraFormat", 60, false);
			AddButton("orderedList", "编号列表", true);
			AddButton("unorderedList", "项目列表");
			AddButton("outdent", "减少缩进");
			AddButton("indent", "增加缩进");
			AddButton("insertHr", "插入横线", true);
			AddButton("insertFace", "插入表情");
			AddButton("preview", "预览文章", true);
			toolBar.RenderTag(writer);

			NewToolBar();
			AddButton("undo", "撤销");
			AddButton("redo", "重做");
			AddButton("bold", "粗体", true);
			AddButton("italic", "斜体");
			AddButton("underline", "下划线");
			AddButton("fontColor", "文字颜色");
			AddButton("bgColor", "背景颜色");
			AddButton("justifyLeft", "左对齐", true);
			AddButton("justifyCenter", "居中对齐");
			AddButton("justifyRight", "右对齐");
			AddButton("justifyFull", "两端对齐");
			AddButton("insertImg", "插入图片", true);
			AddButton("insertLink", "插入链接");
			AddButton("insertTable", "插入表格");
			AddButton("insertTextArea", "插入文本框");
			AddButton("imgJustify", "图片排版", true);
			AddButton("togglePara", "文章排版");
			AddButton("toggleHtml", "显示源代码", true);
			toolBar.RenderTag(writer);
		}

		void AddButton(string name, string hint)
		{
			AddButton(name, hint, false);
		}

		/// <summary>
		/// For example, "bold" maps to "htmlEditor/editor/bold.gif".
		/// </summary>
		static string GetSkinImage(string name)
		{
			return "htmlEditor/editor/" + name + ".gif";
		}

		void AddItem(ToolItem item, string name)
		{
			toolBar.AddItem(item);
			commands.Add(item.RealName, name);
		}

		void AddButton(string name, string hint, bool beginGroup)
		{
			ToolButton item = CreateControl<ToolButton>();
			item.Name = name;
			item.SkinName = cSkinName;
			item.SkinIcon = GetSkinImage(name);
			item.Hint = hint;
			item.BeginGroup = beginGroup;

			AddItem(item, name);
		}

		/// <summary>
		/// Unlike AddButton, this sets no Name or Hint; the width and group flag come from the
		/// caller.
		/// </summary>
		void AddImage(string name, int width, bool beginGroup)
		{
			ToolImage item = CreateControl<ToolImage>();
			item.SkinName = cSkinName;
			item.SkinImage = GetSkinImage(name);
			item.Width = width;
			item.BeginGroup = beginGroup;

			AddItem(item, name);
		}

		void AddSeperator()
		{
			ToolSeperator item = CreateControl<ToolSeperator>();

			toolBar.AddItem(item);
		}

		public string GUID
		{
			get { return this.guid; }
			set { this.guid = value; }
		}

		public bool AutoSave
		{
			get { return this.autoSave; }
			set { this.autoSave = value; }
		}

		/// <summary>
		/// Width and Height read and write the control's Style.
		/// </summary>
		public int Width
		{
			get { return this.Style.Width; }
			set { this.Style.Width = value; }
		}

		public int Height
		{
			get { return this.Style.Height; }
			set { this.Style.Height =value; }
		}
	}
}
