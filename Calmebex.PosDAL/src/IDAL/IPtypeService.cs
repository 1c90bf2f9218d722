using Calmebex.PosModel;
using System.Collections.Generic;
using System.Data;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// Product lookup, pricing checks, pictures and scale goods.
    /// </summary>
    public interface IPtypeService
    {
        /// <summary>
        /// All product categories.
        /// </summary>
        DataTable QueryCategory();

        //获取最近销售的前10条纪录
        IList<Ptype> GetPtypeList();

        /// <summary>
        /// 查找商品信息
        /// </summary>
        /// <param name="preprice"></param>
        /// <returns>返回一个包含商品信息的DataSet</returns>
        DataSet GetPtypeDataSet(string preprice);

        /// <summary>
        /// 通过条形码、关键字等同过条件查找产品信息
        /// </summary>
        /// <param name="strFilter">查找条件语句（不带where子句）</param>
        /// <returns>包含产品信息的DataSet</returns>
        DataSet GetPtypeWithCondition(string strFilter, string preprice, int isTransher = 0);

        /// <summary>
        /// Products for a transfer that match the filter.
        /// </summary>
        DataSet GetTransferPtypeWithFilter(string Filter);
        /// <summary>
        /// Products whose barcode of the given type matches the filter.
        /// </summary>
        DataSet GetPtypeWithBarcodeSet(string Filter, int barcodetype, string preprice);
        /// <summary>
        /// isElecCodeQuery, inputCodeType and codevague decide how the filter is matched.
        /// </summary>
        DataSet GetPtypeWithFilter(string Filter, bool isElecCodeQuery, int inputCodeType, bool codevague, string preprice);


        /// <summary>
        /// Scale goods that match the filter.
        /// </summary>
        DataTable SearchScalePtypeInfo(string filterStr);
        /// <summary>
        /// A second version of the scale-goods search.
        /// </summary>
        DataTable SearchScalePtypeInfo1(string filterStr);

        /// <summary>
        /// Scale goods that match the filter, with unit rows.
        /// </summary>
        DataTable SearchScalePtypeInfoUnit(string filterStr);
        /// <summary>
        /// A second version of the unit search.
        /// </summary>
        DataTable SearchScalePtypeInfoUnit1(string filterStr);

        /// <summary>
        /// Free items for the custom item.
        /// </summary>
        DataTable GetFreeItems(int customitemid, int customitemfrom);

        /// <summary>
        /// Source rows for weighing.
        /// </summary>
        DataTable GetWeighBeamSource();

        /// <summary>
        /// 检查商品可否计价，并返回商品的原价、修改价、计量单位和计价方式
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <returns></returns>
        DataRow JudgePricePermit(string pid, string kid, string unitid, decimal saleprice);

        /// <summary>
        /// 检查商品序列
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IfPtypeSerial(string pid);

        /// <summary>
        /// True when the product is a numbered item.
        /// </summary>
        bool IsGoodNumberPtype(string pid);

        /// <summary>
        /// 获取商品 图片路径
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <returns></returns>
        DataRow GetPtypePicFilename(string pid);

        /// <summary>
        /// 更新商品图片
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <param name="filename">商品图片路径</param>
        void UpdatePicFilename(long pid, string filename);

        /// <summary>
        /// File names of the advertising pictures.
        /// </summary>
        List<string> GetPosAdvertismentFilename();

        /// <summary>
        /// Deletes the advertising pictures.
        /// </summary>
        void DeleteAdvPic();

        /// <summary>
        /// Stores the file name of an advertising picture.
        /// </summary>
        void UpdateAdvPicFilename(string filename);

        /// <summary>
        /// 检查 商品图片是否存在
        /// </summary>
        /// <returns>是否存在商品图片</returns>
        bool ExistsPtypePic();

        //删除数据库中存储的单个商品图片路径
        void DeletedPicFilename(int pid, string filename);

        /// <summary>
        /// 根据商品简拼查询商品信息
        /// </summary>
        /// <param name="ShortCut">简拼</param>
        /// <param name="preprice"></param>
        /// <returns></returns>
        DataTable GetPtypeWithShortCut(string ShortCut, string preprice);

        /// <summary>
        /// 根据商品编号查询商品信息
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <param name="preprice"></param>
        /// <returns></returns>
        DataSet GetPtypeWithPid(int pid, string preprice);

        /// <summary>
        /// 判断商品是否是服务类
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <returns>是否服务类</returns>
        bool IsService(string pid);

        /// <summary>
        /// 是否为组合类
        /// </summary>
        /// <param name="pid"></param>
        /// <returns></returns>
        bool IsCombination(string pid);

        /// <summary>
        /// 获取当前商品的计价方式
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="pricebillindexid"></param>
        /// <param name="freeid"></param>
        /// <param name="unitid"></param>
        /// <returns></returns>
        decimal GetPriceRuleInfo(string pid, int pricebillindexid, int freeid, int unitid);

        /// <summary>
        /// 获取指定商品的零售价
        /// </summary>
        /// <param name="pid">商品编号</param> 
        /// <returns>零售价</returns>
        decimal GetPtypeRowPrice(string pid, bool isstypeprice, string preprice);

        /// <summary>
        /// 检查当前商品是否是Barcode二维码商品
        /// </summary>
        /// <param name="filter">查询参数</param>
        /// <returns>是否是Barcode二维码商品</returns>
        bool IsGoodsCode(string filter);

        /// <summary>
        /// 检查商品是否存在
        /// </summary>
        /// <param name="pid">商品编号</param>
        /// <returns>存在返回true，不存在返回false</returns>
        bool IsPtypeExist(string pid);

        /// <summary>
        /// 检查活动类别的商品是否存在
        /// </summary>
        /// <param name="pid"></param>
        /// <param name="typeid"></param>
        /// <returns></returns>
        bool IsApplyPtype(string pid, string typeid);
    }
}
