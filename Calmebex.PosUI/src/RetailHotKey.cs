/*
 * Builds the table that maps each retail function name to its hot key and display text. A fixed
 * set of defaults is created in code, then entries saved in the keys file in the program directory
 * overwrite them by name. The table is built on the first read of ArryKey and kept in a static
 * field. Assigning null makes the next read rebuild it from the defaults and the file. A missing
 * file, or one that fails to load, leaves the defaults in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosModel;

namespace Calmebex.PosUI
{
    /// <summary>
    /// 零售界面的功能键：默认的键，加上功能键设置（HotKeySet）保存在程序目录 keys 文件里的键
    /// </summary>
    public static class RetailHotKey
    {
        /// <summary>
        /// 保存功能键设置的文件（程序目录下）
        /// </summary>
        public const string FileName = "keys";

        /// <summary>
        /// Cached table. It is null until the first read of ArryKey, and again after ArryKey is set
        /// to null, which is how a reload is requested.
        /// </summary>
        private static Dictionary<string, HotKeyModel> arryKey;

        /// <summary>
        /// 功能名 → 功能键；置为 null 后下次读取时重新读文件
        /// </summary>
        public static Dictionary<string, HotKeyModel> ArryKey
        {
            get
            {
                // The first read does the file access. Later reads return the same dictionary
                // instance, so any edit made through it is seen by every caller until the next
                // reload.
                if (arryKey == null)
                    arryKey = Load();
                return arryKey;
            }
            // A dictionary stored here is returned as it is, with no merge with the defaults.
            set { arryKey = value; }
        }

        private static Dictionary<string, HotKeyModel> Load()
        {
            // The defaults go in first, so every built-in function name has an entry even when the
            // file leaves it out.
            Dictionary<string, HotKeyModel> keys = DefaultKeys();
            // Without the file, the defaults alone are the result.
            if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, FileName)))
                return keys;
            // Assigning through the indexer replaces an existing name and also adds names the
            // defaults do not have. If reading throws, the error is logged and the dictionary is
            // returned with whatever entries were already applied, which is just the defaults when
            // the read itself fails.
            try
            {
                // 文件里的键覆盖默认的键，文件里没有的功能保留默认的键
                foreach (KeyValuePair<string, HotKeyModel> item in StringHelper.FromBinary<Dictionary<string, HotKeyModel>>(FileName))
                    keys[item.Key] = item.Value;
            }
            catch (Exception ex)
            {
                Log.Error("读取功能键设置失败，使用默认功能键", ex);
            }
            return keys;
        }

        /// <summary>
        /// 默认的功能键（Keys.None 为没有设置键）
        /// </summary>
        private static Dictionary<string, HotKeyModel> DefaultKeys()
        {
            // Each first argument is the function name used for lookups, and the second is the
            // text shown to the user. Names must be unique, because Dictionary.Add throws on a
            // duplicate key.
            Dictionary<string, HotKeyModel> keys = new Dictionary<string, HotKeyModel>();
            Add(keys, "LockForm", "锁屏", Keys.Pause);
            Add(keys, "ModifyPassWord", "修改密码", Keys.None);
            Add(keys, "miniWindow", "屏幕最小、最大化", Keys.None);
            Add(keys, "ShowHelp", "功能键帮助", Keys.F1);
            Add(keys, "StatusSwitch", "单机/联机", Keys.None);
            Add(keys, "btnModifySerial", "序列号删除", Keys.None);
            Add(keys, "btnDeliveryApplyQuery", "要货申请单", Keys.None);
            Add(keys, "btnPtypeDeliveryStat", "商品配送统计", Keys.None);
            Add(keys, "btnDeliveryCheckQuery", "门店配送验收", Keys.None);
            Add(keys, "btnCouponBackStock", "优惠券退库", Keys.None);
            Add(keys, "btnCouponOutStock", "优惠券出库", Keys.None);
            Add(keys, "btnCouponInput", "优惠券", Keys.None);
            Add(keys, "btnGg", "公告查看", Keys.None);
            Add(keys, "datadown", "数据下载", Keys.None);
            Add(keys, "btnDepositSearch", "寄存查询", Keys.None);
            Add(keys, "btnDepositGet", "寄存取货", Keys.None);
            Add(keys, "btnDeposit", "寄存", Keys.None);
            Add(keys, "btnBillDescription", "整单说明", Keys.None);
            Add(keys, "btnGift", "赠送商品", Keys.None);
            Add(keys, "SwitchStock", "切换仓库", Keys.None);
            Add(keys, "SwitchKh", "切换客户", Keys.None);
            Add(keys, "btnGetWeight", "商品取重", Keys.None);
            Add(keys, "TransferGoods", "调货申请", Keys.None);
            Add(keys, "btnmanagevip", "会员卡管理", Keys.None);
            Add(keys, "btnBillDiscount", "整单折扣", Keys.None);
            Add(keys, "btnserialinput", "序列号录入", Keys.None);
            Add(keys, "btnstockquery", "库存查询", Keys.None);
            Add(keys, "InputVipCard", "录会员卡", Keys.F7);
            Add(keys, "btnQty", "数量", Keys.F2);
            Add(keys, "btnQueryTransaction", "交易查询", Keys.F12);
            Add(keys, "buttonQueryPtype", "商品查询", Keys.F3);
            Add(keys, "btnHangBill", "挂单", Keys.F6);
            Add(keys, "btnChange", "删除", Keys.F4);
            Add(keys, "btnInOutMoneyQuery", "出入款查询", Keys.None);
            Add(keys, "btnDayEnd", "日结", Keys.None);
            Add(keys, "btnDayEndQuery", "日结明细", Keys.None);
            Add(keys, "btnDayEndDel", "日结删除", Keys.None);
            Add(keys, "DoClearPos", "交班", Keys.End);
            Add(keys, "DoClearPosQuery", "交班查询", Keys.None);
            Add(keys, "btnReturnGoods", "退货", Keys.F8);
            Add(keys, "btnBillTotal", "整单折让", Keys.Home);
            // Divide, Multiply and Add are the numeric keypad keys, so single discount, price
            // change and checkout sit on the keypad.
            Add(keys, "btnSingleDiscount", "单项折扣", Keys.Divide);
            Add(keys, "ManulDiscountCalac", "手工改价", Keys.Multiply);
            Add(keys, "Balance", "结算", Keys.Add);
            Add(keys, "btnInputCodeExchange", "商品条码/编码录入", Keys.Insert);
            Add(keys, "OpenCashBox", "开钱箱", Keys.F11);
            Add(keys, "IntoMoney", "入款", Keys.PageUp);
            Add(keys, "OutMoney", "出款", Keys.PageDown);
            Add(keys, "Sum", "合计", Keys.None);
            Add(keys, "btnPromotion", "促销", Keys.F9);
            Add(keys, "btnPrintLastBill", "打印上一单", Keys.None);
            Add(keys, "btnSaleManUpdate", "业务员录入", Keys.F10);
            Add(keys, "UpdateP", "更正", Keys.F5);
            Add(keys, "btnDetailComment", "明细备注", Keys.None);
            Add(keys, "btnCouponReportQuery", "优惠券查询", Keys.None);
            Add(keys, "btnVipCentToMoney", "积分转储值", Keys.None);
            Add(keys, "btnVipCentToMoneyQuery", "积分转储值查询", Keys.None);
            Add(keys, "btnPosPeripheral", "POS外设配置", Keys.None);
            Add(keys, "btnVipCardSet", "读卡器设置", Keys.None);
            Add(keys, "btnElecScaleConfig", "通讯称配置", Keys.None);
            Add(keys, "btnElectronicScale", "电子秤传输", Keys.None);
            return keys;
        }

        private static void Add(Dictionary<string, HotKeyModel> keys, string name, string fullName, Keys key)
        {
            // Every default has Modifier 0. DisplayKey is empty for an unassigned function and
            // otherwise holds the KeysConverter text; for example, Keys.F1 gives "F1".
            keys.Add(name, new HotKeyModel
            {
                FullName = fullName,
                KeysDown = new KeyDownField
                {
                    KeyCode = key,
                    Modifier = 0,
                    DisplayKey = key == Keys.None ? string.Empty : new KeysConverter().ConvertToString(key)
                }
            });
        }
    }
}
