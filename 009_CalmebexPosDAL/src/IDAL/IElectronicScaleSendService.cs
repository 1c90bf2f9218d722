using System.Data;
using System.Data.SqlClient;
using Calmebex.PosModel;

namespace Calmebex.PosDAL.IDAL
{
    /// <summary>
    /// 电子秤发送接口
    /// </summary>
    public interface IElectronicScaleSendService
    {
        DataTable GetInterfaceType();

        DataRow GetInterfaceConfigRowData(int id);

        string GetInterfaceConfigSendPrice();

        /// <summary>
        /// Returns the Ptype price column name for a price level number, or an empty string when
        /// the number matches no known level.
        /// </summary>
        string PrePriceTypeString(int price);

        DataTable GetPtypeInfo(string filterStr);

        int SaveElectronicScaleInfo(ElectronicScaleIndexModel model);

        DataTable GetElectronicScalePtypeInfo(int interfaceTypeId);

        DataTable GetElectronicScaleIpAddressInfo(int interfaceTypeId);

        DataRow GetElectronicScaleTypeId(int interfaceTypeId);

        /// <summary>
        /// When doubleUnit is true, the price and entry code come from the unit row that matches
        /// each saved UnitsName.
        /// </summary>
        DataTable GetElectronicScalePtypeInfoWithNewPrice(int interfaceTypeId, bool doubleUnit);

        DataTable GetElectronicScalePtypeInfoUnit(int interfaceTypeId);
    }
}
