/*
 * Sealed List of Column with no members of its own.
 */
using System.Collections.Generic;

using Galbenia.Web.ORM;
using Galbenia.Web.Script.Design;
using Galbenia.Web.Script.Design.Util;

namespace Galbenia.Web.Script.UI
{
	public sealed class ColumnCollection : List<Column>
	{
	}
}
