/*
 * Stores and reads the electronic-scale upload setup: interface configs, the goods chosen for each
 * interface, and the scale addresses they go to. Each method opens its own DBHelper on
 * Settings.DbConnectionString and disposes it before returning, so no state is shared between
 * calls. SaveElectronicScaleInfo replaces an interface's whole setup in one transaction, and the
 * Get methods read it back keyed by interface id. GetElectronicScalePtypeInfoWithNewPrice first
 * calls GetInterfaceConfigSendPrice and PrePriceTypeString to turn the configured price number
 * into a PType_Price column name, then reads live prices from that column instead of the saved
 * ones.
 */
using System;
using System.Linq;
using System.Text;
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using System.Data;
using Calmebex.DBUtility;
using Calmebex.AppUtils;
using Calmebex.Enums;

namespace Calmebex.PosDAL.Sqllit
{
    public class ElectronicScaleSendService : IElectronicScaleSendService
    {
        /// <summary>
        /// Returns id and interfacename for every configured interface, with no filter or ordering.
        /// </summary>
        public DataTable GetInterfaceType()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                return db.ExecuteSQL("SELECT id,interfacename FROM ElectronicScaleInterfaceConfig");
            }
        }

        /// <summary>
        /// Returns the first config row for the id, or null when the query yields no table or no
        /// rows.
        /// </summary>
        public DataRow GetInterfaceConfigRowData(int id)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                // The id is an int, so formatting it into the SQL can only produce a number.
                string selectSql = string.Format(@"SELECT 
                                                            [ID],
                                                            [InterfaceCode],
                                                            [InterfaceName],
                                                            [ElectronicScaleTypeId],
                                                            [EntryCodeFormatId],
                                                            [SendPrice],
                                                            [QtyDigitLenth],
                                                            [MoneyDigitLenth],
                                                            [SendCode],
                                                            [SendName],
                                                            [Comment] 
                                                            FROM ElectronicScaleInterfaceConfig 
                                                            WHERE ID={0}", id);
                DataTable dt=db.ExecuteSQL(selectSql);
                return dt != null && dt.Rows.Count > 0 ? dt.Rows[0] : null;
            }
            
        }

        /// <summary>
        /// 获取设置的电子秤发送价格
        /// </summary>
        /// <returns></returns>
        public string GetInterfaceConfigSendPrice()
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "select prepricenum from PosConfigInfo LIMIT 1";

                DataTable dt = db.ExecuteSQL(sql);

                if (dt != null && dt.Rows.Count > 0)
                {

                    return PrePriceTypeString(Convert.ToInt32(dt.Rows[0]["prepricenum"]));
                }
                return null;
            }
            
        }
        /// <summary>
        /// Maps a price-type number to the PType_Price column that holds that price, for example
        /// PrePriceTwo gives "presaleprice2". Both LinePrice and CommonPrice map to "retailprice".
        /// A value that matches no case returns the empty string, because PreType keeps its initial
        /// value.
        /// </summary>
        public string PrePriceTypeString(int prepricenum)
        {
            string PreType = "";
            switch ((PrePriceType)prepricenum)
            {
                case PrePriceType.LinePrice:
                    PreType = "retailprice";
                    break;
                case PrePriceType.PrePriceOne:
                    PreType = "presaleprice1";
                    break;
                case PrePriceType.PrePriceTwo:
                    PreType = "presaleprice2";
                    break;
                case PrePriceType.PrePriceThree:
                    PreType = "presaleprice3";
                    break;
                case PrePriceType.PrePriceFour:
                    PreType = "presaleprice4";
                    break;
                case PrePriceType.PrePriceFive:
                    PreType = "presaleprice5";
                    break;
                case PrePriceType.PrePriceSix:
                    PreType = "presaleprice6";
                    break;
                case PrePriceType.PrePriceSeven:
                    PreType = "presaleprice7";
                    break;
                case PrePriceType.PrePriceEight:
                    PreType = "presaleprice8";
                    break;
                case PrePriceType.PrePriceNine:
                    PreType = "presaleprice9";
                    break;
                case PrePriceType.PrePriceTen:
                    PreType = "presaleprice10";
                    break;
                case PrePriceType.CommonPrice:
                    PreType = "retailprice";
                    break;
                case PrePriceType.topsaleprice:
                    PreType = "topsaleprice";
                    break;
                case PrePriceType.lowsaleprice:
                    PreType = "lowsaleprice";
                    break;
            }

            return PreType;
        }


        /// <summary>
        /// Looks up goods whose usercode or fullname contains the filter text, and returns at most
        /// two rows.
        /// </summary>
        public DataTable GetPtypeInfo(string filterStr)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                string sql = "SELECT pid,usercode,fullname,type,standard,scaleweighttype FROM ptype WHERE usercode like @filterStr OR fullname LIKE @filterStr LIMIT 2";
                // The text is wrapped in % wildcards for a contains-match, so "apple" is bound as
                // "%apple%". It is bound as a parameter and not spliced into the SQL.
                db.AddParameter("@filterStr", "%" + filterStr + "%");
                return db.ExecuteSQL(sql);
            }
            
        }

        /// <summary>
        /// Replaces the setup stored for model.InterfaceId. Old index, goods and address rows are
        /// deleted, then the new ones are inserted, all in one transaction. Returns 0 on commit.
        /// Returns -1, -2 or -3 when the index, a goods row or an address row inserts no rows, and
        /// -99 on any exception. Each failure rolls back, so the old setup stays in place.
        /// </summary>
        public int SaveElectronicScaleInfo(ElectronicScaleIndexModel model)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {


                db.BeginTransaction();
                try
                {
                    int count = -1;
                    // The delete count is not checked, because an interface saved for the first
                    // time has no rows to delete.
                    count = db.ExecuteNonQuerySQL(string.Format(@"DELETE FROM ElectronicScaleIndex WHERE InterfaceId={0};
                             DELETE FROM ElectronicScalePtype WHERE InterfaceId={0};
                             DELETE FROM ElectronicScaleIpAddress WHERE InterfaceId={0};", model.InterfaceId));

                    //存入ElectronicScaleIndex表
                    StringBuilder strSql = new StringBuilder();
                    strSql.Append("INSERT INTO ElectronicScaleIndex(InterfaceId,Comment,IsSend,CreateDate,LastSendDate,LastUpdate)");
                    strSql.Append("VALUES(");
                    strSql.Append("@InterfaceId,");
                    strSql.Append("@Comment,");
                    strSql.Append("@IsSend,");
                    strSql.Append("@CreateDate,");
                    strSql.Append("@LastSendDate,");
                    strSql.Append("@LastUpdate");
                    strSql.Append(")");
                    db.AddParameter("@InterfaceId", model.InterfaceId);
                    db.AddParameter("@Comment", model.Comment);
                    db.AddParameter("@IsSend", model.IsSend);
                    db.AddParameter("@CreateDate", model.CreateDate);
                    db.AddParameter("@LastSendDate", model.LastSendDate);
                    db.AddParameter("@LastUpdate", model.LastUpdate);
                    count = db.ExecuteNonQuerySQL(strSql.ToString());
                    // Only this single index insert is checked here. A zero count rolls back the
                    // deletes as well.
                    if (count <= 0)
                    {
                        db.RollbackTransaction();
                        return -1;
                    }


                    // Clears the index parameters so that they are not sent along with the goods
                    // inserts.
                    db.Command.Parameters.Clear();
                    //存入ElectronicScalePtype表
                    foreach (ElectronicScalePtypeModel ptypeModel in model.ptypeList)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO ElectronicScalePtype(InterfaceId,PID,Price,PriceType,UnitsName,Comment,plucode)");
                        strSql.Append("VALUES(@InterfaceId,@PID,@Price,@PriceType,@UnitsName,@Comment,@plucode)");

                        db.AddParameter("@InterfaceId", model.InterfaceId);
                        db.AddParameter("@PID", ptypeModel.PID);
                        db.AddParameter("@Price", ptypeModel.Price);
                        db.AddParameter("@PriceType", ptypeModel.PriceType);
                        db.AddParameter("@UnitsName", ptypeModel.UnitsName);
                        db.AddParameter("@Comment", ptypeModel.Comment);
                        db.AddParameter("@plucode", ptypeModel.PLUCode);
                        count = db.ExecuteNonQuerySQL(strSql.ToString());
                        if (count <= 0)
                        {
                            db.RollbackTransaction();
                            return -2;
                        }
                    }

                    // Clears the goods parameters before the address inserts bind their own.
                    db.Command.Parameters.Clear();
                    //存入ElectronicScaleIpAddress
                    foreach (ElectronicScaleIpAddressModel ipAddressModel in model.ipAddressList)
                    {
                        strSql = new StringBuilder();
                        strSql.Append("INSERT INTO ElectronicScaleIpAddress(InterfaceId,IpAddress,Comment)");
                        strSql.Append("VALUES(@InterfaceId,@IpAddress,@Comment)");

                        db.AddParameter("@InterfaceId", model.InterfaceId);
                        db.AddParameter("@IpAddress", ipAddressModel.IpAddress);
                        db.AddParameter("@Comment", ipAddressModel.Comment);
                        count = db.ExecuteNonQuerySQL(strSql.ToString());
                        if (count <= 0)
                        {
                            db.RollbackTransaction();
                            return -3;
                        }
                    }
                    db.CommitTransaction();
                }
                catch (Exception)
                {
                    db.RollbackTransaction();
                    return -99;
                }
            }
            return 0;
        }

        /// <summary>
        /// Returns the goods saved for an interface together with their product details and the
        /// stored price.
        /// </summary>
        public DataTable GetElectronicScalePtypeInfo(int interfaceTypeId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT ep.pid,p.usercode,p.fullname,p.standard,p.type,p.pycode,p.scaleweighttype,p.name,ep.price, ep.pricetype,ep.UnitsName,ep.comment, ");
                // ifnull turns a missing product EntryCode into 0. Any nonzero code on Ptype wins;
                // otherwise the code comes from PType_EntryCode, matched on the product's
                // usercode.
                strSql.Append(" CASE WHEN ifnull(p.EntryCode,0)<>0 THEN p.EntryCode ");
                strSql.Append(" ELSE pec.EntryCode END AS EntryCode,ep.plucode ");
                strSql.Append(" FROM ElectronicScalePtype ep ");
                // The inner join drops saved goods whose pid is no longer in Ptype. The left join
                // keeps goods that have no PType_EntryCode row, and their EntryCode is then null.
                strSql.Append(" INNER JOIN Ptype p ON ep.pid=p.pid  ");
                strSql.Append(" LEFT JOIN PType_EntryCode pec ON p.usercode=pec.Ptypeid  ");
                strSql.Append(" WHERE interfaceid=@interfaceid ");

                db.AddParameter("@interfaceid", interfaceTypeId);
                return db.ExecuteDataTable(strSql.ToString());
            }
        }

        /// <summary>
        /// Same result as GetElectronicScalePtypeInfo, but the entry code comes from the product's
        /// default-unit extension row when one is set.
        /// </summary>
        public DataTable GetElectronicScalePtypeInfoUnit(int interfaceTypeId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder strSql = new StringBuilder();
                strSql.Append(" SELECT ep.pid,p.usercode,p.fullname,p.standard,p.type,p.pycode,p.scaleweighttype,p.name,ep.price, ep.pricetype,ep.UnitsName,ep.comment, ");
                // The extension code is used only when it is non-null, nonzero and non-empty. For
                // example, an empty-string ext.EntryCode falls back to p.EntryCode.
                strSql.Append(" CASE WHEN ifnull(ext.EntryCode,0)<>0  AND LENGTH(ext.EntryCode)>0 THEN ext.EntryCode ");
                strSql.Append(" ELSE p.EntryCode END AS EntryCode,ep.plucode ");
                strSql.Append(" FROM ElectronicScalePtype ep ");
                strSql.Append(" INNER JOIN Ptype p ON ep.pid=p.pid  ");
                // Left join restricted to isdefaultUnit=1, so goods without a default-unit row
                // still appear and fall back to p.EntryCode.
                strSql.Append("LEFT JOIN Ptype_Units_Ext ext on p.pid=ext.pid and ext.isdefaultUnit=1");
                strSql.Append(" WHERE interfaceid=@interfaceid ");

                db.AddParameter("@interfaceid", interfaceTypeId);
                return db.ExecuteDataTable(strSql.ToString());
            }
        }

        /// <summary>
        /// Like the two queries above, but the price column is read live from PType_Price, in the
        /// column named by the POS config, instead of the price saved with each item.
        /// </summary>
        public DataTable GetElectronicScalePtypeInfoWithNewPrice(int interfaceTypeId, bool doubleUnit)
        {
            // Opens and closes its own connection before the main query's connection is created.
            string priceField = GetInterfaceConfigSendPrice();
            var strSql = new StringBuilder();
            // With doubleUnit, each saved row is tied to the product unit whose UnitsName matches
            // the saved one, and the price for that unit is used.
            if (doubleUnit)
            {
                strSql.AppendFormat(" SELECT ep.pid,p.usercode,p.fullname,p.standard,p.type,p.pycode,p.scaleweighttype,p.name,pp.{0} as price, ep.pricetype,ep.UnitsName,ep.comment, ", priceField);
                strSql.Append(" CASE WHEN ifnull(ext.EntryCode,0)<>0  AND LENGTH(ext.EntryCode)>0 THEN ext.EntryCode ");
                strSql.Append(" ELSE p.EntryCode END AS EntryCode,ep.plucode ");
                strSql.Append(" FROM ElectronicScalePtype ep ");
                strSql.Append(" INNER JOIN Ptype p ON ep.pid=p.pid  ");
                // These are inner joins. A saved row drops out when its UnitsName has no extension
                // row, or when that unit has no PType_Price row.
                strSql.Append(" INNER JOIN Ptype_Units_Ext ext on p.pid=ext.pid and ext.UnitsName=ep.UnitsName");
                strSql.Append(" INNER JOIN PType_Price pp ON ep.pid=pp.pid and pp.UnitID= ext.UnitsID ");
                strSql.Append(" WHERE interfaceid=@interfaceid ");
            }
            else
            {
                // Without doubleUnit, the price is joined on pid alone, and the entry code is
                // chosen from Ptype first, then PType_EntryCode, as in
                // GetElectronicScalePtypeInfo.
                strSql.AppendFormat(" SELECT ep.pid,p.usercode,p.fullname,p.standard,p.type,p.pycode,p.scaleweighttype,p.name,pp.{0} as price, ep.pricetype,ep.UnitsName,ep.comment, ", priceField);
                strSql.Append(" CASE WHEN ifnull(p.EntryCode,0)<>0 THEN p.EntryCode ");
                strSql.Append(" ELSE pec.EntryCode END AS EntryCode,ep.plucode ");
                strSql.Append(" FROM ElectronicScalePtype ep ");
                strSql.Append(" INNER JOIN Ptype p ON ep.pid=p.pid  ");
                strSql.Append(" INNER JOIN PType_Price pp ON ep.pid=pp.pid  ");
                strSql.Append(" LEFT JOIN PType_EntryCode pec ON p.usercode=pec.Ptypeid  ");
                strSql.Append(" WHERE interfaceid=@interfaceid ");
            }
            // The SQL is built before the connection opens, so the connection is held only for the
            // query itself.
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@interfaceid", interfaceTypeId);
                return db.ExecuteDataTable(strSql.ToString());
            }
        }
        /// <summary>
        /// Returns the address and comment of each scale saved for the interface.
        /// </summary>
        public DataTable GetElectronicScaleIpAddressInfo(int interfaceTypeId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@interfaceid", interfaceTypeId);
                return db.ExecuteDataTable(@" SELECT ipaddress,comment FROM ElectronicScaleIpAddress WHERE interfaceid=@interfaceid ");
            }
            
        }
        /// <summary>
        /// Returns the row holding ElectronicScaleTypeId for the interface config id, or null when
        /// there is none.
        /// </summary>
        public DataRow GetElectronicScaleTypeId(int interfaceTypeId)
        {
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                db.AddParameter("@interfaceid", interfaceTypeId);
                DataTable dt= db.ExecuteSQL(@" SELECT ElectronicScaleTypeId  FROM ElectronicScaleInterfaceConfig WHERE id=@interfaceid ");
                return dt!=null && dt.Rows.Count>0?dt.Rows[0]:null;
            }
            
        }
    }
}
