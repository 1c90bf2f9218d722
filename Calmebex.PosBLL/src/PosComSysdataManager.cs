/*
 * Business layer over the POS settings service. It reads the raw settings table with promptmoney
 * normalized, which PosComSysdataCache loads from. It also saves and loads the settings model
 * field by field and returns the POS id.
 */
using System;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;

namespace Calmebex.PosBLL
{
    public class PosComSysdataManager
    {
        /// <summary>
        /// Internal, so other classes in this assembly can use the same service instance directly.
        /// </summary>
        internal static IPosComSysdataService posComSysdataService = AbstractDALFactory<IPosComSysdataService>.ChooseFactory();


        public static DataTable GetPosComSysdata()
        {
            DataTable dt = posComSysdataService.GetPosComSysdata();
            // A null from the service stays null, and PosComSysdataCache then keeps its default
            // settings.
            if (dt == null)
                return null;
            foreach (DataRow dr in dt.Rows)
            {
                // The normalized amount overwrites the raw column value in every row before the
                // table is returned.
                dr["promptmoney"] = DigitUtils.ToTotal(dr["promptmoney"]);
            }
            return dt;
        }
        public static bool SaveNormalConfigInfo(PosComSysSataMD config)
        {
            return posComSysdataService.SaveNormalConfigInfo(config);
        }
        /// <summary>
        /// When the query returns null or an empty table, all fields keep their defaults.
        /// </summary>
        public static PosComSysSataMD GetNormalConfigInfo()
        {
            PosComSysSataMD posComSysSata = new PosComSysSataMD();
            DataTable dt = posComSysdataService.GetNormalConfigInfo();

            if (dt != null && dt.Rows.Count > 0)
            {
                // Only the first row is read, and any further rows are ignored.
                DataRow dr = dt.Rows[0];
                posComSysSata.PromptMoney = DigitUtils.ToTotal(dr["PromptMoney"]);
                // Convert.ToInt32 throws on DBNull, so a null in any of these columns fails the
                // whole call. Only the two boolean columns below are guarded.
                posComSysSata.MAXHangBillCount = Convert.ToInt32(dr["MAXHangBillCount"]);
                posComSysSata.ForceInOutMoney = Convert.ToInt32(dr["ForceInOutMoney"]);
                posComSysSata.AllowModifyQty = Convert.ToInt32(dr["AllowModifyQty"]);
                posComSysSata.IfLogBill = Convert.ToInt32(dr["IfLogBill"]);
                posComSysSata.IfLogCash = Convert.ToInt32(dr["IfLogCash"]);
                posComSysSata.PromptDelayDays = Convert.ToInt32(dr["PromptDelayDays"]);
                posComSysSata.AllowTransferGoods = Convert.ToInt32(dr["AllowTransferGoods"]);
                posComSysSata.PtypeCount = Convert.ToInt32(dr["PtypeCount"]);
                posComSysSata.IfAutoClear = Convert.ToInt32(dr["IfAutoClear"]);
                posComSysSata.ForceScanCode = Convert.ToInt32(dr["ForceScanCode"]);
                posComSysSata.UseScoreNotScore = Convert.ToInt32(dr["UseScoreNotScore"]);
                posComSysSata.InputCardPassword = Convert.ToInt32(dr["InputCardPassword"]);
                posComSysSata.HideDayBalanceTotal = Convert.ToInt32(dr["HideDayBalanceTotal"]);
                posComSysSata.NotShowClearposMoney = Convert.ToInt32(dr["NotShowClearposMoney"]);
                posComSysSata.DefaultPrint = Convert.ToInt32(dr["DefaultPrint"]);
                // A missing or unconvertible column here is silently ignored and the field keeps
                // its default. If IsOpenBox fails, showyuandan is never read.
                try
                {
                    posComSysSata.IsOpenBox = Convert.ToBoolean(dr["IsOpenBox"]);
                    posComSysSata.showyuandan = Convert.ToBoolean(dr["showyuandan"]);
                }
                catch (Exception)
                {
                }
            }
            return posComSysSata;
        }

        public static string GetPosID()
        {
            return posComSysdataService.GetPosID();
        }
    }
}
