/*
 * UI config JSON file store fixed to the name "form".
 */
namespace Galbenia.Web.Script.UI
{
    public class FormConfigJsonFileStore : UIConfigJsonFileStore
    {
		public FormConfigJsonFileStore() : base("form") {}
    }
}
