/*
 * UI config JSON file store fixed to the name "menu".
 */
namespace Galbenia.Web.Script.UI
{
    public class MenuConfigJsonFileStore : UIConfigJsonFileStore
    {
        public MenuConfigJsonFileStore() : base("menu") { }
    }
}
