using System;
using System.Data.SqlClient;
using System.Data;

namespace Galbenia.Web.Script {
	/// <summary>
	/// SpPagerDataSource的基类。
	/// </summary>
	[Serializable]
	public abstract class SpPagerDataSourceBase : CustomDbPagerDataSource, IPagerDataSourceGetQueryParams {
		/// <summary>
		/// Cached result of DoSum; itemCount is only meaningful once this is non-null, and
		/// SetQueryParams resets it so the next count re-queries.
		/// </summary>
		private IHashObject sumCache;
		private int itemCount;

		/// <summary>
		/// 执行合计语句，算出记录总数（并返回第一条记录的信息）。
		/// </summary>
		protected abstract IHashObject DoSum(DbHelper dbHelper, out int itemCount);
		/// <summary>
		/// 执行查询语句，返回需要的数据记录行。
		/// </summary>
		protected abstract DataTable DoQuery(DbHelper dbHelper, int first, int count);

		/// <summary>
		/// 创建 <see cref="SpPagerDataSourceBase"/> 类的新实例。
		/// </summary>
		protected SpPagerDataSourceBase(string connectionString)
			: base(connectionString) {
		}


		#region Implements IPagerDataSource members

		/// <summary>
		/// 获取sp使用的所有参数。
		/// </summary>
		public abstract object GetQueryParams();

		/// <summary>
		/// 获取记录总数。
		/// </summary>
		public override int GetItemCount() {
			// Runs the sum query at most once per set of query parameters; later calls reuse the
			// cached count.
			GetSumData();
			return itemCount;
		}

		/// <summary>
		/// 获取数据列表。
		/// </summary>
		/// <param name="first">序号。</param>
		/// <param name="count">数据量。</param>
		/// <returns></returns>
		public override object GetItemList(int first, int count) {
			DataTable dt;
			// A fresh DbHelper per page request, disposed before rows are converted, so the
			// DataTable must be fully loaded by DoQuery.
			using (DbHelper dbHelper = CreateDbHelper()) {
				dt = InternalDoQuery(dbHelper, first, count);
			}
			// Converts every returned row; paging is left to DoQuery, so first and count are not
			// reapplied here.
			return DbHelper.DataTableToItemList(dt, 0, dt.Rows.Count);
		}
		#endregion

		protected IHashObject GetSumData() {
			// Null marks "not yet summed"; a DoSum that returns null would be re-run on every
			// call.
			if (sumCache == null) {
				using (DbHelper dbHelper = CreateDbHelper()) {
					sumCache = DoSum(dbHelper, out itemCount);
				}
			}
			return sumCache;
		}

		#region IPagerDataSource members

		/// <summary>
		/// 设置查询条件，并清除Item记录缓存。
		/// </summary>
		/// <param name="queryParams">条件参数。</param>
		public override void SetQueryParams(IHashObject queryParams) {
			base.SetQueryParams(queryParams);
			// Parameters changed, so the cached total and first-record info no longer apply.
			sumCache = null;
		}

		#endregion

		/// <summary>
		/// 执行查询语句。
		/// </summary>
		protected internal virtual DataTable InternalDoQuery(DbHelper dbHelper, int first, int count) {
			return DoQuery(dbHelper, first, count);
		}
	}

	/// <summary>
	/// SpPagerDataSource的通用版类。
	/// 参数放在HashObject里。
	/// </summary>
	[Serializable]
	public abstract class SpPagerDataSource : SpPagerDataSourceBase {
		/// <summary>
		/// 查询参数。
		/// </summary>
		protected IHashObject queryParams;

		/// <summary>
		/// 初始化 <see cref="SpPagerDataSource"/>的新实例。
		/// </summary>
		protected SpPagerDataSource(string connectionString)
			: base(connectionString) {
			this.queryParams = new HashObject();
		}

		/// <summary>
		/// 设置查询条件。
		/// </summary>
		/// <param name="queryParams">条件参数。</param>
		public override void SetQueryParams(IHashObject queryParams) {
			base.SetQueryParams(queryParams);
			// Stored as given, so a null argument leaves GetQueryParams returning null.
			this.queryParams = queryParams;
		}

		/// <summary>
		/// 获取sp使用的所有参数。
		/// </summary>
		public override object GetQueryParams() {
			return queryParams;
		}
	}

	/// <summary>
	/// SpPagerDataSource的继承类，支持自动转换查询条件的类型。
	/// </summary>
	[Serializable]
	public abstract class SpPagerDataSource<T> : SpPagerDataSourceBase where T : new() {
		/// <summary>
		/// 查询参数。
		/// </summary>
		protected T queryParams;

		/// <summary>
		/// 初始化 <see cref="SpPagerDataSource&lt;T&gt;"/>的新实例。
		/// </summary>
		protected SpPagerDataSource(string connectionString)
			: base(connectionString) {
			this.queryParams = new T();
		}

		/// <summary>
		/// 设置查询条件。
		/// </summary>
		/// <param name="queryParams">条件参数。</param>
		public override void SetQueryParams(IHashObject queryParams) {
			base.SetQueryParams(queryParams);
			// Converted once here, so the stored-procedure parameters see typed values rather than
			// the raw hash.
			this.queryParams = ConvertToType<T>(queryParams);
		}

		/// <summary>
		/// 获取sp使用的所有参数。
		/// </summary>
		public override object GetQueryParams() {
			return queryParams;
		}
	}
}
