/*
 * Hash object exposing its ColumnsCaption, ColumnsVisible and ColumnsWidth entries, each read
 * through GetValue as a nested hash object.
 */
namespace Galbenia.Web.Script.UI
{
	public class GridConfigData : HashObject
	{
		internal IHashObject ColumnsCaption
		{
			get { return GetValue<IHashObject>("ColumnsCaption"); }
		}

		internal IHashObject ColumnsVisible
		{
			get { return GetValue<IHashObject>("ColumnsVisible"); }
		}

		internal IHashObject ColumnsWidth
		{
			get { return GetValue<IHashObject>("ColumnsWidth"); }
		}
	}
}
