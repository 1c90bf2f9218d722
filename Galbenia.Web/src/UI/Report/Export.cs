/*
 * Builds an Excel 2003 workbook from the JSON "data" request parameter and sends it back as an
 * attachment. Initialize writes, in order, an optional merged title row, name/value rows for the
 * master fields, a caption row for the detail fields, the rows posted in detailData, and then the
 * rows fetched from the pager data source named by detailPagerId. Each detail column is described
 * by a caption, a data field name and a formatter chosen from its column type. ExpandColumn can
 * swap a group of columns for ones supplied by the data source. rowIndex is passed by reference
 * through the row writers so each block starts where the previous one ended.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Galbenia.Common;
using Galbenia.Web.Ajax;
using Galbenia.Web.Script;
using Galbenia.Web.Script.UI;
using Aspose.Excel;

namespace Galbenia.Web.UI.Report {
	public class Export : FileContent {
		private const string fileExt = ".xls";
		/// <summary>
		/// A data field with this name that the item itself does not supply is filled with the
		/// item's 1-based position.
		/// </summary>
		private const string cRowNo = "行号";  // 不是保留字

		private static object GetValue(IDictionary<string, object> dict, string key) {
			return dict.ContainsKey(key) ? dict[key] : null;
		}

		private static string GetString(IDictionary<string, object> dict, string key, string defaultValue) {
			string s = GetString(dict, key);
			return s ?? defaultValue;
		}
		
		private static string GetString(IDictionary<string, object> dict, string key) {
			object o = GetValue(dict, key);
			return o != null ? o.ToString() : null;
		}

		private static bool GetBool(IDictionary<string, object> dict, string key) {
			object o = GetValue(dict, key);
			// A value that is present must already be a bool; a missing key gives false.
			return o != null ? (bool)o : false;
		}

		private static int GetInt(IDictionary<string, object> dict, string key) {
			object o = GetValue(dict, key);
			// A missing key gives -1. Callers therefore test with > 0 or <= 0, so a missing
			// upperCaseKind selects the plain number formatter.
			return o != null ? (int)o : -1;	
		}

		private static object[] GetArray(IDictionary<string, object> dict, string key) {
			return (object[])GetValue(dict, key);
		}

		private static IDictionary<string, object> GetDict(IDictionary<string, object> dict, string key) {
			return (IDictionary<string, object>)GetValue(dict, key);
		}

		public override void Initialize() {
			base.Initialize();

			string data = Request.Params["data"];
			if (string.IsNullOrEmpty(data)) {
				throw new InvalidOperationException("可能是网络问题导致没有取到数据，请重试！");
			}

			IHashObject dict = (IHashObject)JavaScriptSerializer.CreateInstance().DeserializeObject(data);

			string reportName = GetString(dict, "reportName");

			//Excel文档
			License license = new License();
			license.SetLicense("Aspose.Excel.lic");
			Excel workbook = new Excel();
			Worksheet sheet = workbook.Worksheets[0];
			sheet.Name = GetSheetName(reportName);
			sheet.Cells.StandardWidth = 10; //默认列宽

			//准备列数据
			int columnCount = 0;
			object[] detailFields = GetArray(dict, "detailFields");  // 详单字段定义
			// columnCount is zero when no detailFields were posted, and it is updated again if
			// columns are expanded.
			columnCount = (detailFields != null) ? detailFields.Length : 0;

			//开始处理
			int rowIndex = 0;

			//报表标题
			Range range;
			if (!string.IsNullOrEmpty(reportName)) {
				 // 表头第一栏字体 16号
				int headerColCount = columnCount > 0 ? Math.Min(16, columnCount) : 10;
				sheet.Cells.SetRowHeight(rowIndex, 25); // 25 像素高
				// Passing a single value makes CreateRow merge the whole range into one cell.
				range = CreateRow(sheet, rowIndex, headerColCount, new string[] { reportName }, true, null);
				Aspose.Excel.Cell firstCell = range[0, 0];
				InitCell(firstCell, 16, true);
				firstCell.Style.HorizontalAlignment = TextAlignmentType.Center;
				firstCell.Style.VerticalAlignment = TextAlignmentType.Center;
				 // 增加一栏
				rowIndex++;
			}

			//表头   Master Fields
			object[] masterFields = GetArray(dict, "masterFields");
			if (masterFields != null) {
				foreach (IDictionary<string, object> masterField in masterFields) {
					string[] rowValues = new string[] {
						GetString(masterField, "name"),
						GetString(masterField, "value")
					};

					// Each master field becomes a two-cell row with the name in bold and the value
					// in plain text.
					range = CreateRow(sheet, rowIndex, 2, rowValues, false, null);
					Aspose.Excel.Cell headerCell0 = range[0, 0];
					InitCell(headerCell0, 10, true);
					rowIndex++;
				}
				// Skips one row, leaving a blank line between the master block and the detail
				// block.
				rowIndex++;
			}

			string pagerID = GetString(dict, "detailPagerId");
			object pagerItemList = null;

			//表身  Detail Fields
			IList<string> dataFields = null;
			IList<IDataFormatter> dataFormatters = null;
			if (detailFields != null) {
				List<string> captions = new List<string>(columnCount);
				dataFields = new List<string>(columnCount);
				dataFormatters = new List<IDataFormatter>(columnCount);

				// captions, dataFields and dataFormatters are parallel lists, where index i of
				// each describes column i. ExpandColumn inserts and removes entries in all three
				// together to keep them aligned.
				foreach (IHashObject detailField in detailFields) {
					captions.Add(GetString(detailField, "name"));
					dataFields.Add(GetString(detailField, "dataField"));
					IDataFormatter dataFormatter = GetDataFormatter(detailField);
					dataFormatters.Add(dataFormatter);
				}

				//Export出当前页数据
				if (pagerID != null) {
					IPagerDataSource pagerDataSource = GetPagerDataSource(pagerID);

					bool fullDataMode = GetBool(dict, "fullDataMode");
					if (fullDataMode) { // 导出当前页的数据，需要清理下缓存
						pagerDataSource.InvalidateCache();
					}

					pagerDataSource.IsReporting = true;

					//UI中需要导出的数据。如果为IPagerDataSourceSupportsShowAll接口默认已经支持导出全部，否则需要至少提供GetItemCount方法来返回总数
					if (pagerDataSource is IPagerDataSourceSupportsShowAll) {
						pagerItemList = pagerDataSource.GetItemList(0, -1); // 返回所有记录
					} else {
						int itemCount = pagerDataSource.GetItemCount();

						// A negative count leaves pagerItemList null, so no pager rows are
						// written.
						if (itemCount >= 0) { // 总记录数有效
							pagerItemList = pagerDataSource.GetItemList(0, itemCount);
						}
					}

					// Columns are expanded only in full-data mode and only when rows were fetched.
					// columnCount is refreshed so the caption row covers the new columns.
					if (fullDataMode && pagerItemList != null) {
						// 处理列扩
						if (pagerDataSource is IPagerDataColumnExpand) {
							ColumnExpandInfo info = new ColumnExpandInfo();
							((IPagerDataColumnExpand)pagerDataSource).ExpandColumn(info);
							if (!string.IsNullOrEmpty(info.Name) && info.Captions.Count > 0) {
								ExpandColumn(info, dict, detailFields, captions, dataFields, dataFormatters);
								columnCount = dataFields.Count;
							}
						}
					}

					pagerDataSource.InvalidateCache(); // 为了性能原因，最好清楚一下，因为本函数的目的是导出Excel，没有必要再保留缓存
				}

				//标题行
				range = CreateRow(sheet, rowIndex, columnCount, captions, true, null);
				rowIndex++;
			}

			// 导出当前页
			IDictionary<string, object> detailData = GetDict(dict, "detailData");
			// Rows posted by the page are written first, and the pager rows are appended below
			// them.
			if (detailData != null) {
				object[] itemList = GetArray(detailData, "itemList");
				if (itemList != null) {
					AddDetailData(sheet, ref rowIndex, itemList, dataFields, dataFormatters);
				}
			}

			// 分页数据
			if (pagerItemList != null) {
				AddDetailPagerData(sheet, ref rowIndex, pagerItemList, dataFields, dataFormatters);
			}

			HttpResponse rsp = Response;
			rsp.Clear();
			rsp.ContentType = "application/vnd.ms-excel";
			// The file name comes from the current local time, for example
			// 2020_01_31-14_05_09.xls.
			string fileName = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + fileExt;
			rsp.AppendHeader("content-disposition", "attachment; filename=" + fileName);
			workbook.Save(rsp.OutputStream, FileFormatType.Excel2003);

			End();
		}

		/// <summary>
		/// Picks the formatter for one column. A non-empty replaceText takes precedence over the
		/// column type. Unknown or missing column types return null, so those values are written
		/// unformatted.
		/// </summary>
		private static IDataFormatter GetDataFormatter(IHashObject field) {
			IDataFormatter dataFormatter = null;
			string replaceText = GetString(field, "replaceText");
			if (string.IsNullOrEmpty(replaceText)) {
				string columnType = GetString(field, "columnType");
				switch (columnType) {
				case "Number":
					int decimalDigits = GetDecimalDigits(field);
					int decimalScale = GetDecimalScale(field);
					int upperCaseKind = GetInt(field, "upperCaseKind");
					// An upperCaseKind of zero or less, including a missing one, gives a plain
					// number. Otherwise the uppercase formatter uses decimalDigits when it is
					// positive and decimalScale when it is not.
					if (upperCaseKind <= 0) {
						dataFormatter = new NumberFormatter(decimalDigits, decimalScale, GetDisplayThousandSeperator(field), false);
					} else {
						// 用小于0位数的小数则无意义
						dataFormatter = new NumberUpperCaseFormatter(decimalDigits > 0 ? decimalDigits : decimalScale, (NumberUpperCaseKind)upperCaseKind);
					}
					break;

				case "Percent":
					// Percent is formatted like Number but with isPercent set, which divides the
					// value by 100 and appends % to the cell format.
					dataFormatter = new NumberFormatter(GetDecimalDigits(field), GetDecimalScale(field), GetDisplayThousandSeperator(field), true);
					break;

				case "Date":
					dataFormatter = new DateTimeFormatter(true);
					break;

				case "DateTime":
					dataFormatter = new DateTimeFormatter(false);
					break;

				case "DropDown":
					dataFormatter = new DropDownFormatter(GetValue(field, "itemData") as IHashObject);
					break;
				}
			} else {
				dataFormatter = new ReplaceTextFormatter(replaceText);
			}
			return dataFormatter;
		}

		/// <summary>
		/// Finds the detail fields whose groupName equals info.Name. It removes fieldsCount entries
		/// starting at the first match, then inserts one entry per item in info.DataFields at that
		/// same position. It throws if no field belongs to the group.
		/// </summary>
		private void ExpandColumn(ColumnExpandInfo info, IHashObject data, object[] detailFields, IList<string> captions, IList<string> dataFields, IList<IDataFormatter> dataFormatters) {
			// 第一个要展开字段的位置，展开字段只要存在，连续的，我就认为必须是同一组的。
			int fieldsCount = 0;
			int fieldIndex = -1;

			int fieldIndex2 = 0;
			foreach (IDictionary<string, object> field in detailFields) {
				string groupName = GetString(field, "groupName");

				if (groupName == info.Name) {
					if (fieldIndex < 0) {
						fieldIndex = fieldIndex2;
					}

					fieldsCount++;
				}

				fieldIndex2++;
			}

			if (fieldIndex < 0) {
				throw new InvalidOperationException("找不到展开列 " + info.Name);
			}

			// 该组总共要展开的字段栏数，以实际的为准，不以field.groupColSpan为准
			int colSpan = info.DataFields.Count;

			// 每个列头下共有几栏数据
			int colSpan2 = colSpan / info.Captions.Count;

			// With one data field per caption, every new column reuses the formatter of the first
			// grouped field and takes its caption straight from info.Captions[i].
			if (colSpan2 == 1) { // 如果每个列头下只有一栏数据
				IDataFormatter dataFormatter = dataFormatters[fieldIndex];

				int i = fieldsCount - 1; // 最后一个字段的偏移值（从0开始）
				// Removing from the highest offset down keeps the lower indices valid while
				// entries are deleted.
				for (; i >= 0; i--) {
					fieldIndex2 = fieldIndex + i;
					dataFields.RemoveAt(fieldIndex2);
					captions.RemoveAt(fieldIndex2);
					dataFormatters.RemoveAt(fieldIndex2);
				}

				i = 0;
				for (; i < colSpan; i++) {
					fieldIndex2 = fieldIndex + i;
					dataFields.Insert(fieldIndex2, info.DataFields[i]);
					captions.Insert(fieldIndex2, info.Captions[i]);
					dataFormatters.Insert(fieldIndex2, dataFormatter);
				}
			} else { // 必须比较精确的匹配
				// Otherwise, each sub-column's formatter and caption suffix come from
				// columnExpands[info.Name] in the request data, which must hold exactly colSpan2
				// entries.
				IHashObject columnExpands = data.GetValue<IHashObject>("columnExpands");
				object[] expandData = null;

				// columnExpands的属性名是任意的，只是为了区分不同展开对象的数据。
				if (columnExpands != null) {
					expandData = columnExpands.GetValue<object[]>(info.Name);
				}

				if (expandData == null) {
					throw new InvalidOperationException(string.Format("找不到展开信息 {0}", info.Name));
				}

				if (expandData.Length != colSpan2) {
					throw new InvalidOperationException(string.Format("展开信息 {0} 元素个数不对 {1}，应该是 {2}", info.Name, expandData.Length, colSpan2));
				}

				// 每个列头下的字段
				IList<IDataFormatter> dfs = new List<IDataFormatter>(colSpan2);
				IList<string> captions2 = new List<string>(colSpan2);

				foreach (IHashObject field in expandData) {
					dfs.Add(GetDataFormatter(field));
					captions2.Add(field.GetValue<string>("caption"));
				}

				int i = fieldsCount - 1; // 最后一个字段的偏移值（从0开始）
				for (; i >= 0; i--) {
					fieldIndex2 = fieldIndex + i;
					dataFields.RemoveAt(fieldIndex2);
					captions.RemoveAt(fieldIndex2);
					dataFormatters.RemoveAt(fieldIndex2);
				}

				i = 0;
				for (; i < colSpan; i++) {
					fieldIndex2 = fieldIndex + i;
					dataFields.Insert(fieldIndex2, info.DataFields[i]);
					// For example, with colSpan2 = 2, Captions ["A","B"] and captions2 ["x","y"],
					// i = 0..3 gives the captions Ax, Ay, Bx, By and the formatters dfs[0],
					// dfs[1], dfs[0], dfs[1].
					int columnIndex = i % colSpan2;
					string caption = info.Captions[i / colSpan2] + captions2[columnIndex];
					captions.Insert(fieldIndex2, caption);
					dataFormatters.Insert(fieldIndex2, dfs[columnIndex]);
				}
			}
		}

		private static int GetDecimalDigits(IDictionary<string, object> field) {
			return GetInt(field, "decimalDigits");
		}

		private static int GetDecimalScale(IDictionary<string, object> field) {
			return GetInt(field, "decimalScale");
		}

		private static bool GetDisplayThousandSeperator(IDictionary<string, object> field) {
			return GetBool(field, "displayThousandSeperator");
		}

		/// <summary>
		/// 生成表格名称
		/// </summary>
		private static string GetSheetName(string title) {
			// Characters Excel does not allow are swapped for full-width ones, the name is cut to
			// 31 characters, and a missing title gets a default name.
			string name = string.IsNullOrEmpty(title) ? "导出数据"	// Excel命名中不支持这些字符串:\ / ? * [ ]
				: title.Replace('[', '【').Replace(']', '】').Replace('/', '／').Replace('\\', '＼').Replace('?', '？').Replace('*', '＊').Replace(':', '：'); 
			return name.Length > 31 ? name.Substring(0, 31) : name;
		}

		/// <summary>
		/// 返回行号，从1开始
		/// </summary>
		/// <param name="itemIndex">当前项目索引，从0开始</param>
		private static object GetRowNo(int itemIndex) {
			return itemIndex + 1;
		}

		/// <summary>
		/// 增加当前页
		/// </summary>
		private static void AddDetailData(Worksheet sheet, ref int rowIndex, object[] itemList, IList<string> dataFields, IList<IDataFormatter> dataFormatters) {
			// Each posted item is a dictionary keyed by data field. Missing fields stay null,
			// except the row-number field, which gets the item's 1-based position within this
			// list. Values are written raw, and formatters only supply the cell format in
			// CreateRow.
			int columnCount = dataFields.Count;

			int itemIndex = 0;
			foreach (IDictionary<string, object> detailDataItem in itemList) {
				object[] rowValues = new object[columnCount];
				for (int i = 0; i < columnCount; i++) {
					string dataField = dataFields[i];
					if (detailDataItem.ContainsKey(dataField)) {
						rowValues[i] = detailDataItem[dataField];
					} else if (dataField == cRowNo) {
						rowValues[i] = GetRowNo(itemIndex);
					}
				}

				CreateRow(sheet, rowIndex, columnCount, rowValues, false, dataFormatters);
				rowIndex++;
				itemIndex++;
			}
		}

	/// <summary>
		/// 增加分页数据
		/// </summary>
		/// <param name="itemData">The item data.</param>
		private static void AddDetailPagerData(Worksheet sheet, ref int rowIndex, object itemData, IList<string> dataFields, IList<IDataFormatter> dataFormatters) {
			// Accepts two shapes. One is a ScriptDb item list, whose rows are arrays matched to
			// columns by field name and formatted. The other is any enumerable of items read by
			// key or property and left unformatted. Null items are skipped and do not advance the
			// row number, and any other shape throws. Row numbers restart at 1 here rather than
			// continuing from the posted rows.
			int itemIndex = 0;
			if (itemData is DbHelper._ScriptDbItemList) { // ScriptDb
				DbHelper._ScriptDbItemList itemList = (DbHelper._ScriptDbItemList)itemData;
				object[] rows = itemList.rows;
				foreach (object[] rowData in rows) {
					object[] rowValues = GetRowValues(itemIndex, rowData, itemList.fields, dataFields, dataFormatters);
					CreateRow(sheet, rowIndex, rowValues.Length, rowValues, false, dataFormatters);
					rowIndex++;
					itemIndex++;
				}
			} else if (itemData is IEnumerable) {
				foreach (object item in (IEnumerable)itemData) {
					if (item != null) {
						object[] rowValues = GetPropValues(itemIndex, item, dataFields);
						CreateRow(sheet, rowIndex, rowValues.Length, rowValues, false, dataFormatters);
						rowIndex++;
						itemIndex++;
					}
				}
			} else {
				throw new InvalidOperationException();
			}
		}

		/// <summary>
		///  获取ItemData的值
		/// </summary>
		private static object[] GetRowValues(int itemIndex, object[] rowData, string[] rowFields, IList<string> dataFields, IList<IDataFormatter> dataFormatters) {
			int columnCount = dataFields.Count;
			object[] rowValues = new object[columnCount];
			for (int i = 0; i < columnCount; i++) {
				IDataFormatter dataFormatter = (dataFormatters != null) ? dataFormatters[i] : null;
				rowValues[i] = GetRowValue(itemIndex, rowData, rowFields, dataFields[i], dataFormatter);
			}

			return rowValues;
		}

		/// <summary>
		///  获取ItemData的值
		/// </summary>
		private static object GetRowValue(int itemIndex, object[] rowData, string[] rowFields, string dataField, IDataFormatter dataFormatter) {
			// Compares rowFields to the column name case-insensitively. The first match returns
			// rowData at the same index, formatted when a formatter is given.
			for (int i = 0; i < rowFields.Length; i++) {
				if (StringUtils.EqualsIgnoreCase(rowFields[i], dataField)) {
					object value = rowData[i];
					return dataFormatter != null ? dataFormatter.Format(value) : value;
				} else if (dataField == cRowNo) {
					return GetRowNo(itemIndex);
				}
			}

			// Reached when no field matched, which also covers an empty rowFields.
			return null;
		}

		/// <summary>
		/// For each column, a dictionary item is read by key first. Otherwise
		/// ReflectionUtils.FindProp looks for a property of that name. Only when neither finds it
		/// does the row-number field get its 1-based number; any other unfound column stays null.
		/// </summary>
		private static object[] GetPropValues(int itemIndex, object item, IList<string> dataFields) {
			int columnCount = dataFields.Count;
			object[] rowValues = new object[columnCount];
			for (int i = 0; i < columnCount; i++) {
				string dataField = dataFields[i];

				bool isRetrived = false;
				if (item is IDictionary) {
					IDictionary dict = (IDictionary)item;
					if (dict.Contains(dataField)) {
						rowValues[i] = dict[dataField];
						isRetrived = true;
					}
				}

				if (!isRetrived) {
					PropInfo propInfo = ReflectionUtils.FindProp(item, dataField);
					isRetrived = (propInfo != null);
				 	rowValues[i] = isRetrived ? propInfo.Value : null;
				}

				if (!isRetrived && dataField == cRowNo) {
					rowValues[i] = GetRowNo(itemIndex);
				}
			}

			return rowValues;
		}

		/// <summary>
		/// Writes values into one row starting at column 0, capped at 256 columns, the limit of the
		/// Excel 2003 format. Strings, ints and DateTimes are stored as they are, bools as a check
		/// or a cross mark, and the other numeric types as double. Null and DBNull leave the cell
		/// empty, and any other type throws. When a column's formatter returns a custom format, it
		/// becomes that cell's number format.
		/// </summary>
		private static Range CreateRow(Worksheet sheet, int rowIndex, int columnCount, IList values, bool isBold, IList<IDataFormatter> dataFormatters) {
			Range range = sheet.Cells.CreateRange(rowIndex, 0, 1, Math.Min(columnCount, 256)); // 一行最多256栏

			//只有一个值时将整行单元格合并为同一个单元格, 用于标题行
			if (values.Count == 1) {
				range.Merge();
			}

			// 一行最多256栏
			for (int i = 0; i < Math.Min(values.Count, 256); i++) { 
				Aspose.Excel.Cell cell = range[0, i];
				InitCell(cell, 10, isBold);

				object o = values[i];
				if (o != null) {
					Type type = o.GetType();
					if (type == typeof(string)) {
						cell.PutValue((string)o);
					} else if (type == typeof(int)) {
						cell.PutValue((int)o);
					} else if (type == typeof(bool)) {
						cell.PutValue((bool)o ? "√" : "×");
					} else if (type == typeof(decimal)) {
						cell.PutValue((double)(decimal)o);
					} else if (type == typeof(double)) {
						cell.PutValue((double)o);
					} else if (type == typeof(long) || type == typeof(short) || type == typeof(byte) || type == typeof(sbyte)
						|| type == typeof(ushort) || type == typeof(uint) || type == typeof(ulong) || type == typeof(float)) {
						cell.PutValue(Convert.ToDouble(o));
					} else if (type == typeof(DateTime)) {
						cell.PutValue((DateTime)o);
					} else if (type != typeof(DBNull)) {
						throw new InvalidOperationException(type.Name + ": " + o);
					}

					// The formatter is taken from the same column index as the value.
					if (dataFormatters != null) {
						IDataFormatter dataFormatter = dataFormatters[i];
						if (dataFormatter != null) {
							string format = dataFormatter.GetCustomFormat(o);
							if (format != null) {
								cell.Style.Custom = format;
							}
						}
					}
				}
			}

			return range;
		}

		/// <summary>
		/// Every written cell gets the same font; only the size and the bold weight vary, with 16
		/// bold for the title and 10 elsewhere.
		/// </summary>
		private static void InitCell(Aspose.Excel.Cell cell, short fontSize, bool isBold) {
			cell.Style.Font.Name = "宋体";
			cell.Style.Font.Size = fontSize;
			cell.Style.Font.IsBold = isBold;
		}
	}
}
