namespace Galbenia.Web.Script.Core {
	/// <summary>
	/// 循环标签，用于实现 while 语句。
	/// </summary>
	public class WhileTag : Tag {
		
		private IExpression test;

		/// <summary>
		/// 执行标签。
		/// </summary>
		/// <param name="writer">输出脚本的 Writer 对象。</param>
		public override void DoTag(HtmlTextWriter writer) {
			if(test != null) {
				// A BreakException from the body ends only this loop. The test is evaluated again
				// before every pass.
				try {
					while(test.EvaluateAsBool(context)) {
						InvokeBody(writer);
					}
				}
				catch(BreakException) {
					// ignore
				}
			}
			else {
				throw new MissingAttributeException("Test");
			}
		}

		/// <summary>
		/// 获取或设置循环判断的条件。
		/// </summary>
		public IExpression Test {
			get { return test; }
			set { test = value; }
		}
	}
}
