/*
 * Groups unrelated data operations for the till behind one contract. These cover password change,
 * base currency and item lookups, bill-number seeds, cash carry-over, database backup and restore,
 * and stored settings for VIP cards, the electronic scale and barcode input. Reading a bill-number
 * seed and updating it are separate calls.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    public interface ICommonUtilsService
    {
        /// <summary>
        /// Returns a string rather than a bool, so callers read the outcome from text.
        /// </summary>
        string ModifyPassWord(string UserCode, string NewPWord);
        /// <summary>
        /// Returns a single row, so one base currency record is expected.
        /// </summary>
        DataRow GetBaseCurrencyInfo();
        /// <summary>
        /// Type selects which kind of items come back in the table.
        /// </summary>
        DataTable GetItemsInfo(string Type);
        /// <summary>
        /// Works out a bill-number seed from the flow-number configuration, with isDiy passed as an
        /// int flag rather than a bool.
        /// </summary>
        int GetBillCodeSeed(int isDiy, PosFlowNoConfigModel flowNoModel);

        /// <summary>
        /// 获取posflowno中包含的billtype的单据号种子
        /// </summary>
        /// <param name="BillType">在posflowno中的字段值</param>
        /// <returns></returns>
        int GetOtherBillCodeSeed(string BillType);
        /// <summary>
        /// 更新posflowno中包含的billtype的单据号种子
        /// </summary>
        /// <param name="BillType"></param>
        /// <returns></returns>
        int UpdateOtherBillCodeSeed(string BillType, int Increment = 1);


        /// <summary>
        /// Takes no arguments and returns nothing, so it acts on the stored cash totals as they
        /// stand.
        /// </summary>
        void CarryOverCashTotal();
        /// <summary>
        /// Reports whether any cash-flow data exists, with no employee or time filter.
        /// </summary>
        bool IsHasCashFlow();
        /// <summary>
        /// 弹出投币框
        /// </summary>
        /// <param name="EID"></param>
        /// <returns></returns>
        bool IsNeedInMoney(int EID);
        //获取SQLServer2005所有数据库名称
        DataTable GetAllDataBase();
        //检查是否为Web独立部署
        bool IsWebHostSep();
        //备份指定数据库数据
        bool SaveBackUpFile(Dictionary<string, string> data);
        //还原指定数据库数据
        bool RestoreDataBase(Dictionary<string, string> data);
        //删除指定数据库的sql过程
        void DelSqlProcess(string databaseName);

        /// <summary>
        /// Saves the given PosZTInfoModel and reports whether the write succeeded.
        /// </summary>
        bool SavePosZTInfo(PosZTInfoModel info);

        /// <summary>
        /// 检查是不是第一次运行收银机
        /// </summary>
        /// <returns></returns>
        bool CheckFisrtTime();

        // 保存vipcard配置
        bool SaveVipCardConfigInfo(VipCardConfigModel model);

        // 获取vipcard配置
        VipCardConfigModel GetVipCardConfigInfo();

        // 保存电子秤参数配置
        bool SaveElecScaleConfigInfo(ElecScaleConfigModel model);

        // 获取电子秤参数配置
        ElecScaleConfigModel GetElecScaleConfigInfo();

        // 获取条形码输入方式
        int GetBarcodeInputType();
        // 保存条形码输入方式
        bool SaveBarcodeInputType(int value);
    }
}
