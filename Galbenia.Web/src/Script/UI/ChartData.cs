/*
 * Holds the data the chart output is built from. A ChartDataSourceBase subclass fills ChartItems
 * in its LoadData. ChartCommon.InitDataSource clears that list and reloads it from the query
 * string before each output. MakeColor2 hands out palette colors by position, wrapping round after
 * twelve.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace Galbenia.Web.Script.UI {
	public enum ChartMode {
		Bar,
		Pie,
		Curve
	}

	public enum BarStyle {
		Common,
		Glass
	}

	/// <summary>
	/// 图表的一组数据：X 轴标签、每个点的值（标签→值）、提示和颜色。
	/// </summary>
	[Serializable]
	public class ChartItem {
		/// <summary>
		/// The three lists are readonly and have getters only, so callers fill them in place;
		/// nothing here keeps their lengths in step with each other.
		/// </summary>
		private readonly List<string> axisXLabels = new List<string>();
		private readonly List<KeyValuePair<string, double>> data = new List<KeyValuePair<string, double>>();
		private readonly List<string> tips = new List<string>();

		public string Title { get; set; }

		/// <summary>颜色，如 #FF0000。</summary>
		public string WebColor { get; set; }

		public List<string> AxisXLabels {
			get { return axisXLabels; }
		}

		public List<KeyValuePair<string, double>> Data {
			get { return data; }
		}

		public List<string> Tips {
			get { return tips; }
		}
	}

	/// <summary>
	/// 图表数据源：每次输出图表数据前按请求参数重新装入 ChartItems。
	/// </summary>
	[Serializable]
	public abstract class ChartDataSourceBase {
		/// <summary>
		/// The same list object lives as long as the data source, so without the Clear in
		/// InitDataSource, items from an earlier load would remain.
		/// </summary>
		private readonly List<ChartItem> chartItems = new List<ChartItem>();

		public List<ChartItem> ChartItems {
			get { return chartItems; }
		}

		/// <summary>
		/// Always runs right after ChartItems has been cleared, so an implementation only adds
		/// items and never needs to remove stale ones.
		/// </summary>
		protected internal abstract void LoadData(RequestParams requestParams);
	}

	internal static class ChartCommon {
		private static readonly string[] colors = {
			"#3366CC", "#DC3912", "#FF9900", "#109618", "#990099", "#0099C6",
			"#DD4477", "#66AA00", "#B82E2E", "#316395", "#994499", "#22AA99"
		};

		/// <summary>
		/// Clearing first matters because a serializable data source may be reused across requests;
		/// the RequestParams here carry only the query string, with null as the second argument.
		/// </summary>
		internal static void InitDataSource(ChartDataSourceBase dataSource, HttpRequest request) {
			dataSource.ChartItems.Clear();
			dataSource.LoadData(new RequestParams(request.QueryString, null));
		}

		/// <summary>第 index 个系列/扇区的颜色，循环使用。</summary>
		internal static string MakeColor2(int index) {
			// The index must not be negative: 13 % 12 is 1, giving #DC3912, but -1 % 12 is -1,
			// which is out of range and throws.
			return colors[index % colors.Length];
		}
	}
}
