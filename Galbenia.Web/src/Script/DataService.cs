/*
 * Exposes web methods that client-side grids and forms call. Most of them look up the pager's
 * PagerInfo in the session by pager id and hand the request to it, converting script-side sort and
 * filter objects into DataOrder and DataFilter first. RemoveSessionData clears a control's session
 * entries and table info. The Save*Config methods pass client data to the matching configuration
 * classes.
 */
using System.Collections.Generic;
using System.Web.SessionState;
using Galbenia.Web.Ajax;
using Galbenia.Logging;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 返回给客户端的一些数据
    /// 特别注意：
    /// 1. 本类中提供的方法的每一个参数都要求加上[ScriptDataParameter]属性，以及对参数值进行验证
    /// 2. Web方法的返回类型尽量是标量值或引用类型，不要用结构体，在Js端反序列化后可能会有问题
    /// </summary>
    public class DataService : WebService
    {
        /// <summary>
        /// All pager web methods obtain their PagerInfo through this lookup, using the current
        /// Session and the pager id sent by the client.
        /// </summary>
        private PagerInfo GetPagerInfo(string pagerId)
        {
            return Controller.GetPagerInfo(Session, pagerId);
        }

        /// <summary>
        /// 通知服务器端，表格要删除Session数据
        /// 注：服务器在处理 GetPagerData 方法时，如果发现 Session 中已经有同 PagerId 键的 Session 数据，
        ///   则会变成从数据库取，而不再使用 Session 数据
        /// </summary>
        [WebMethod]
        public void RemoveSessionData(string[] controlIds)
        {
            HttpSessionState session = Session;
            // Without a session or an id list there is nothing to remove, so the call returns
            // quietly.
            if (session == null || controlIds == null)
                return;
            
            foreach (string controlId in controlIds)
            {
                //去掉相关分页信息
                object o = session[controlId];
                // A value stored directly under the control id is removed on its own and the pager
                // entries are left alone; otherwise the pager keys are cleared.
                if (o != null)
                {
                    session.Remove(controlId);
                }
                else
                {
                    // For a control "grid1", the keys removed are "pi_grid1" for the PagerInfo
                    // and, through DataTableCache.RemoveTableInfo, "ti_grid1" for the table info.
                    string pagerId = "pi_" + controlId;
                    PagerInfo pagerInfo = (PagerInfo)session[pagerId];
                    //额外让数据源清除一些缓存，不过这里通常只是针对TableDataCache的情况
                    //对于MemCached或FileCache等，他们直接通过RemoveSessionInfo来操作，
                    //而不通过PagerInfo来操作
                    if (pagerInfo != null)
                    {
                        // The cache is invalidated before the PagerInfo is dropped, while its data
                        // source is still reachable.
                        pagerInfo.DataSource.InvalidateCache();
                    }
                    else
                    {
                        // A missing PagerInfo is only logged; the keys are still removed below.
                        Log.WarnFormat("PagerInfo已丢失：{0}", pagerId);
                    }
                    session.Remove(pagerId);
                    //去掉Session的表格缓存
                    Script.Internal.DataTableCache.RemoveTableInfo(session, controlId);
                }
            }
        }

        [WebMethod]
        public object GetPagerData(string pagerId, HashObject queryParams,
            _ScriptDataOrder[] orders, _ScriptDataFilter filter, int first, int count)
        {
            // A null queryParams tells PagerInfo to page, sort or filter the current query without
            // setting new query parameters.
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            return pagerInfo.GetPagerData(queryParams,
                _ScriptDataOrder.ToDataOrders(orders), _ScriptDataFilter.ToDataFilter(filter), first, count);
        }

        /// <summary>
        /// _ScriptDataOrder
        /// 从Js端取出来存放，以便执行Order时使用
        /// 注：
        /// 1. 类名本身存放的是脚本中的类名
        /// 2. 类中存放的字段由脚本直接指定，所以成员名称只要与脚本中的字段名称一致即可
        /// 3. 类对应脚本端的实例反序列化后的类型，因此要求是可创建实例的类
        /// </summary>
        public sealed class _ScriptDataOrder
        {
            public string dataField;
            public bool ascending;

            /// <summary>
            /// A null array stays null, which leaves ordering unset in PagerInfo; otherwise each
            /// entry maps one to one to a DataOrder with the same field and direction.
            /// </summary>
            internal static DataOrder[] ToDataOrders(_ScriptDataOrder[] orders)
            {
                if (orders == null)
                {
                    return null;
                }

                DataOrder[] destOrders = new DataOrder[orders.Length];
                for (int i = 0; i < orders.Length; i++)
                {
                    _ScriptDataOrder order = orders[i];
                    destOrders[i] = new DataOrder(order.dataField, order.ascending);
                }

                return destOrders;
            }
        }

        /// <summary>
        /// _ScriptDataFilter
        /// 从Js端取出来存放，以便执行Filter时使用
        /// 注：
        /// 1. 类名本身存放的是脚本中的类名
        /// 2. 类中存放的字段由脚本直接指定，所以成员名称只要与脚本中的字段名称一致即可
        /// 3. 类对应脚本端的实例反序列化后的类型，因此要求是可创建实例的类
        /// </summary>
        public sealed class _ScriptDataFilter
        {
            /// <summary>
            /// Null when the client sends no filter items; ToDataFilter then builds a DataFilter
            /// with null items.
            /// </summary>
            public _ScriptDataFilterItem[] items = null;

            public sealed class _ScriptDataFilterItem
            {
                public string dataField;

                //下面的字段都是针对实际意义的过滤值而言。
                public string value;
                public DataFilterType type;
                public string value1 = null;
                public string value2 = null;
            }

            /// <summary>
            /// Passed through to the DataFilter unchanged.
            /// </summary>
            public bool append;

            /// <summary>
            /// A null filter yields null, so PagerInfo skips SetFilter. Otherwise, for example, two
            /// items become two DataFilterItem objects in the same order, each carrying field,
            /// value, type and the two extra values.
            /// </summary>
            internal static DataFilter ToDataFilter(_ScriptDataFilter filter)
            {
                if (filter == null)
                {
                    return null;
                }

                DataFilterItem[] destItems = null;
                if (filter.items != null)
                {
                    destItems = new DataFilterItem[filter.items.Length];
                    for (int i = 0; i < destItems.Length; i++)
                    {
                        _ScriptDataFilter._ScriptDataFilterItem filterItem = filter.items[i];
                        destItems[i] = new DataFilterItem(
                            filterItem.dataField, filterItem.value, filterItem.type, filterItem.value1, filterItem.value2);
                    }
                }

                return new DataFilter(destItems, filter.append);
            }
        }

        [WebMethod]
        public object SetQueryState(string pagerId, object state, bool getData, int first, int count)
        {
            // State is applied through PagerInfo, which fetches data only when getData is true.
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            return pagerInfo.SetQueryState(state, getData, first, count);
        }

        [WebMethod]
        public object GetPagerSummary(string pagerId)
        {
            // PagerInfo throws here when the data source does not implement IPagerDataSummary.
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            return pagerInfo.GetPagerSummary();
        }

        [WebMethod]
        public object GetPagerPreloadItems(string pagerId, string fields)
        {
            // PagerInfo throws unless the data source is a DbPagerDataSourceBase.
            PagerInfo pagerInfo = GetPagerInfo(pagerId);
            return pagerInfo.GetPagerPreloadItems(fields);
        }
        
        #region SaveConfig

        /// <summary>
        /// The form id and data go straight to FormConfig.SaveData; nothing is checked in this
        /// method.
        /// </summary>
        [WebMethod]
        public void SaveFormConfig(string formId, HashObject data)
        {
            //注：子类要求自行保证属性值有效与安全
            Script.UI.FormConfig.SaveData(formId, data);
        }
        
        [WebMethod]
        public void SaveGridConfig(string gridId, Script.UI.GridConfigData data)
        {
            //注：子类通过 ValidationAttribute 要求自行保证属性值有效与安全
            Script.UI.GridConfig.SaveData(gridId, data);
        }

        
        [WebMethod]
        public void SaveMenuConfig(string menuId, HashObject data)
        {
            //注：子类要求自行保证属性值有效与安全
            Script.UI.MenuConfig.SaveData(menuId, data);
        }

        
        [WebMethod]
        public void SaveCorrelativeActionConfig(HashObject data)
        {
            //注：子类要求自行保证属性值有效与安全
            Script.UI.CorrelativeActionConfig.SaveData(data);
        }

        #endregion

        [WebMethod]
        public object GetReportInitData()
        {
            // The report's initial data is built from the current session.
            return Script.Actions.Report.GetInitData(Session);
        }

    }
}
