/*
 * Renders a hidden input named after DataField, and throws MissingAttributeException when
 * DataField is empty.
 */
namespace Galbenia.Web.Script.Content
{
	public class DataHidden : ContentTag
    {
		object _value;

		protected override void DoRender(HtmlTextWriter writer)
		{
			if(string.IsNullOrEmpty(DataField))
			{
				throw new MissingAttributeException("DataField");
			}

			writer.WriteBeginInput();
			writer.WriteTypeAttribute("hidden");
			writer.WriteNameAttribute(DataField);

			// An explicit Value wins; otherwise the current row's value is used, and a null result
			// leaves out the value attribute.
			object value = _value ?? GetRowDataValue();

			if(value != null)
			{
				writer.WriteValueAttribute(value.ToString());
			}
			writer.WriteEndTag();
		}

		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}
    }
}
