/*
 * Contracts for paged data sources that a pager or report reads from, plus the value types passed
 * into them. A page stores an IPagerDataSource in session state; SessionID, PagerId and, for
 * PagerDataSource, the object converter are set from outside before the source is used. Optional
 * interfaces let a source accept sorting, filtering, saved state or column expansion, or supply
 * cell merges and summaries. DbHelper.DataTableToItemList turns a slice of a DataTable into the
 * fields-and-rows shape sent to the script side.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Galbenia.Web.Ajax;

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

		/// <summary>会话 ID（PagerInfo 设置，用于按会话缓存）。</summary>
		string SessionID { get; set; }

		/// <summary>分页器 ID（PagerInfo 设置）。</summary>
		string PagerId { get; set; }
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

		/// <summary>
		/// Name of the expansion group. The three lists are created once, so callers fill them in
		/// place and cannot replace them.
		/// </summary>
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

	/// <summary>
	/// 数据库访问（连接由 Settings.DbHelperCreator 创建的子类持有，Dispose 时释放）。
	/// </summary>
	public class DbHelper : IDisposable {
		/// <summary>
		/// Does nothing in the base class.
		/// </summary>
		public virtual void Dispose() {
		}

		/// <summary>
		/// 把表中从 first 起 count 行转为脚本端的记录集。
		/// </summary>
		public static _ScriptDbItemList DataTableToItemList(DataTable table, int first, int count) {
			_ScriptDbItemList itemList = new _ScriptDbItemList();
			itemList.fields = new string[table.Columns.Count];
			for (int i = 0; i < itemList.fields.Length; i++)
				itemList.fields[i] = table.Columns[i].ColumnName;
			// Clamped to the table: with 10 rows, first 8 and count 5, end is 10 and two rows (8
			// and 9) are copied.
			int end = Math.Min(first + count, table.Rows.Count);
			// When first lies past the last row, or count is negative, end - first is not positive
			// and rows is empty.
			itemList.rows = new object[Math.Max(end - first, 0)];
			for (int i = first; i < end; i++)
				itemList.rows[i - first] = table.Rows[i].ItemArray;
			return itemList;
		}

		/// <summary>
		/// 脚本端的数据库记录集：字段名和按字段顺序排列的行。
		/// </summary>
		public class _ScriptDbItemList {
			public string[] fields;
			public object[] rows;
		}
	}

	/// <summary>
	/// 分页数据源的基类：客户端的查询参数（IHashObject）由 SetQueryParams 收下，可用 ConvertToType 转为强类型（并验证）。
	/// </summary>
	[Serializable]
	public abstract class PagerDataSource : IPagerDataSource {
		/// <summary>
		/// Not serialized with the source, so a deserialized copy has no converter until
		/// SetObjectConverter runs again; ConvertToType would then throw NullReferenceException.
		/// </summary>
		[NonSerialized]
		private IObjectConverter objectConverter;

		public abstract int GetItemCount();

		public abstract object GetItemList(int first, int count);

		public virtual void InvalidateCache() {
		}

		public bool IsReporting { get; set; }

		public string SessionID { get; set; }

		public string PagerId { get; set; }

		/// <summary>设置查询参数转换为强类型所用的转换器（PagerInfo 在 SetQueryParams 之前设置）。</summary>
		internal void SetObjectConverter(IObjectConverter objectConverter) {
			// Must be called before ConvertToType is used.
			this.objectConverter = objectConverter;
		}

		/// <summary>
		/// The default ignores the parameters; subclasses override it to keep them.
		/// </summary>
		public virtual void SetQueryParams(IHashObject queryParams) {
		}

		protected T ConvertToType<T>(IHashObject queryParams) {
			// Converts the whole parameter object in one call; the cast throws if the converter
			// returns another type.
			return (T)objectConverter.ConvertObjectToType(queryParams, typeof(T));
		}
	}

	/// <summary>
	/// 数据库分页数据源的基类。
	/// </summary>
	[Serializable]
	public abstract class DbPagerDataSourceBase : PagerDataSource {
		private readonly string connectionString;

		protected DbPagerDataSourceBase(string connectionString) {
			this.connectionString = connectionString;
			// Reporting requeries by default; subclasses may turn this off.
			NeedRequeryWhenReporting = true;
		}

		/// <summary>报表取过数后是否丢弃缓存的数据，下次重新查询。</summary>
		public bool NeedRequeryWhenReporting { get; set; }

		protected DbHelper CreateDbHelper() {
			// Each call creates a new helper from the stored connection string; the caller owns it
			// and must dispose it.
			return Settings.DbHelperCreator.CreateDbHelper(connectionString);
		}
	}

	/// <summary>
	/// 按查询语句分页的数据库数据源。
	/// </summary>
	[Serializable]
	public abstract class DbPagerDataSource : DbPagerDataSourceBase {
		protected DbPagerDataSource(string connectionString)
			: base(connectionString) {
		}

		/// <summary>预先给客户端的数据：fields（逗号分隔）各字段的取值。</summary>
		public abstract object GetPreloadItems(string fields);
	}

	/// <summary>
	/// 自己执行查询（如存储过程）的数据库数据源。
	/// </summary>
	[Serializable]
	public abstract class CustomDbPagerDataSource : DbPagerDataSourceBase {
		protected CustomDbPagerDataSource(string connectionString)
			: base(connectionString) {
		}
	}

	/// <summary>能给出当前查询参数的数据源。</summary>
	public interface IPagerDataSourceGetQueryParams {
		object GetQueryParams();
	}

	/// <summary>接受客户端排序的数据源。</summary>
	public interface IPagerDataSort {
		void SetOrders(DataOrder[] orders);
	}

	/// <summary>接受客户端过滤的数据源。</summary>
	public interface IPagerDataFilter {
		void SetFilter(DataFilter filter);
	}

	/// <summary>接受客户端保存的查询状态的数据源。</summary>
	public interface IPagerDataState {
		void SetState(object state);
	}

	/// <summary>展开多组列的数据源。</summary>
	public interface IPagerDataColumnExpands {
		void ExpandColumns(ColumnExpandInfoList infos);
	}

	/// <summary>每取一页都给出列展开信息的数据源（其列展开见 IPagerDataColumnExpand、IPagerDataColumnExpands）。</summary>
	public interface IPagerDataColumnExpandOnEveryPage {
	}

	public class ColumnExpandInfoList : List<ColumnExpandInfo> {
	}

	/// <summary>合并单元格的数据源。</summary>
	public interface IPagerDataCellMerge {
		void AddCellMergeItems(CellMergeItemCollection items);
	}

	/// <summary>要合并的单元格，每项一个对象。</summary>
	public class CellMergeItemCollection : HashObjectList {
		internal object Data {
			// Returns the collection itself, typed as object.
			get { return this; }
		}
	}

	/// <summary>给出合计的数据源。</summary>
	public interface IPagerDataSummary {
		void AddSummaryItems(SummaryItemCollection items);
	}

	/// <summary>另给出内部合计项的数据源（与 IPagerDataSummary 一起实现）。</summary>
	public interface IPagerDataInternalSummary {
		void AddSummaryItems(SummaryItemCollection items);
	}

	/// <summary>由已有的合计项算出其它合计项的数据源。</summary>
	public interface IPagerDataCalcSummary {
		void CalcSummaryItems(SummaryItemCollection items);
	}

	/// <summary>合计：字段 → 合计值。</summary>
	public class SummaryItemCollection : HashObject {
		internal object Data {
			// Returns the collection itself, typed as object.
			get { return this; }
		}
	}

	/// <summary>按一个字段排序。</summary>
	public class DataOrder {
		/// <summary>
		/// Readonly fields make each order fixed once it is built.
		/// </summary>
		public readonly string DataField;
		public readonly bool Ascending;

		public DataOrder(string dataField, bool ascending) {
			DataField = dataField;
			Ascending = ascending;
		}
	}

	/// <summary>过滤方式：客户端给的数值，由实现 IPagerDataFilter 的数据源解释（各值的名称不在本框架片段中）。</summary>
	public enum DataFilterType {
	}

	/// <summary>一个字段的过滤条件：值，或 value1、value2 之间。</summary>
	public class DataFilterItem {
		public readonly string DataField, Value, Value1, Value2;
		public readonly DataFilterType Type;

		public DataFilterItem(string dataField, string value, DataFilterType type, string value1, string value2) {
			DataField = dataField;
			Value = value;
			Type = type;
			Value1 = value1;
			Value2 = value2;
		}
	}

	/// <summary>过滤条件；append 时加在当前的过滤之上。</summary>
	public class DataFilter {
		/// <summary>
		/// Readonly, so a filter cannot be changed after it is built.
		/// </summary>
		public readonly DataFilterItem[] Items;
		public readonly bool Append;

		public DataFilter(DataFilterItem[] items, bool append) {
			Items = items;
			Append = append;
		}
	}
}

namespace Galbenia.Web.Ajax {
	/// <summary>能给出查询状态的分页数据源（新查询的数据连同状态返回，客户端之后可用 SetQueryState 交回）。</summary>
	public interface IPagerDataSourceGetQueryState {
		object GetQueryState();
	}
}
