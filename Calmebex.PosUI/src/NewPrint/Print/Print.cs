/*
 * Builds and sends bill print jobs: a subclass turns its input into a BillData, serializes it to
 * JSON, and the base class feeds that JSON to a BillPrint under the report name. GetData must run
 * before PosPrint, because until then json stays empty and nothing prints. Printing and the cash
 * drawer are each skipped when their setting in posini.ini reads "0".
 */
using System;
using Calmebex.PosUI.NewPrint.Print.entity;
using Galbenia.Web.Ajax;
using Calmebex.Printer;
using Calmebex.PosModel;
using Calmebex.PosBLL;
using System.Linq;
using System.Collections.Generic;
namespace Calmebex.PosUI.NewPrint.Print
{

    public  abstract class Print<T>
    {
        /// <summary>
        /// When this is null, PosPrint does nothing at all, including opening the drawer.
        /// </summary>
        public BillPrint print = null;
        protected string json = string.Empty;
        public Print(string name)
        {
            ReportName = name;
            print = new BillPrint();
            // The path is built from the process's current directory, so it depends on where the
            // program was started.
            ini = new INI(Environment.CurrentDirectory + @"\print\posini.ini");
        }
        protected string ReportName = string.Empty;
        INI ini;
        /// <summary>
        /// Implementations must store the serialized report in json; PosPrint reads only that
        /// field.
        /// </summary>
        public abstract void GetData(T data);

        public virtual void PosPrint(bool isOpen)
        {
            if (print != null)
            {
                if (isOpen)
                {
                    // The drawer opens before the printer setting is checked, so it can open even
                    // when printing is turned off.
                    OpenCashBox();
                }
                if (ini == null || ini.ReadValue("POS_PRINT", "pos_type") == "0")
                {
                    System.Diagnostics.Debug.WriteLine("打印机没配置");
                    return;
                }
                // An empty json means GetData has not run, so the job is skipped.
                if (!string.IsNullOrEmpty(json))
                {
                    print.UpdatePosData(json);
                    print.Print(ReportName);
                }
            }        
        }
        public virtual void OpenCashBox()
        {

            if (ini == null || ini.ReadValue("POS_DRAWER", "Type") == "0")
            {
                System.Diagnostics.Debug.WriteLine("钱箱没配置");
                return;
            }
            print.OpenCashBox();
        }

    }

    /// <summary>
    /// 库存盘点打印
    /// </summary>
    public class StockGoodsPrint : Print<GoodsStockEntity>
    {
        public StockGoodsPrint()
            : base("POS库存盘点配置文件")
        {

        }
        public override void GetData(GoodsStockEntity entity)
        {
            BillData bill = new BillData();
            // This matches the name passed to the base constructor, so the data and
            // Print(ReportName) refer to the same report.
            bill.reportName = "POS库存盘点配置文件";
            bill.reportNumber = -1;
            //主表
            bill.masterFields = new MasterField[]{
                    new MasterField("POS机名称","jsr",entity.PosName),
                    new MasterField("仓库名称","",entity.StockName),
                    
                };
            // 详细表
            bill.detailFields = new DetailField[]{
                                             new DetailField( "商品编码","goodscode"),
                                             new DetailField("商品名称","goodsname"),
                                             new DetailField( "数量","goodsnum"),
                                             
                                         };

            //详细表数据
            var item = new DetailData();
            // A null list still reports a count of 1 while itemList stays empty; a list with 3
            // rows gives 3.
            item.itemCount = (entity.list == null ? 1 : entity.list.Count);
            item.itemList = new List<IDictionary<string, string>>();
            if (entity.list != null)
            {
                entity.list.ForEach(detail =>
                {
                    IDictionary<string, string> obj = new Dictionary<string, string>();
                    obj["goodscode"] = detail.pusercode.ToString();
                    obj["goodsname"] = detail.pfullname.ToString();
                    obj["goodsnum"] = DigitUtils.ToQty(detail.qty).ToString();
                    item.itemList.Add(obj);

                });
            }
            bill.detailData = item;

            // Each call replaces any earlier json, so the last GetData before PosPrint is what
            // prints.
            string jons = JavaScriptSerializer.CreateInstance().Serialize(bill);
            this.json = jons;
        }
    }
}
