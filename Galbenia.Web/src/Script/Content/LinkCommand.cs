/*
 * Renders a command link as an anchor with a no-op javascript href and the command in a _command
 * attribute. Inside the anchor come an optional icon, then the text, then the tag body.
 */
using Galbenia.Web.Html;

namespace Galbenia.Web.Script.Content
{
	public class LinkCommand : CommandControl
	{
		string text;

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		protected override void DoRender(HtmlTextWriter writer)
		{
			writer.WriteBeginA();
			writer.WriteHrefAttribute("javascript:;");
			// Falls back to the class LinkCommand when CssClass is empty.
			writer.WriteClassAttribute(string.IsNullOrEmpty(CssClass) ? "LinkCommand" : CssClass);
			writer.WriteStyleAttribute(Style.Value);
			writer.WriteAttribute("_command", Command);

			// The icon is drawn only when IconSrc is set; its URL goes through context.ConvertUrl,
			// and its size defaults to 16 by 16.
			if(!string.IsNullOrEmpty(this.iconSrc))
			{
				Img icon = new Img(context.ConvertUrl(this.iconSrc), this.iconWidth, this.iconHeight);
				icon.Hint = this.iconHint;
				icon["align"] = "absbottom";
				icon.Style = "margin: 1px 3px 1px 1px";
				icon.Render(writer);
			}

			writer.WriteText(text);

			// Body output lands inside the anchor, after the text and before the closing tag.
			this.InvokeBody(writer);

			writer.WriteEndTag();
		}

		string iconSrc;
		string iconHint;
		int iconWidth = 16;
		int iconHeight = 16;

		public string IconSrc
		{
			get { return this.iconSrc; }
			set { this.iconSrc = value; }
		}

		public string IconHint
		{
			get { return this.iconHint; }
			set { this.iconHint = value; }
		}

		public int IconWidth
		{
			get { return this.iconWidth; }
			set { this.iconWidth = value; }
		}

		public int IconHeight
		{
			get { return this.iconHeight; }
			set { this.iconHeight = value; }
		}
	}
}
