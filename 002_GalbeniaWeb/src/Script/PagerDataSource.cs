using System.Collections.Generic;

namespace Galbenia.Web.Script {
	/// <summary>
	/// 分页数据源（报表导出时取数据）。
	/// </summary>
	public interface IPagerDataSource {
		/// <summary>总记录数；小于 0 表示无效。</summary>
		int GetItemCount();

		/// <summary>取从 first 起 count 条记录；count 为 -1 时取全部。</summary>
		object GetItemList(int first, int count);

		void InvalidateCache();

		bool IsReporting { get; set; }
	}

	/// <summary>
	/// 支持一次取全部记录的分页数据源。
	/// </summary>
	public interface IPagerDataSourceSupportsShowAll : IPagerDataSource {
	}

	/// <summary>
	/// 支持列展开的分页数据源。
	/// </summary>
	public interface IPagerDataColumnExpand {
		void ExpandColumn(ColumnExpandInfo info);
	}

	/// <summary>
	/// 列展开信息：展开组名，以及展开后各列的标题、数据字段和报表字段。
	/// </summary>
	public class ColumnExpandInfo {
		private readonly IList<string> captions = new List<string>();
		private readonly IList<string> dataFields = new List<string>();
		private readonly IList<string> reportFields = new List<string>();

		public string Name { get; set; }

		public IList<string> Captions {
			get { return captions; }
		}

		public IList<string> DataFields {
			get { return dataFields; }
		}

		public IList<string> ReportFields {
			get { return reportFields; }
		}
	}

	public class DbHelper {
		/// <summary>
		/// 脚本端的数据库记录集：字段名和按字段顺序排列的行。
		/// </summary>
		public class _ScriptDbItemList {
			public string[] fields;
			public object[] rows;
		}
	}
}
