/*
 * Turns a value into display text by looking up its string form in itemData. Empty values, missing
 * item data and unknown keys all give an empty string.
 */
using Galbenia.Web.Script;
using Galbenia.Common;

namespace Galbenia.Web.UI.Report {
	internal class DropDownFormatter : DataFormatter {
		private IHashObject itemData;

		public DropDownFormatter(IHashObject itemData) {
			this.itemData = itemData;
		}

		public override object Format(object value) {
			if (GetIsEmpty(value)) {
				return string.Empty;
			}

			string key = value.ToString();
			return (itemData != null && itemData.ContainsKey(key)) ? (string)itemData[key] : string.Empty;
		}
	}
}
