using Galbenia.Web.Script.Doc.CodeToHtml;

namespace Galbenia.Web.Script.Doc {
	/// <summary>
	/// 源码格式化代码的标签。
	/// </summary>
	public abstract class SourceCode : LiteralTag {
		/// <summary>
		/// 创建用于格式化类型的对象。
		/// </summary>
		protected abstract SourceFormat CreateFormatter();
		/// <summary>
		/// 生成格式的代码。
		/// </summary>
		protected override void Render(HtmlTextWriter writer) {
			// A new formatter per render, so ShowLineNo changes apply on the next render.
			SourceFormat sf = CreateFormatter();
			sf.LineNumbers = showLineNo;
            // Body text is read with the writer's current indenting, so the code shows at the
            // nesting depth it sits in.
            string originalText = GetBodyText(writer.Indenting, false);
			writer.WriteText(sf.FormatCode(originalText));
			// Ends with a line break so markup after the block starts on its own line.
			writer.WriteLine();
		}

		/// <summary>
		/// On by default; set ShowLineNo false to drop the numbering.
		/// </summary>
		private bool showLineNo = true;
		/// <summary>
		/// 获取或设置是否在每行之前显示序号。
		/// </summary>
		public bool ShowLineNo {
			get { return showLineNo; }
			set { showLineNo = value; }
		}
	}

	/// <summary>
	/// 表示一段HTML源码论述。
	/// </summary>
	public class Html : SourceCode {
		/// <summary>
		/// 创建用于格式化类型的对象。
		/// </summary>
		protected override SourceFormat CreateFormatter() {
			return new HtmlFormat();
		}
	}

	/// <summary>
	/// 表示一段XML源码论述。
	/// </summary>
	public class Xml : SourceCode {
		/// <summary>
		/// 创建用于格式化类型的对象。
		/// </summary>
		protected override SourceFormat CreateFormatter() {
			// XML uses the HTML formatter too, and Gspx inherits it.
			return new HtmlFormat();
		}
	}

	/// <summary>
	/// 表示一段Gspx源码论述。
	/// </summary>
	public class Gspx : Xml {
	}

	/// <summary>
	/// 表示一段C#源码论述。
	/// </summary>
	public class CSharp : SourceCode {
		/// <summary>
		/// 创建用于格式化类型的对象。
		/// </summary>
		protected override SourceFormat CreateFormatter() {
			return new CSharpFormat();
		}
	}

	/// <summary>
	/// 表示一段JavaScript源码论述。
	/// </summary>
	public class JavaScript : SourceCode {
		/// <summary>
		/// 创建用于格式化类型的对象。
		/// </summary>
		protected override SourceFormat CreateFormatter() {
			return new JavaScriptFormat();
		}
	}

	/// <summary>
	/// 表示一段SQLServer数据库脚本。
	/// </summary>
	public class Tsql : SourceCode {
		/// <summary>
		/// 创建用于格式化类型的对象。
		/// </summary>
		protected override SourceFormat CreateFormatter() {
			return new TsqlFormat();
		}
	}
}
