/*
 * Checkbox and radio-button input controls that share one base. The base registers the checked
 * state and click handler for client script and writes the type, checked and value attributes.
 * When Text is set, it ends the input and adds a label tied to the ClientID. Subclasses supply
 * only the CSS class, script type name and input type, and RadioButton also writes a name
 * attribute.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Galbenia.Web.Script.UI
{
	public abstract class CustomCheckBox : CustomInput
	{
		private bool _checked = false;
		private string onClick;
		private string textColor;

		protected override void InitScript()
		{
			base.InitScript();
			AddScriptProperty("checked", this._checked, false);
			AddScriptEvent("click", onClick);
		}

		protected override void Render(HtmlTextWriter writer)
		{
			base.Render(writer);
			writer.WriteTypeAttribute(GetInputTypeName());
			writer.WriteCheckedAttribute(this._checked);
			// A checked box posts the value "true" with the form.
			writer.WriteValueAttribute("true");
		}

		protected override void EndRender(HtmlTextWriter writer)
		{
			base.EndRender(writer);
			// With no Text, the tag is closed without a label.
			if (String.IsNullOrEmpty(Text))
				writer.WriteEndTag();
			else
			{
				writer.WriteEndInlineTag(false);
				writer.WriteLabel(Text, this.ClientID, this.AccessKey, this.Visible, textColor);
			}
		}
		
		public string TextColor
		{
			get { return textColor; }
			set { textColor = value; }
		}

		public bool Checked
		{
			get { return this._checked; }
			set { this._checked = value; }
		}

		public string OnClick
		{
			get { return onClick; }
			set { onClick = value; }
		}
	}

	public class CheckBox : CustomCheckBox
	{
		private const string cCheckBox = "CheckBox";

		protected override string GetCssClass()
		{
			return cCheckBox;
		}

		protected override string GetScriptTypeName()
		{
			return cCheckBox;
		}

		protected override string GetInputTypeName()
		{
			return "checkbox";
		}
	}

	public class RadioButton : CustomCheckBox
	{
		private const string cRadioButton = "RadioButton";

		/// <summary>
		/// Radios with the same name form one exclusive group in the browser, so any radio buttons
		/// left with this default share a group.
		/// </summary>
		private string groupName = "RadioButton";
		public string GroupName
		{
			get { return this.groupName; }
			set { this.groupName = value; }
		}

		protected override string GetCssClass()
		{
			return cRadioButton;
		}

		protected override string GetScriptTypeName()
		{
			return cRadioButton;
		}

		protected override void Render(HtmlTextWriter writer)
		{
			// The name is written after the base attributes, taken from GroupName rather than the
			// control's own ID.
			base.Render(writer);
			writer.WriteNameAttribute(this.groupName);
		}

		protected override string GetInputTypeName()
		{
			return "radio";
		}
	}
}
