/*
 * Renders a block as a div whose float, clear and margin styles come from its layout direction,
 * horizontal alignment and parent. BeginRender opens the div with its CSS class, and Render sets
 * the styles and records whether a clearing element is needed. EndRender writes the body, an
 * optional clearing div, and the closing tag.
 */
using System;

namespace Galbenia.Web.Script.Content {
	/// <summary>
	/// Hblock和Vblock的基类，直接继承自<see cref="ContentControl"/>。
	/// <see cref="Style"/>被自动赋值，请注意。
	/// </summary>
	public class CustomBlock : ContentControl {
	    private UI.LayoutDirection direction;
		/// <summary>
		/// Set by Render and read afterwards by EndRender.
		/// </summary>
		private bool needClear;
		private bool forceClear;
		private HAlign hAlign = HAlign.Left;

        internal CustomBlock(UI.LayoutDirection direction) {
            this.direction = direction;
		}

		/// <summary>
		/// 获取控件的唯一标识。
		/// </summary>
		public override string ClientID {
			get {
				// Returns null unless client script is needed.
				return this.NeedClientScript ? base.ClientID : null;
			}
		}

		protected override void BeginRender(HtmlTextWriter writer) {
			base.BeginRender(writer);
			writer.WriteBeginDiv();
            writer.WriteClassAttribute(this.CssClass);
		}

		protected override void Render(HtmlTextWriter writer) {
			base.Render(writer);
			// A vertical block clears both sides, so it starts on a new line, except inside an
			// HBlock where it must sit beside its siblings.
			if (direction == UI.LayoutDirection.Vert && !(Parent is HBlock)) {
				Style["clear"] = "both";
			}
			// A left-aligned block floats only inside an HBlock. A right-aligned block always
			// floats, a centered block uses auto margins, and any other value throws.
			if (hAlign == HAlign.Left) {
				if (Parent is HBlock) {
					Style.Float = FloatPosition.Left;
					needClear = true;
				}
			}
			else if (hAlign == HAlign.Right) {
				Style.Float = FloatPosition.Right;
				needClear = true;
			}
			else if (hAlign == HAlign.Center) {
				Style.MarginLeft = Style.MarginRight = "auto";
			}
			else {
				throw new NotImplementedException();
			}
		}

		protected override void EndRender(HtmlTextWriter writer) {
			base.EndRender(writer);
			InvokeBody(writer);
			// && binds tighter than ||, so forceClear alone is enough. A right-aligned block
			// directly inside an HBlock or VBlock adds no clearing div.
			if (forceClear || needClear && !(parent is HBlock || parent is VBlock)) {
				writer.WriteBeginDiv();
				writer.WriteStyleAttribute("clear:both");
				writer.WriteEndTag();
			}
			writer.WriteEndTag();
		}

		/// <summary>
		/// 获取或设置该块的宽度。
		/// </summary>
		public string Width {
			get { return Style.WidthWithUnit; }
			set { Style.WidthWithUnit = value; }
		}

		/// <summary>
		/// 获取或设置该块的高度。
		/// </summary>
		public string Height {
			get { return Style.HeightWithUnit; }
			set { Style.HeightWithUnit = value; }
		}
		/// <summary>
		/// 获取或设置该块的水平对齐方式。
		/// </summary>
		public HAlign HAlign {
			get { return hAlign; }
			set { hAlign = value; }
		}

		internal bool ForceClear {
			set { forceClear = value; }
		}
	}

	/// <summary>
	/// 表示一个垂直块，其子控件按垂直摆放。
	/// </summary>
	public class VBlock : CustomBlock {
		/// <summary>
		/// 构造一个垂直块实例。
		/// </summary>
		public VBlock()
			: base(UI.LayoutDirection.Vert) {
		}
	}

	/// <summary>
	/// 表示一个水平块，其子控件按水平摆放。
	/// </summary>
	public class HBlock : CustomBlock {
		/// <summary>
		/// 构造一个水平块实例。
		/// </summary>
		public HBlock()
			: base(UI.LayoutDirection.Horz) {
		}
	}
}
