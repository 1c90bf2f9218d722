/*
 * Gives a page strongly typed parameters. The constructor fills pageParams with a new T, and
 * SetPageParams replaces it with the incoming dictionary converted to T.
 */
using System.Collections.Generic;
using System.Web;
using Galbenia.Web.Script.Internal;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 参数强类型页面类
    /// </summary>
    /// <typeparam name="T">页面参数类型</typeparam>
    public class Page<T> : Page where T : new()
    {
        /// <summary>
        /// 页面参数
        /// </summary>
        protected T pageParams;

        public Page() 
        {
            pageParams = new T();
        }

        public override void SetPageParams(IDictionary<string, object> pageParams)
        {
            this.pageParams = ConvertToType<T>(pageParams);
        }
    }
}
