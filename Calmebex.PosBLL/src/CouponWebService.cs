/*
 * Looks up coupon data through a remote POS coupon service. Each method builds JSON parameters
 * from MasterFormManager's database and POS settings and posts them to an address under
 * ServiceUrl. Every method sets InvokeService.IsNetConnect to true after the request, whatever the
 * outcome. A failed status, an empty body or the literal text "null" in any letter case gives
 * null, or 0 for the type id. Any other body is deserialized into the return type. The two
 * coupon-generation methods make no request.
 */
using System;
using System.Collections.Generic;
using Calmebex.PosModel;
using Calmebex.PosModel.Coupon;
using LitJson;
using Calmebex.AppUtils;


namespace Calmebex.PosBLL
{
    public static class CouponWebService
    {
        /// <summary>
        ///3.根据优惠券编号查询详细信息？
        /// </summary>
        /// <param name="code"></param>
        /// <param name="isOutBackBill"></param>
        /// <returns></returns>
        public static CouponCodeInfo GetCodeInfo(string code, int isOutBackBill = 0)
        {
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            param["posid"] = MasterFormManager.PosId;
            param["code"] = code;
            // isOutBackBill is sent as given and defaults to 0. Only this lookup also sends the
            // POS id.
            param["isOutBackBill"] = isOutBackBill;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(
                new ServiceRequestParams()
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosCouponCodeService.ajax/GetCodeInfo", MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30000
                });
            //返回json数据
            InvokeService.IsNetConnect = true;
            // Callers get the same null for a failed request as for an unknown code, so the two
            // cases cannot be told apart.
            if (!result.Status)
            {
                return null;
            }

            // ToLower makes "NULL" or "Null" from the server count as no result, just like an
            // empty body.
            if (!string.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
            {
                return JsonUtils<CouponCodeInfo>.FromJson(result.Value);
            }

            return null;
        }

        /// <summary>
        /// 查询优惠码集合
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static List<CouponCodeInfo> GetCodeInfoes(string code)
        {
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            // Unlike GetCodeInfo, this request sends only the database and the code.
            param["code"] = code;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(
                new ServiceRequestParams()
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosCouponCodeService.ajax/GetCodeInfoes", MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30000
                });
            InvokeService.IsNetConnect = true;
            //返回json数据
            if (!result.Status)
            {
                return null;
            }

            // A missing result is returned as null rather than as an empty list, so callers must
            // check for null before iterating.
            if (!string.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
            {
                return JsonUtils<List<CouponCodeInfo>>.FromJson(result.Value);
            }

            return null;
        }

        /// <summary>
        /// 获取商品互送
        /// </summary>
        /// <param name="couponid"></param>
        /// <returns></returns>
        public static List<Dictionary<string, object>> GetExchangePTypeData(int couponid)
        {
            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            // The couponid argument is sent under the key "ctypeid".
            param["ctypeid"] = couponid;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(
                new ServiceRequestParams()
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosCouponCodeService.ajax/GetExchangePTypeData", MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30000
                });
            InvokeService.IsNetConnect = true;
            //返回json数据
            if (!result.Status)
            {
                return null;
            }

            if (!string.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
            {
                // Each dictionary holds one record, keyed by whatever field names the service
                // returns.
                return JsonUtils<List<Dictionary<string, object>>>.FromJson(result.Value);
            }

            return null;
        }

        /// <summary>
        /// 返回优惠收取为优惠券的CtypeID
        /// </summary>
        /// <returns></returns>
        public static int GetCouponATypeID()
        {

            JsonData param = new JsonData();
            param["database"] = MasterFormManager.DataBase;
            HttpRequestResult<string, string> result = InvokeService.ServiceRequest<string>(
                new ServiceRequestParams()
                {
                    Address = string.Format("{0}GalbeniaServer/GalbeniaServer.Pos.PosCouponCodeService.ajax/GetCouponAtypeID", MasterFormManager.ServiceUrl),
                    MethodParams = param,
                    Timeout = 30000
                });
            InvokeService.IsNetConnect = true;
            //返回json数据
            if (!result.Status)
            {
                // A zero result means both a failed request and no type found, so 0 cannot serve
                // as a real type id.
                return 0;
            }

            if (!string.IsNullOrEmpty(result.Value) && result.Value.ToLower() != "null")
            {
                // Convert.ToInt32 throws a FormatException if the body is not a plain integer
                // string.
                return Convert.ToInt32(result.Value);
            }

            return 0;
        }

        /// <summary>
        ///生成优惠码
        /// </summary>
        /// <returns></returns>
        public static bool GenarateCouponOutBill()
        {
            // Always returns true without contacting the service.
            return true;
        }

        /// <summary>
        ///生成优惠码
        /// </summary>
        /// <returns></returns>
        public static bool GenarateCouponBackBill()
        {
            // Always returns true without contacting the service.
            return true;
        }
    }
}
