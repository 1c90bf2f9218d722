/*
 * Wraps one pager's data source, tied to a session id and a pager id at construction, and answers
 * the client's data requests through it. A data request applies new query parameters first, then
 * sort orders and filters, then fetches a range of items and their total, and collects these with
 * optional column expand, cell merge and query state parts into one result hash. Query parameters
 * reach the source either through a converter set on a PagerDataSource or by reflection on a
 * public one-argument SetQueryParams method, which is looked up once and kept in fields. Summary
 * and preload requests check the source's interfaces and throw with the source's type name when
 * they are missing.
 */
using System;
using System.Reflection;
using Galbenia.Web.Ajax.Serialization;
using Galbenia.Web.Ajax;
using Galbenia.Web.Validation;
using System.Web.SessionState;
using Galbenia.Logging;
using Galbenia.Web.Common;
using System.Web;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 保存某个页面分页区域的服务器端信息
    /// </summary>
    [Serializable]
    internal class PagerInfo
    {
        /// <summary>
        /// Name of the method looked up by reflection on data sources that are not a
        /// PagerDataSource.
        /// </summary>
        private const string cMethodName = "SetQueryParams";

        //数据源。从 PagerInfo 中提取出来便于直接访问
        private IPagerDataSource dataSource;
        internal IPagerDataSource DataSource
        {
            get { return dataSource; }
        }

        //运行 IPagerDataSource.SetQueryParams 所必须的一些反射对象
        private MethodInfo setQueryParamsMethod;
        /// <summary>
        /// Filled on the first reflected call and reused afterwards, together with
        /// setQueryParamsMethod.
        /// </summary>
        private ParameterInfo setQueryParamsMethodParameter;

        internal PagerInfo(HttpSessionState session, string pagerId, IPagerDataSource dataSource)
        {
            // An empty pager id or a missing data source fails at once; session must also be
            // non-null, because its SessionID is read.
            if (string.IsNullOrEmpty(pagerId))
                throw new ArgumentNullException("pagerId");
            if (null == dataSource)
                throw new ArgumentNullException("dataSource");

            // The session and pager ids are set on the source itself before it is stored.
            dataSource.SessionID = session.SessionID;
            dataSource.PagerId = pagerId;

            this.dataSource = dataSource;
        }

        #region Get Data

        /// <summary>
        /// A non-null queryParams marks a new query; null means the client only pages, sorts or
        /// filters the current one.
        /// </summary>
        internal object GetPagerData(IHashObject queryParams,
            DataOrder[] orders, DataFilter filter, int first, int count)
        {
            //判断当前客户端是否 Indy
            HttpContext ctx = HttpContext.Current;
            if (ctx != null)
            {
                // Requests whose user agent contains "Indy Library", in any letter case, are
                // flagged as reporting; with no current context, the flag keeps its previous
                // value.
                dataSource.IsReporting = ctx.Request.UserAgent != null && ctx.Request.UserAgent.IndexOf(
                    "Indy Library", StringComparison.OrdinalIgnoreCase) >= 0;
            }

            //注：都不排序，DataSource 可以一直缓存 DataTable
            //      排序时缓存中的 DataTable 如果仍然有效，
            //      则 SetQueryParams 不会刷新 DataTable，然后排序。
            //注：先 SetQueryParams 以便客户端排序、过滤时能使用到正确的查询参数据
            bool isGetData = queryParams != null;
            if (isGetData)
            {
                // Query parameters go in before orders and filters, so sorting and filtering run
                // against the new query. Orders and filters are applied only when they are
                // supplied and the source implements the matching interface.
                this.InvokeSetQueryParams(queryParams);
            }
            //设置新的排序、设置
            if (orders != null && dataSource is IPagerDataSort)
            {
                ((IPagerDataSort)dataSource).SetOrders(orders);
            }
            if (filter != null && dataSource is IPagerDataFilter)
            {
                ((IPagerDataFilter)dataSource).SetFilter(filter);
            }

            //取数据
            bool needColumnExpand = isGetData && (dataSource is IPagerDataColumnExpand || dataSource is IPagerDataColumnExpands) || dataSource is IPagerDataColumnExpandOnEveryPage;
            // The && binds before the ||, so column expand data is sent on new queries from
            // single- or multiple-expand sources, and on every call for
            // IPagerDataColumnExpandOnEveryPage sources.
            object partData = GetPagerData(first, count, needColumnExpand, isGetData);

            if (dataSource.IsReporting && isGetData)
            {
                // After a reporting fetch of a new query, the cached table is dropped, unless the
                // source is a DbPagerDataSourceBase whose NeedRequeryWhenReporting is false.
                if (!(dataSource is DbPagerDataSourceBase) || (dataSource as DbPagerDataSourceBase).NeedRequeryWhenReporting)
                {
                    //需要清除缓存的DataTable，但不清除精简表格对象，
                    //因为只需要在查询参数发生变化阻止再取数据时可重用
                    dataSource.InvalidateCache();
                }
            }

            return partData;
        }

        #endregion

        #region SetQueryState

        internal object SetQueryState(object state, bool getData, int first, int count)
        {
            // A null state leaves the source's state unchanged; a non-null state requires
            // IPagerDataState and throws InvalidOperationException otherwise.
            if (state != null)
            {
                IPagerDataState ds = dataSource as IPagerDataState;
                if (ds == null)
                {
                    throw new InvalidOperationException(dataSource.GetType().FullName + " 没有实现接口 IPagerDataState");
                }

                ds.SetState(state);
            }
            
            // Without getData the call returns null; with it, the fetch leaves out column expand
            // and query state.
            return getData ? GetPagerData(first, count, false, false) : null;
        }

        #endregion

        #region Get Data

        private object GetPagerData(int first, int count, bool hasColumnExpand, bool needQuery)
        {
            object itemList;
            int itemCount;
            // A count of zero or more asks for that many items starting at first; a negative count
            // asks for all items and ignores first.
            if (count >= 0)
            {
                //请求指定 Bat 的数据
                itemList = dataSource.GetItemList(first, count);
                //总项数
                itemCount = dataSource.GetItemCount();
            }
            else
            {
                //IPagerDataSourceSupportsShowAll 时，请求所有数据
                if (dataSource is IPagerDataSourceSupportsShowAll)
                {
                    // Sources that support show-all receive -1 as the count meaning every item.
                    itemList = dataSource.GetItemList(0, -1);
                    itemCount = dataSource.GetItemCount();
                }
                else
                {
                    //IPagerDataSource 的实现类至少需要提供 DataTableProvider 或者 SetDataTable 的实现
                    itemCount = dataSource.GetItemCount();
                    // Other sources give their total first and are then asked for a range that
                    // large; for example, 250 items lead to GetItemList(0, 250).
                    itemList = dataSource.GetItemList(0, itemCount);
                }
            }

            // The hash always carries itemList and itemCount; the other keys are added only when
            // they apply, so the client must treat them as optional.
            HashObject ret = new HashObject();
            ret["itemList"] = itemList;   //要返回的数据项
            ret["itemCount"] = itemCount;   //分页器显示的数据项总数

            //1. 列展开信息
            //只在需要时添加 columnExpands 内容
            if (hasColumnExpand)
            {
                ret["columnExpands"] = GetDataSourceColumnExpands(dataSource);
            }
            
            //2. 列合并信息
            if (dataSource is IPagerDataCellMerge)
            {
                ret["cellMergeItems"] = GetDataSourceCellMergeItems(dataSource);
            }

            if (needQuery && dataSource is Galbenia.Web.Ajax.IPagerDataSourceGetQueryState)
            {
                // Query state is returned only on new queries, and only by sources that implement
                // IPagerDataSourceGetQueryState.
                ret["queryState"] = ((Galbenia.Web.Ajax.IPagerDataSourceGetQueryState)dataSource).GetQueryState();
            }

            return ret;
        }

        /// <summary>
        /// Returns null for sources without IPagerDataCellMerge; otherwise the source fills a new
        /// collection, and that collection's Data is returned.
        /// </summary>
        internal static object GetDataSourceCellMergeItems(object dataSource)
        {
            if (dataSource is IPagerDataCellMerge)
            {
                CellMergeItemCollection cellMergeItems = new CellMergeItemCollection();
                ((IPagerDataCellMerge)dataSource).AddCellMergeItems(cellMergeItems);

                return cellMergeItems.Data;
            }
            else
            {
                return null;
            }
        }

        internal static object GetDataSourceColumnExpands(object dataSource)
        {
            // The single-expand interface is checked first, so for a source implementing both
            // interfaces only ExpandColumn is called.
            if (dataSource is IPagerDataColumnExpand)
            {
                ColumnExpandInfo info = new ColumnExpandInfo();
                ((IPagerDataColumnExpand)dataSource).ExpandColumn(info);
                // An expand with an empty Name counts as no expand and yields null.
                if(!string.IsNullOrEmpty(info.Name))
                {
                    _ScriptColumnExpandInfo _info = new _ScriptColumnExpandInfo(info);
                    return new object[] { _info };
                }
            }
            else if (dataSource is IPagerDataColumnExpands)
            {
                ColumnExpandInfoList infos = new ColumnExpandInfoList();
                ((IPagerDataColumnExpands)dataSource).ExpandColumns(infos);
                // An empty list also yields null; otherwise each entry becomes one
                // _ScriptColumnExpandInfo, in list order.
                if (infos.Count > 0)
                {
                    object[] objs = new object[infos.Count];
                    for (int i = 0; i < infos.Count; i++)
                    {
                        objs[i] = new _ScriptColumnExpandInfo(infos[i]);
                    }

                    return objs;
                }
            }

            return null;
        }

        private void InvokeSetQueryParams(IHashObject queryParams)
        {
            JavaScriptSerializer serializer = JavaScriptSerializer.CreateInstance();

            //1. 如果是PagerDataSource类型，则会先转换为Json字符串，再反序列化为对应的强类型
            //    因此，这时候要求 queryParams 一定能成功转换为目标类型
            if (dataSource is PagerDataSource)
            {
                PagerDataSource pds = (PagerDataSource)dataSource;
                // For this path, validation errors report the parameter under the name
                // "queryParams".
                pds.SetObjectConverter(new ParamsConverter(serializer, "queryParams"));
                pds.SetQueryParams(queryParams);
            }
            //2. 如果是强类型的IPagerDataSource，则客户端必须直接提供分页器要求的类型，
            //    而不能借助void ScriptParam.ForceConvert方法和反序列化
            else
            {
                // The reflected method and its parameter are looked up only once per PagerInfo.
                if (setQueryParamsMethod == null)
                {
                    Type type = dataSource.GetType();
                    MethodInfo SetQueryParamsMethod = type.GetMethod(cMethodName);
                    // A source without a public method of this name throws through
                    // ThrowErrorFormat.
                    if (SetQueryParamsMethod == null)
                    {
                        ThrowErrorFormat("要求有public方法“{0}”", cMethodName);
                    }

                    ParameterInfo[] parameters = SetQueryParamsMethod.GetParameters();
                    // The method must take exactly one parameter, because the whole query hash is
                    // converted into that single argument.
                    if (parameters.Length != 1)
                    {
                        ThrowErrorFormat("的方法“{0}”参数个数要求是 1，现在是 {1}", cMethodName, parameters.Length);
                    }

                    this.setQueryParamsMethodParameter = parameters[0];
                    this.setQueryParamsMethod = SetQueryParamsMethod;
                }

                // The client hash is converted to the parameter's declared type and validated
                // under the parameter's name; invalid values throw before the method is called.
                ParamsConverter cvt = new ParamsConverter(serializer, setQueryParamsMethodParameter.Name);
                object temp = cvt.ConvertObjectToType(queryParams, setQueryParamsMethodParameter.ParameterType);
                object[] parameterValue = new object[] { temp };
                try
                {
                    setQueryParamsMethod.Invoke(dataSource, parameterValue);
                }
                catch (Exception ex)
                {
                    // Reflection wraps the method's exception, so the inner one is rethrown to
                    // give callers the data source's own error.
                    throw ex.InnerException != null ? ex.InnerException : ex;
                }
            }
        }

        #endregion

        #region Get Pager Summary Data

        internal object GetPagerSummary()
        {
            if (!(dataSource is IPagerDataSummary))
            {
                ThrowErrorFormat("没有实现 IPagerDataSummary 接口");
            }

            // All providers add to one collection in a fixed order: the public summary items
            // first, then the internal ones, and IPagerDataCalcSummary computes values last, once
            // every item is present.
            SummaryItemCollection items = new SummaryItemCollection();
            ((IPagerDataSummary)dataSource).AddSummaryItems(items);
            //实现 IPagerDataSummary 的同时，IPagerDataInternalSummary提供
            //一些内部的数据汇总项
            if (dataSource is IPagerDataInternalSummary)
            {
                ((IPagerDataInternalSummary)dataSource).AddSummaryItems(items);
            }
            if (dataSource is IPagerDataCalcSummary)
            {
                ((IPagerDataCalcSummary)dataSource).CalcSummaryItems(items);
            }

            return items.Data;
        }

        private void ThrowErrorFormat(string format, params object[] args)
        {
            ThrowError(string.Format(format, args));
        }

        private void ThrowError(string error)
        {
            // For example, a source of type "A.B" that lacks the summary interface gives
            // "分页数据源“A.B”没有实现 IPagerDataSummary 接口".
            throw new Exception("分页数据源“" + dataSource.GetType().FullName + "”" + error);
        }

        #endregion

        #region Load Page Data in Commom

        internal object GetPagerPreloadItems(string fields)
        {
            // Sources other than DbPagerDataSourceBase throw; the rest supply preload items for
            // the requested fields.
            if (!(dataSource is DbPagerDataSourceBase))
            {
                ThrowErrorFormat("必须是 DbPagerDataSource 类型");
            }

            return ((DbPagerDataSource)dataSource).GetPreloadItems(fields);
        }

        #endregion
    }
}
