using System.Data;
using System.Data.SqlClient;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 电子秤发送接口
    /// Scale upload: interface types, goods to send, scale addresses, and whether prices are sent.
    /// </summary>
    public interface IElectronicScaleSendService
    {
        /// <summary>
        /// All scale interface types.
        /// </summary>
        DataTable GetInterfaceType();

        /// <summary>
        /// Settings row for one interface id.
        /// </summary>
        DataRow GetInterfaceConfigRowData(int id);

        /// <summary>
        /// 获取“上传结果中是否上传售价”
        /// </summary>
        /// <returns></returns>
        string GetInterfaceConfigSendPrice();

        /// <summary>
        /// Returns the Ptype price column name for a price level number, or an empty string when
        /// the number matches no known level.
        /// </summary>
        string PrePriceTypeString(int price);

        /// <summary>
        /// Goods that match the filter.
        /// </summary>
        DataTable GetPtypeInfo(string filterStr);

        /// <summary>
        /// 保存电子秤配置信息
        /// </summary>
        /// <param name="model">电子秤配置信息</param>
        /// <returns>返回保存成功或失败</returns>
        int SaveElectronicScaleInfo(ElectronicScaleIndexModel model);

        /// <summary>
        /// 获取上传的商品信息
        /// </summary>
        /// <param name="interfaceTypeId"></param>
        /// <returns></returns>
        DataTable GetElectronicScalePtypeInfo(int interfaceTypeId);

        /// <summary>
        /// 获取电子秤IP地址信息
        /// </summary>
        /// <param name="interfaceTypeId"></param>
        /// <returns></returns>
        DataTable GetElectronicScaleIpAddressInfo(int interfaceTypeId);

        /// <summary>
        /// The type row for the interface.
        /// </summary>
        DataRow GetElectronicScaleTypeId(int interfaceTypeId);

        /// <summary>
        /// 获取上传的商品信息
        /// When doubleUnit is true, the price and entry code come from the unit row that matches
        /// each saved UnitsName.
        /// </summary>
        /// <param name="interfaceTypeId"></param>
        /// <param name="doubleUnit">True:获取双单位参与上传的商品</param>
        /// <returns></returns>
        DataTable GetElectronicScalePtypeInfoWithNewPrice(int interfaceTypeId, bool doubleUnit);

        /// <summary>
        /// Goods to upload for the interface, with unit rows.
        /// </summary>
        DataTable GetElectronicScalePtypeInfoUnit(int interfaceTypeId);
    }
}
