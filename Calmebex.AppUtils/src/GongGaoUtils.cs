/*
 * Fetches text from a remote service endpoint for a given posid and database. Both values are sent
 * as JSON method parameters through InvokeService.ServiceRequest with a 10-second timeout, and any
 * failed request yields an empty string instead of an error.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using LitJson;
using Calmebex.AppUtils.Logging;

namespace Calmebex.AppUtils
{
    public class GongGaoUtils
    {
        public static string GetGongGao(int posid,string database,string url)
        {
            JsonData callerParams = new JsonData();
            callerParams["posid"] = posid;
            callerParams["database"] = database;

            HttpRequestResult<String, String> hr = InvokeService.ServiceRequest<String>(new ServiceRequestParams
             {
                 Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.GongGaoService.ajax/GetGongGao", url),
                 MethodParams = callerParams,
                 Timeout=10000
             });

            if (!hr.Status)
            {
                return "";
            }
            else 
            {
                return hr.Value;
            }
        }
    }
}
