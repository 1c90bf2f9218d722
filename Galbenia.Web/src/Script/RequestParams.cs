/*
 * Looks up a page query parameter by name, preferring the supplied dictionary and falling back to
 * the request's query string.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Galbenia.Web.Script
{
    /// <summary>
    /// 用来代表页面查询参数。在PageParams传入的字典中没有对应参数时，该类视图从QueryString中去找对饮参数
    /// </summary>
    public class RequestParams
    {
        private NameValueCollection queryString;
        private IDictionary<string, object> requestParams;

        internal RequestParams(NameValueCollection queryString, IDictionary<string, object> requestParams)
        {
            this.queryString = queryString;
            this.requestParams = requestParams;
        }
        
        /// <summary>
        /// 用于查询数据的参数
        /// </summary>
        public string this[string name]
        {
            get
            {
                // A key present in the dictionary wins even when its value is null; the value is
                // cast to string, so a non-string value throws InvalidCastException.
                if (requestParams != null && requestParams.ContainsKey(name))
                {
                    return (string)requestParams[name];
                }
                else
                {
                    // A name found in neither source gives null from the query string.
                    return queryString[name];
                }
            }
        }
    }
}
