/*
 * Script control that requires ID and TypeName when it registers its init script. It then includes
 * the service script for TypeName from the page's assembly, adds itself to the page under its ID,
 * and binds form.ID to the type's _staticInstance.
 */
using Galbenia.Web.Script.Design;
using Galbenia.Web.Script.UI;

namespace Galbenia.Web.Script
{
	public class WebServiceTag : ScriptControl
	{
		string typeName;

		protected override void InitScript()
		{
		}

		public override void RegisterInitScript(HtmlTextWriter writer)
		{
			string id = ID;

			if(string.IsNullOrEmpty(id))
			{
				throw new MissingAttributeException("ID");
			}

			if(string.IsNullOrEmpty(typeName))
			{
				throw new MissingAttributeException("TypeName");
			}

			this.Page.RegiserWebServiceScriptInclude(context.PageInfo.AssemblyName, typeName);

			this.Page.AddControl(id, this);

			this.Page.AddInitScript("form." + id + " = " + typeName + "._staticInstance;");
		}

		public string TypeName
		{
			get { return this.typeName; }
			set { this.typeName = value; }
		}
	}
}
