/*
 * Renders a script-backed link button as an anchor. BeginRender opens the tag with the CSS class,
 * and InitScript registers the client click handler and the hint menu. EndRender finishes the
 * attributes, then writes an optional icon, the text and any body content before closing the tag.
 */
using Galbenia.Web.Common;
using Galbenia.Web.Html;

namespace Galbenia.Web.Script.Content
{
    /// <summary>
    /// 链接按钮
    /// </summary>
    public class LinkButton : ContentControl
    {
        protected override string GetScriptTypeName()
        {
            return "LinkButton";
        }

        /// <summary>
        /// The base initialisation runs first; the click handler string and the hint menu name are
        /// then handed to the client-side LinkButton object.
        /// </summary>
        protected override void InitScript()
        {
            base.InitScript();

            AddScriptEvent("click", onClick);
            AddScriptProperty("hintMenu", hintMenu);
        }

        protected override void BeginRender(HtmlTextWriter writer)
        {
            writer.WriteBeginA();

            writer.WriteClassAttribute(CssClass);
        }

        protected override void EndRender(HtmlTextWriter writer)
        {
            //javascript:xxx
            //会出问题。如果是：javascript:xxx; 则不会将异常抛出
            base.EndRender(writer);
            // The href does nothing on its own; the click behaviour comes from the onClick script
            // registered in InitScript.
            writer.WriteHrefAttribute("javascript:;");

            if (!string.IsNullOrEmpty(iconSrc))
            {
                // The icon source goes through context.ConvertUrl before use, and the image is
                // sized by IconWidth and IconHeight.
                Img img = new Img(context.ConvertUrl(iconSrc), iconWidth, iconHeight);
                img["align"] = "absbottom";
                img.Style = "margin: 1px 3px 1px 1px";

                img.Render(writer);
            }
            // The text is written after the icon and before the body content, all inside the
            // anchor.
            writer.WriteText(this.Text);
            InvokeBody(writer);

            writer.WriteEndTag();
        }

        private string text;
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        private string onClick;
        public string OnClick
        {
            get { return onClick; }
            set { onClick = value; }
        }

        private string iconSrc;
        public string IconSrc
        {
            get { return iconSrc; }
            set { iconSrc = value; }
        }

        /// <summary>
        /// Icons are 16 by 16 pixels unless IconWidth or IconHeight is set.
        /// </summary>
        private int iconWidth = 16;
        public int IconWidth
        {
            get { return iconWidth; }
            set { iconWidth = value; }
        }

        private int iconHeight = 16;
        public int IconHeight
        {
            get { return iconHeight; }
            set { iconHeight = value; }
        }

        private string hintMenu;
        public string HintMenu
        {
            get { return hintMenu; }
            set { hintMenu = value; }
        }
    }
}
