/*
 * Abstract content tag holding a command string, which LinkCommand writes as its _command
 * attribute.
 */
namespace Galbenia.Web.Script.Content
{
	public abstract class CommandControl : ContentTag
	{
		string command;

		public string Command
		{
			get { return command; }
			set { command = value; }
		}
	}
}
