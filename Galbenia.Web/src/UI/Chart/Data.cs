/*
 * Serves chart data as UTF-8 JSON. Initialize finds FlashChartParams in the session under the ID
 * query value and applies optional Mode, BarStyle and ShowPieLabel overrides from the query
 * string. It then returns either the text of a configured data file or a HashObject tree built by
 * MakeData and serialized with JavaScriptSerializer. MakeData adds title, decimals and per-mode
 * elements, and for bar and curve modes InitXYAxis adds axes with a rounded y range. Any exception
 * yields a placeholder chart showing the message: a plain Exception, which InternalError uses for
 * expected conditions, in grey; any other type in red on yellow, also logged.
 */
namespace Galbenia.Web.UI.Chart
{
    using System;
    using System.IO;
    using System.Text;

    using Galbenia.Web.Ajax;
    using Galbenia.Web.Common;
    using Galbenia.Web.Script;
    using Galbenia.Web.Script.UI;

    /// <summary>
    /// Flash图表数据输出。
    /// </summary>
    public class Data : BinaryContent
    {
        public override void Initialize()
        {
            base.Initialize();

            Encoding encoding = Encoding.UTF8;
            // WebName gives "utf-8", so the header reads "application/json; charset=utf-8".
            Response.ContentType = "application/json; charset=" + encoding.WebName;
            Response.ContentEncoding = encoding;

            string result;
            try
            {
                var key = Request.QueryString["ID"];
                var chartParams = (FlashChartParams)Session[key];
                if (chartParams == null)
                {
                    // InternalError throws a plain Exception, so this shows as a grey message and
                    // is not logged.
                    InternalError("找不到FlashChart控件！");
                }

                int intParam;
                //重载Mode
                if (this.GetInt("Mode", out intParam))
                {
                    chartParams.Mode = (ChartMode)intParam;
                }
                //重载BarStyle
                if (this.GetInt("BarStyle", out intParam))
                {
                    chartParams.BarStyle = (BarStyle)intParam;
                }

                //重载ShowPieLabel
                var strShowPieLabel = Request.QueryString["ShowPieLabel"];
                if (!string.IsNullOrEmpty(strShowPieLabel))
                {
                    // Only the exact lowercase string "true" enables pie labels; any other
                    // non-empty value disables them.
                    chartParams.ShowPieLabel = strShowPieLabel == "true";
                }


                var dataFile = chartParams.DataFile;
                if (!string.IsNullOrEmpty(dataFile))
                {
                    // The path is resolved against the application base directory with forward
                    // slashes turned into backslashes, and the file's text is sent unchanged as
                    // the response.
                    var absPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, dataFile.Replace('/', '\\'));
                    result = File.ReadAllText(absPath, InternalUtils.DefaultEncoding);
                }
                else
                {
                    result = this.MakeData(chartParams);
                }
            }
            catch (Exception ex)
            {
                // The exact type check means subclasses of Exception are treated as unexpected,
                // giving the red-on-yellow style and logging.
                bool isNormalError = ex.GetType() == typeof(Exception);

                //错误提示
                var data = new HashObject();
                data["bg_colour"] = (isNormalError ? "#ffffff" : "#ffff00");
                SetTitle(data, ex.Message, "color: " + (isNormalError ? "#999999" : "#ff0000") + "; font-family: 宋体; font-size: 15px;");

                //坐标轴
                data["x_axis"] = GetXAxis();
                data["y_axis"] = GetYAxis();
                //元素
                var elements = new HashObjectList();
                {
                    var item = new HashObject();
                    item["type"] = "bar";
                    //让图表不要显示值
                    item["values"] = new double[0];
                    elements.Add(item);
                }
                data["elements"] = elements;

                result = JavaScriptSerializer.CreateInstance().Serialize(data);
                if (!isNormalError)
                {
                    InternalUtils.LogError("FlashChart数据输出出错", ex, this.Request);
                }
            }
            // Both the normal path and the error path reach this write, since the catch always
            // assigns result.
            Response.Write(result);
            End();//结束输出
        }

        private string MakeData(FlashChartParams chartParams)
        {
            //加载数据
            var dataSource = chartParams.DataSource;
            // Data is loaded from the request first; zero series raises a plain Exception, shown
            // as a grey "no data" chart.
            ChartCommon.InitDataSource(dataSource, Request);
            if (dataSource.ChartItems.Count == 0)
            {
                this.InternalError("没有数据！");
            }

            //基本
            var data = new HashObject();
            data["bg_colour"] = "#ffffff";
            //标题
            var title = chartParams.Title;
            if (!string.IsNullOrEmpty(title))
            {
                SetTitle(data, title);
            }

            //小数位数
            if (chartParams.DecimalScale > 0)
            {
                data["num_decimals"] = chartParams.DecimalScale;
            }

            //填充数据
            var elements = new HashObjectList();
            // A mode not listed here produces neither elements nor axes.
            switch (chartParams.Mode)
            {
                case ChartMode.Bar:
                    //坐标轴
                    this.InitXYAxis(chartParams, data);
                    this.AddBarItems(chartParams, elements);
                    break;
                case ChartMode.Pie:
                    this.AddPieItems(chartParams, elements);
                    break;
                case ChartMode.Curve:
                    this.InitXYAxis(chartParams, data);
                    this.AddCurveItems(chartParams, elements);
                    break;
            }
            // The elements key is omitted entirely when nothing was added.
            if (elements.Count > 0)
            {
                data["elements"] = elements;
            }

            return JavaScriptSerializer.CreateInstance().Serialize(data);
        }

        private void InitXYAxis(FlashChartParams chartParams, IHashObject data)
        {
            var dataSource = chartParams.DataSource;
            //坐标轴
            var xAxis = GetXAxis();
            {
                var labels = new HashObject();
                labels["size"] = 12;
                // X labels come from the first series only, so every series is drawn against those
                // labels.
                labels["labels"] = dataSource.ChartItems[0].AxisXLabels.ToArray();
                xAxis["labels"] = labels;
            }
            data["x_axis"] = xAxis;
            //y轴
            var yAxis = GetYAxis();
            double minValue = double.MaxValue, maxValue = double.MinValue;
            foreach (var chartItem in dataSource.ChartItems)
            {
                foreach (var xy in chartItem.Data)
                {
                    var value = xy.Value;
                    if (value < minValue)
                    {
                        minValue = value;
                    }
                    if (value > maxValue)
                    {
                        maxValue = value;
                    }
                }
            }

            // Clamping keeps zero on the y axis: minValue never exceeds 0, and maxValue is at
            // least 10 when no value is positive.
            if (minValue > 0)
            {
                minValue = 0;
            }

            if (maxValue <= 0)
            {
                maxValue = 10;
            }
            if (maxValue - minValue < 1.0E-8)
            {
                maxValue += 10;
            }

            // Example: values from 3 to 47 give min 0 and range 47, so the step is 5 and the max
            // rounds up from 47 to 50. Values from -13 to 20 give range 33 and step 5; MyMod(-13,
            // 5) = 2, so the min becomes -15 and the max stays 20.
            var range = Math.Abs(maxValue - minValue);
            var targetSteps = 10;
            var stepSize = CalcStepSize(range, targetSteps);
            minValue -= MyMod(minValue, stepSize);
            maxValue = MyMod(maxValue, stepSize) == 0 ? maxValue : maxValue + stepSize - MyMod(maxValue, stepSize);
            yAxis["min"] = minValue;
            yAxis["max"] = maxValue;
            yAxis["steps"] = stepSize;

            data["y_axis"] = yAxis;
        }

        /// <summary>
        /// Rounds range/targetSteps up to 1, 2, 5 or 10 times a power of ten. Example: 0.47/10 =
        /// 0.047 gives magnitude -2 and magPow 0.01; the digit is (int)(4.7 + 0.5) = 5, so the step
        /// is 0.05. A ratio of 7.4 becomes 10.
        /// </summary>
        private static double CalcStepSize(double range, double targetSteps)
        {
            // calculate an initial guess at step size
            var tempStep = range / targetSteps;

            // get the magnitude of the step size
            var mag = Math.Floor(Math.Log10(tempStep));
            var magPow = Math.Pow(10, mag);

            // calculate most significant digit of the new step size
            var magMsd = (int)(tempStep / magPow + 0.5);

            // promote the MSD to either 1, 2, or 5
            if (magMsd > 5.0)
                magMsd = 10;
            else if (magMsd > 2)
                magMsd = 5;
            else if (magMsd > 1)
                magMsd = 2;

            return magMsd * magPow;
        }

        private static IHashObject GetXAxis()
        {
            return GetAxis("#0099FF", 2);
        }

        private static IHashObject GetYAxis()
        {
            return GetAxis("#9ABD2E", 1);

        }

        private static IHashObject GetAxis(string colour, int stroke)
        {
            var axis = new HashObject();
            axis["colour"] = colour;
            axis["stroke"] = stroke;
            axis["grid-colour"] = "#F9F5FF";
            return axis;
        }

        //Return x mod y.  Unlike x%y, this will return an answer even if x < 1
        private static double MyMod(double x, double y)
        {
            // A zero divisor returns 0 instead of producing NaN.
            if (y == 0)
                return 0;

            var z = x / y;

            // Floor-based, so for positive y the result lies in [0, y) even for negative x.
            // Example: MyMod(-13, 5) has z = -2.6 and floor -3, giving 5 × 0.4 = 2, whereas -13 %
            // 5 is -3.
            return y * (z - Math.Floor(z));
        }

        private void AddPieItems(FlashChartParams chartParams, IHashObjectList elements)
        {
            var dataSource = chartParams.DataSource;

            foreach (var chartItem in dataSource.ChartItems)
            {
                var element = new HashObject();
                element["type"] = "pie";
                element["font-family"] = "宋体";
                element["font-size"] = 12;
                element["tip"] = "#label#<br>#val# (#percent#)";
                element["alpha"] = 0.6;
                element["start-angle"] = 100;
                element["gradient-fill"] = true;
                // The flag is inverted because the output key hides labels, while ShowPieLabel
                // shows them.
                element["no-labels"] = !chartParams.ShowPieLabel;

                //颜色
                element["colours"] = AddPieColors(chartItem);
                //动画
                element["animate"] = AddPieAnimate();
                //值、文字
                element["values"] = AddPieValues(chartItem);

                elements.Add(element);
            }

        }

        private void AddBarItems(FlashChartParams chartParams, IHashObjectList elements)
        {
            var dataSource = chartParams.DataSource;
            // With one series each bar gets its own colour (see AddBarValues); with several, each
            // series keeps the single colour from InitElement.
            var isSingle = dataSource.ChartItems.Count == 1;
            // Any style other than Common gives glass bars.
            var barType = chartParams.BarStyle == BarStyle.Common ? "bar" : "bar_glass";

            foreach (var chartItem in dataSource.ChartItems)
            {
                //元素
                var element = new HashObject();
                //基本
                InitElement(chartItem, barType, element);
                element["tip"] = "#val#";
                element["alpha"] = 0.8;
                //值
                element["values"] = AddBarValues(chartItem, isSingle);

                elements.Add(element);
            }
        }

        private void AddCurveItems(FlashChartParams chartParams, IHashObjectList elements)
        {
            var dataSource = chartParams.DataSource;
            var index = 0;
            var isSingle = dataSource.ChartItems.Count == 1;

            foreach (var chartItem in dataSource.ChartItems)
            {
                //元素
                //折线图、面积图 子元素
                var element = new HashObject();
                //基本
                InitElement(chartItem, "line", element);
                element["width"] = 1;

                string hintText = null;
                // The series title prefixes the tooltip only when several series need telling
                // apart.
                if (!isSingle && !string.IsNullOrEmpty(chartItem.Title))
                {
                    hintText = chartItem.Title + "<br>";
                }
                //数据标识点形状
                element["dot-style"] = GetDotStyle(index, hintText);
                //值
                element["values"] = AddCurveValues(chartItem);

                elements.Add(element);
                index++;
            }
        }


        private static IHashObject GetDotStyle(int index, string hintText)
        {
            var dotStyle = new HashObject();
            // Styles cycle every seven series; for example index 7 gets the square anchor again.
            index = index % 7;
            switch (index)
            {
                case 0:
                    InitDotAnchor(dotStyle, 4);//正方形
                    break;
                case 1:
                    InitDotAnchor(dotStyle, 3);//菱形
                    break;
                case 2:
                    InitDotStyle(dotStyle, "hollow-dot", 4);
                    break;
                case 3:
                    InitDotStyle(dotStyle, "bow", 6);
                    break;
                case 4:
                    InitDotStyle(dotStyle, "star", 6);//五边形
                    break;
                case 5:
                    InitDotStyle(dotStyle, "solid-dot", 4);
                    break;
                case 6:
                    InitDotAnchor(dotStyle, 5);
                    break;
            }
            dotStyle["width"] = 1;
            // A null hintText concatenates as empty, giving just the x label and value.
            dotStyle["tip"] = hintText + "#x_label#<br>#val#";

            return dotStyle;
        }

        private static void InitDotAnchor(IHashObject dotStyle, int sides)
        {
            // Anchor dots always use size 5, and only the number of sides differs.
            InitDotStyle(dotStyle, "anchor", 5);
            dotStyle["sides"] = sides;
        }

        private static void InitDotStyle(IHashObject dotStyle, string type, int dotSize)
        {
            dotStyle["type"] = type;
            dotStyle["dot-size"] = dotSize;
        }


        /// <summary>
        /// 初始化基本元素对象
        /// </summary>
        /// <param name="chartItem"></param>
        /// <param name="type"></param>
        /// <param name="element"></param>
        private static void InitElement(ChartItem chartItem, string type, IHashObject element)
        {
            element["type"] = type;
            // The text key is left out for untitled series instead of being set to an empty
            // string.
            if (!string.IsNullOrEmpty(chartItem.Title))
            {
                element["text"] = chartItem.Title;
            }
            element["font-size"] = 12;
            element["colour"] = chartItem.WebColor;
        }

        private static void SetTitle(IHashObject data, string title)
        {
            SetTitle(data, title, "color: #778877; font-family: 宋体; font-size: 15px; text-align:center;");
        }

        private static void SetTitle(IHashObject data, string title, string style)
        {
            var titleObj = new HashObject();
            titleObj["text"] = title;
            titleObj["style"] = style;
            data["title"] = titleObj;
        }


        /// <summary>
        /// 颜色
        /// </summary>
        /// <param name="chartItem"></param>
        /// <returns></returns>
        private static string[] AddPieColors(ChartItem chartItem)
        {
            var count = chartItem.AxisXLabels.Count;
            var colors = new string[count];
            for (int i = 0; i < count; i++)
            {
                // Colours are chosen by label position, so the same position always gets the same
                // colour.
                colors[i] = ChartCommon.MakeColor2(i);
            }
            return colors;
        }

        /// <summary>
        /// 饼图动画
        /// </summary>
        /// <returns></returns>
        private static IHashObjectList AddPieAnimate()
        {
            var animates = new HashObjectList();
            var animate = new HashObject();
            animate["type"] = "fade";
            animates.Add(animate);

            return animates;
        }

        /// <summary>
        /// 饼图值、文字
        /// </summary>
        /// <param name="chartItem"></param>
        /// <returns></returns>
        private static IHashObjectList AddPieValues(ChartItem chartItem)
        {
            var answer = new HashObjectList();
            // Zeros are always dropped, and negatives are dropped when any positive value exists.
            // Example: [5, 0, -2, 3] gives 5 and 3, while [-1, -4] keeps both.
            var hasPositive = false;
            foreach (var xy in chartItem.Data)
            {
                var value = xy.Value;
                if (value > 0)
                {
                    hasPositive = true;
                    break;
                }
            }
            var index = 0;
            foreach (var xy in chartItem.Data)
            {
                var value = xy.Value;
                var needHandle = !(value == 0);
                if (needHandle && value < 0 && hasPositive)
                {
                    needHandle = false;
                }
                if (needHandle)
                {
                    var item = new HashObject();
                    item["value"] = value;
                    // Labels are indexed by position in Data, so a dropped value also drops its
                    // label.
                    item["label"] = chartItem.AxisXLabels[index];

                    answer.Add(item);
                }
                index++;
            }
            return answer;
        }


        private static object AddBarValues(ChartItem chartItem, bool isSingle)
        {
            if (isSingle)
            {
                var i = 0;
                var answer = new HashObjectList();
                // Each bar becomes an object with its own colour chosen by position.
                foreach (var xy in chartItem.Data)
                {
                    var item = new HashObject();
                    item["top"] = xy.Value;
                    item["colour"] = ChartCommon.MakeColor2(i);
                    answer.Add(item);
                    i++;
                }
                return answer;
            }
            else
            {
                return AddValues(chartItem);
            }
        }

        private static object AddCurveValues(ChartItem chartItem)
        {
            //折线图

            //单线
            if (chartItem.Tips != null && chartItem.Tips.Count > 0)
            {
                //带提示的数据
                var index = 0;
                var answer = new HashObjectList();
                foreach (var xy in chartItem.Data)
                {
                    var item = new HashObject();
                    item["value"] = xy.Value;
                    // Tips are read in parallel with Data, so Tips needs at least as many entries
                    // as Data; a shorter list throws and is reported as an unexpected error.
                    item["tip"] = chartItem.Tips[index];
                    answer.Add(item);
                    index++;
                }

                return answer;
            }
            else
            {
                return AddValues(chartItem);
            }
        }

        private static object AddValues(ChartItem chartItem)
        {
            var i = 0;
            // Values are copied in enumeration order into an array sized from Data.Count.
            var array = new double[chartItem.Data.Count];
            foreach (var xy in chartItem.Data)
            {
                array[i] = xy.Value;
                i++;
            }
            return array;
        }

        private bool GetInt(string name, out int value)
        {
            // -1 is only the out value on failure; callers check the return value instead.
            value = -1;
            var strValue = Request.QueryString[name];
            return !string.IsNullOrEmpty(strValue) && int.TryParse(strValue, out value);
        }

        private void InternalError(string s)
        {
            // A plain Exception marks an expected condition; Initialize's exact type check shows
            // it in grey without logging.
            throw new Exception(s);
        }
    }
}
