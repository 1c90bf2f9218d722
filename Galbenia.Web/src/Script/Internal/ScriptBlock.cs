/*
 * Holds a list of child scripts and runs them in the order they were added, passing each the same
 * context and writer.
 */
using System.Collections.Generic;
using Galbenia.Common;


namespace Galbenia.Web.Script.Internal {
	internal class ScriptBlock : IScript {
		private List<IScript> list = new List<IScript>();

		public ScriptBlock()
			: base() {
		}

		public override string ToString() {
			return base.ToString() + "[scripts=" + list + "]";
		}

		public void AddScript(IScript script) {
			list.Add(script);
		}

		/// <summary>
		/// With exactly one child, the compiled child replaces the block. Otherwise each child is
		/// replaced in place by its compiled form and the block returns itself. An empty block
		/// stays empty.
		/// </summary>
		public IScript Compile() {
			int count = list.Count;
			if(count == 1) {
				IScript script = (IScript)list[0];
				return script.Compile();
			}
			else {
				for(int i = 0; i < count; i++) {
					IScript script = (IScript)list[i];
					list[i] = script.Compile();
				}
				return this;
			}
		}

		public void Run(ScriptContext context, HtmlTextWriter writer) {
			foreach(IScript script in list) {
				script.Run(context, writer);
			}
		}
	}
}
