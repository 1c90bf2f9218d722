/*
 * Looks up products for the POS by category, id, barcode, shortcut or filter, passing the
 * configured price-type string from PosConfigInfo to each priced query. When the system option
 * CalcMunitPrePriceByBaseWhenNone is on, rows whose retailprice reads "0" get a price computed as
 * the service's row price times the row's Rate. The remaining methods hand picture, advertisement,
 * weighing-scale, price-rule and product-flag requests straight to the service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosDAL;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosModel;

namespace Calmebex.PosBLL
{
    public class PtypeManager
    {
        private static IPtypeService ptypeService = AbstractDALFactory<IPtypeService>.ChooseFactory();

        public static DataTable QueryCategory()
        {

            // The extra "其他" row has only fullname set, and its other columns keep their defaults.
            DataTable dt = ptypeService.QueryCategory();

            DataRow dataRow = dt.NewRow();
            dataRow["fullname"] = "其他";
            dt.Rows.Add(dataRow);

            return dt;
        }

        public static bool IsCombination(string pid)
        {
            return ptypeService.IsCombination(pid);
        }

        public static bool IsService(string pid)
        {
            return ptypeService.IsService(pid);
        }

        public static DataSet GetPtypeDataSet()
        {

            string strPrePrice = PosConfigInfo.PrePriceTypeString();
            DataSet ptypeDS = ptypeService.GetPtypeDataSet(strPrePrice);
            // Adds a text column holding the formatted retail price, next to the original
            // retailprice column.
            DataColumn dc = new DataColumn();
            dc.ColumnName = "Price";
            dc.DataType = typeof(string);
            ptypeDS.Tables[0].Columns.Add(dc);
            foreach (DataRow dr in ptypeDS.Tables[0].Rows)
            {
                dr["Price"] = DigitUtils.ToPrice(dr["retailprice"]).ToString();
            }
            return ptypeDS;
        }
        

        public static DataSet GetPtypeWithCondition(string strFilter, int isTransher)
        {
            string strPrePrice = PosConfigInfo.PrePriceTypeString();
            DataSet ptypeds = ptypeService.GetPtypeWithCondition(strFilter, strPrePrice, isTransher);
            // A null DataSet or one with no tables gives the caller null rather than an empty set.
            if (ptypeds == null || ptypeds.Tables.Count < 1)
                return null;
            if (SysDataCache.CalcMunitPrePriceByBaseWhenNone)
            {
                foreach (DataRow row in ptypeds.Tables[0].Rows)
                {
                    // Only a retailprice whose text is exactly "0" triggers the fill, and the
                    // result is written back into the same row.
                    if (row["retailprice"].ToString() == "0")
                    {
                        string pid = row["pid"].ToString();
                        // Worked example: a returned price of 2.5 and a Rate of 12 store 30 in
                        // retailprice. Rate must parse as a decimal, or decimal.Parse throws.
                        decimal Rate = decimal.Parse(row["Rate"].ToString());
                        // This makes one extra service call per zero-price row, and the boolean
                        // argument is true only when StypePriceType equals 1.
                        decimal price = ptypeService.GetPtypeRowPrice(pid, PosConfigInfo.StypePriceType == 1, strPrePrice);
                        row["retailprice"] = price * Rate;
                    }
                }
            }
            return ptypeds;
        }

        public static DataSet GetTransferPtypeWithFilter(string Filter)
        {
            return ptypeService.GetTransferPtypeWithFilter(Filter);
        }

        public static DataSet GetPtypeWithFilter(string Filter, bool isElecCodeQuery, int inputCodeType)
        {
            int barcodetype = PosConfigInfo.barcodetype;
            string strPrePrice = PosConfigInfo.PrePriceTypeString();
            // The barcode-set query runs only when the input is recognised as a goods code and
            // inputCodeType is 1. It then uses the configured barcodetype.
            bool isGoodsCode = ptypeService.IsGoodsCode(Filter);
            DataSet posbarcodeds = null;
            if (isGoodsCode && inputCodeType == 1)
            {
                //需要转换成商品编码条码
                posbarcodeds = ptypeService.GetPtypeWithBarcodeSet(Filter, barcodetype, strPrePrice);
            }
            else
                posbarcodeds = ptypeService.GetPtypeWithFilter(Filter, isElecCodeQuery,
                    inputCodeType, PosConfigInfo.codesearchway != 0, strPrePrice);
            if (posbarcodeds == null || posbarcodeds.Tables.Count < 1)
                return null;
            if (SysDataCache.CalcMunitPrePriceByBaseWhenNone)
            {
                foreach (DataRow row in posbarcodeds.Tables[0].Rows)
                {
                    if (row["retailprice"].ToString() == "0")
                    {
                        string pid = row["pid"].ToString();
                        decimal Rate = decimal.Parse(row["Rate"].ToString());
                        decimal price = ptypeService.GetPtypeRowPrice(pid, PosConfigInfo.StypePriceType == 1, strPrePrice);
                        row["retailprice"] = price * Rate;
                    }
                }
            }
            return posbarcodeds;
        }

        public static DataSet GetPtypeWithPid(int pid)
        {
            string strPrePrice = PosConfigInfo.PrePriceTypeString();
            DataSet ptypeds = ptypeService.GetPtypeWithPid(pid, strPrePrice);
            if (ptypeds == null || ptypeds.Tables.Count < 1)
                return null;
            if (SysDataCache.CalcMunitPrePriceByBaseWhenNone)
            {
                foreach (DataRow row in ptypeds.Tables[0].Rows)
                {
                    if (row["retailprice"].ToString() == "0")
                    {
                        string _pid = row["pid"].ToString();
                        decimal Rate = decimal.Parse(row["Rate"].ToString());
                        decimal price = ptypeService.GetPtypeRowPrice(_pid, PosConfigInfo.StypePriceType == 1, strPrePrice);
                        row["retailprice"] = price * Rate;
                    }
                }
            }
            return ptypeds;
        }

        public static DataTable SearchScalePtypeInfo(string filterStr)
        {
            // With the DoubleUnit option on, the unit-aware variant of the scale search is used
            // instead.
            if (SysDataCache.DoubleUnit)
            {
                return ptypeService.SearchScalePtypeInfoUnit(filterStr);
            }
            return ptypeService.SearchScalePtypeInfo(filterStr);
        }

        public static DataTable SearchScalePtypeInfo1(string filterStr)
        {
            if (SysDataCache.DoubleUnit)
            {
                return ptypeService.SearchScalePtypeInfoUnit1(filterStr);
            }
            return ptypeService.SearchScalePtypeInfo1(filterStr);
        }

        public static DataTable GetPtypeWithShortCut(string ShortCut)
        {
            string strPrePrice = PosConfigInfo.PrePriceTypeString();
            DataTable posbarcode = ptypeService.GetPtypeWithShortCut(ShortCut, strPrePrice);
            // Unlike the DataSet lookups, an empty table also yields null here.
            if (posbarcode == null || posbarcode.Rows.Count < 1)
                return null;
            if (SysDataCache.CalcMunitPrePriceByBaseWhenNone)
            {
                foreach (DataRow row in posbarcode.Rows)
                {
                    if (row["retailprice"].ToString() == "0")
                    {
                        string pid = row["pid"].ToString();
                        decimal Rate = decimal.Parse(row["Rate"].ToString());
                        decimal price = ptypeService.GetPtypeRowPrice(pid, PosConfigInfo.StypePriceType == 1, strPrePrice);
                        row["retailprice"] = price * Rate;
                    }
                }
            }
            return posbarcode;
        }

        public static DataRow JudgePricePermit(string pid, string kid, string unitid, decimal saleprice)
        {
            return ptypeService.JudgePricePermit(pid, kid, unitid, saleprice);
        }


        /// <summary>
        /// 获取赠品数据
        /// custom 顾客标识 custom --门店 shiptoid --角色
        /// customfrom 连锁总部 省公司 地市公司 门店
        /// </summary>
        public static DataTable GetFreeItems(int customitemid, int customitemfrom)
        {
            return ptypeService.GetFreeItems(customitemid, customitemfrom);
        }

        public static WeighBeanConfig GetWeighBeamSource()
        {
            WeighBeanConfig wbf = new WeighBeanConfig();
            DataTable source = ptypeService.GetWeighBeamSource();
            // No rows gives null, not an empty config. Only the first row is read, and every field
            // is taken as text.
            if (source == null || source.Rows.Count < 1)
                return null;
            else
            {
                wbf.RecogniseAmount = source.Rows[0]["recogniseamount"].ToString(); ;
                wbf.RecogniseCode = source.Rows[0]["recognisecode"].ToString();
                wbf.CodingAmount = source.Rows[0]["codingamount"].ToString();
                wbf.PriceAmount = source.Rows[0]["priceamount"].ToString();
                wbf.WeightAmount = source.Rows[0]["weightamount"].ToString();
                wbf.XiaoYanAmount = source.Rows[0]["xiaoyanamount"].ToString();
                return wbf;
            }
        }

        public static bool IfPtypeSerial(string pid)
        {
            return ptypeService.IfPtypeSerial(pid);
        }

        public static bool IsGoodNumberPtype(string pid)
        {
            return ptypeService.IsGoodNumberPtype(pid);
        }

        public static string GetPtypePicFilename(string pid)
        {
            DataRow dr = ptypeService.GetPtypePicFilename(pid);
            // A missing picture row yields an empty string.
            if (dr == null)
                return "";
            else
                return dr["imgfilename"].ToString();
        }

        public static void UpdatePicFilename(long pid, string filename)
        {
            ptypeService.UpdatePicFilename(pid, filename);
        }

        public static List<string> GetPosAdvertismentFilename()
        {
            return ptypeService.GetPosAdvertismentFilename();
        }

        public static void DeleteAdvPic()
        {
            ptypeService.DeleteAdvPic();
        }

        public static void UpdateAdvPicFilename(string filename)
        {
            ptypeService.UpdateAdvPicFilename(filename);
        }

        public static bool ExistsPtypePic()
        {
            return ptypeService.ExistsPtypePic();
        }

        public static void DeletedPicFilename(int pid, string filename)
        {
            ptypeService.DeletedPicFilename(pid, filename);
        }

        public static decimal GetPriceRuleInfo(string pid, int pricebillindexid, int freeid, int unitid)
        {
            return ptypeService.GetPriceRuleInfo(pid, pricebillindexid, freeid, unitid);
        }

        public static bool IsPtypeExist(string pid)
        {
            return ptypeService.IsPtypeExist(pid);
        }
        
        public static bool IsApplyPtype(string pid,string typeid)
        {
            return ptypeService.IsApplyPtype(pid, typeid);
        }
    }
}
