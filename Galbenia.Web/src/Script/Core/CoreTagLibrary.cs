/*
 * Registers sixteen core tag types under their tag names when the library is constructed:
 * Galbenia, Include, Set and Remove, the If, For, ForEach, While and Break flow tags, the
 * Choose/When/Otherwise and Switch/Case/Default groups, and MakeSkin.
 */
using Galbenia.Web.Script.Design;

namespace Galbenia.Web.Script.Core
{
	public class CoreTagLibrary : TagLibrary
	{
		public CoreTagLibrary()
		{
			RegisterTag("Galbenia", typeof(GalbeniaTag));
			RegisterTag("Include", typeof(IncludeTag));
			RegisterTag("Set", typeof(SetTag));
			RegisterTag("Remove", typeof(RemoveTag));
			RegisterTag("If", typeof(IfTag));
			RegisterTag("For", typeof(ForTag));
			RegisterTag("ForEach", typeof(ForEachTag));
			RegisterTag("While", typeof(WhileTag));
			RegisterTag("Break", typeof(BreakTag));
			
			RegisterTag("Choose", typeof(ChooseTag));
			RegisterTag("When", typeof(WhenTag));
			RegisterTag("Otherwise", typeof(OtherwiseTag));
			
			RegisterTag("Switch", typeof(SwitchTag));
			RegisterTag("Case", typeof(CaseTag));
			RegisterTag("Default", typeof(DefaultTag));

			RegisterTag("MakeSkin", typeof(MakeSkin));
		}
	}
}
