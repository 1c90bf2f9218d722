/*
 * Adds nothing to DataHidden, so it renders the same hidden input under its own type name.
 */
namespace Galbenia.Web.Script.Content
{
	public class LinkCommandParam : DataHidden
	{

	}
}
