/*
 * Serializable chart settings whose defaults are bar mode, decimal scale 4, pie labels shown and
 * glass bar style.
 */
using System;
using Galbenia.Common;

namespace Galbenia.Web.Script.UI {
	[Serializable]
	internal class FlashChartParams {
		public string Title;
		public string DataFile;
		public ChartDataSourceBase DataSource;
		public ChartMode Mode = ChartMode.Bar;
		public int DecimalScale = 4;
		public bool ShowPieLabel = true;
		public BarStyle BarStyle = BarStyle.Glass;
	}
}
