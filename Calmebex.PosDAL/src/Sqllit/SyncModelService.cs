/*
 * Writes downloaded sync data into the local SQLite tables, each SyncModel naming a target table,
 * a DataTable of rows, a field map (target column to source column) and key fields. AddSyncPosData
 * routes each pack: listed tables are emptied and refilled by SysncPosData, price-rule priority
 * packs delete by store before refilling, and other tables are upserted row by row with CheckData
 * choosing UpdateData or InsertData. For the master tables Ptype, PriceBillIndex, PriceRule and
 * PromoRule, each upserted row also has its detail rows removed, and PosIsUpdateData packs carry
 * delete instructions instead of rows. Apart from the priority delete, each pack's writes run in
 * one transaction that is rolled back and rethrown on error. DeleteOldData wipes the cached tables
 * in one batch before a full resync.
 */
using Calmebex.PosDAL.IDAL;
using Calmebex.PosModel;
using Calmebex.DBUtility;
using System.Collections.Generic;
using System.Data;
using System;
using System.Text;
using Calmebex.AppUtils;
namespace Calmebex.PosDAL.Sqllit
{
    /// <summary>
    /// SyncFields keys are target column names and their values name the source column in Dt;
    /// SyncWhereFields keys are target columns and their values name both the source column and the
    /// SQL parameter.
    /// </summary>
    class SyncModelService : ISyncModelService
    {
        /// <summary>
        /// 删除写入到表中的旧数据(即：更新开始数据同步时，要删除原来所有数据.后面再写入)
        /// 由调用者去做：删除数据成功后，才能往其它表中写入数据。
        /// </summary>
        public void DeleteOldData()
        {


            // Every name here becomes one DELETE statement, and all of them go to the database as
            // a single command string.
            String[] allTable = {
                                    "Ptype",
                                    "Ac_Currency",
                                    "Ac_Items",
                                    "PosFlowNoConfig",
                                    "PosFlowNoPrefix",
                                    "PosSaleEmployee",
                                    "DigitConfiguration",
                                    "POSPtypeShortCutConfig",
                                    "PosLoginUser",
                                    "PType_Units_Ext",
                                    "Sysdata",
                                    "CustomReferenceValue",
                                    //称重商品等相关表
                                    "xw_SelfData", "xw_SelfDataType",

                                    //价格率相关表
                                    "Ptype_Price","WeighBeamConfig",//商品对应价格Nid表  电子秤配置，
                                    "Ptype_STypePrice",
                                    "PriceBillIndex","PriceDetail",//价格规则主表从表
                                    "PriceRule","PriceRule_Detail_VipConfig","PriceRule_Detail_EConfig",//价格率主表及从表的会员配置表、发布门店表
                                    "PriceRulePriority", //价格规则执行优先级表
                                    "PromoRule","PromoRule_Detail_VipConfig","PromoRule_Detail_PConfig","PromoRule_Detail_EConfig","PromoRule_Detail_PromotConfig",//促销规则主表及从表的商品配置、会员配置表、发布门店表/内部关联促销商品表
                                    "PType_EntryCode",  //删除商品条码扩展属性表中的商品数据。
                                    "GoodsStocks","POSPayType"  //删除集合门店商品的销售数量与库存数 删除支付方式表数据

            };
            using (DBHelper db = new DBHelper(Settings.DbConnectionString))
            {
                StringBuilder sqlBufff = new StringBuilder();
                foreach (var str in allTable)
                {
                    sqlBufff.Append(" DELETE FROM " + str + "; ");
                }

                db.ExecuteNonQuerySQL(sqlBufff.ToString());
            }


        }
        /// <summary>
        /// 插入/修改前删除表中的旧数据
        /// </summary>
        /// <param name="db"></param>
        /// <param name="model"></param>
        static void DelTableBeforeAllSync(DBHelper db, SyncModel model)
        {
            //处理硬编码表：更新数据时直接删除表数据
            if (model.TableName == "PosConfigInfo" || model.TableName == "PayConfigInfo" || model.TableName.ToLower() == "posmonthendconfig"  || model.TableName.ToLower() == "stock" || model.TableName.ToLower() == "POSPtypeShortCutConfig".ToLower() || model.TableName.ToLower() == "btype" || model.TableName.ToLower() == "electronicscaleinterfaceconfig" || model.TableName.ToUpper()== "PTYPE_UNITS_ENTRYCODE_EXT" || model.TableName.ToUpper() == "PTYPE_ENTRYCODE_EXT" || model.TableName.ToUpper()=="POSCOLUMNCONFIG")
            {
                // For these tables a split pack clears only on its first part: with table Btype,
                // pack names "btype" or "btype_1" clear, while "btype_2" returns and appends; an
                // empty PackName always clears. The PosConfigInfo and PayConfigInfo names must
                // match case exactly, the rest are compared case-insensitively.
                if (!string.IsNullOrEmpty(model.PackName))
                {
                    string packName = model.PackName.ToLower();
                    string tableName = model.TableName.ToLower();
                    if (!(packName == tableName || packName == tableName + "_1"))
                    {
                        return;
                    }
                }
                db.ExecuteNonQuerySQL(" DELETE FROM " + model.TableName + " ");

            }
        }
        /// <summary>
        /// Public entry that passes clearTable false, so only the hard-coded table deletes in
        /// DelTableBeforeAllSync apply.
        /// </summary>
        public void SysncPosData(SyncModel syncMode)
        {
            SysncPosData(syncMode, false);
        }

        private void SysncPosData(SyncModel syncMode, bool clearTable)
        {
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                // The deletes, every insert and the Ptype cleanup share this transaction, so a
                // failure leaves the old table contents in place.
                dbHelper.BeginTransaction();
                try
                {
                    // Both this call and the clearTable delete below may empty the table. For the
                    // clearTable check, "Ptype_10" matches the part pattern because "10" is not
                    // exactly "1", so it keeps existing rows, while "Ptype" and "Ptype_1" clear.
                    DelTableBeforeAllSync(dbHelper, syncMode);
                    // Only the first part of a split pack empties the table; later parts (named
                    // like LoginUser_2) add to it. The part number decides, as a pack's name may
                    // differ from the local table's (LoginUser fills PosLoginUser).
                    if (clearTable && !System.Text.RegularExpressions.Regex.IsMatch(syncMode.PackName ?? "", @"_(?!1$)[0-9]+$"))
                        dbHelper.ExecuteNonQuerySQL(" DELETE FROM " + syncMode.TableName + " ");
                    StringBuilder sqlInsert = new StringBuilder();
                    string sqlInsertValue = string.Empty;
                    // Any name containing PriceRulePriority, e.g. PriceRulePriority_P, is
                    // rewritten so the insert targets the real table; this changes the caller's
                    // model and happens after the deletes above.
                    if (syncMode.TableName.IndexOf("PriceRulePriority") >= 0) //添加表的兼容
                        syncMode.TableName = "PriceRulePriority";
                    
                    // Builds the statement once, e.g. fields {pid, name} give INSERT INTO "Ptype"
                    // ( pid , name ) VALUES ( @pid , @name ); only the table name is quoted.
                    sqlInsert.Append("INSERT INTO " + QuoteIdentifier(syncMode.TableName) + " ( ");

                    //拼插入SQL语句
                    int i = 0;
                    foreach (var field in syncMode.SyncFields)
                    {
                        if (i == syncMode.SyncFields.Count - 1)
                        {
                            sqlInsert.Append(field.Key + ") VALUES ( ");
                            sqlInsertValue += "@" + field.Key + " )";
                        }
                        else
                        {
                            sqlInsert.Append(field.Key + " , ");
                            sqlInsertValue += "@" + field.Key + " , ";
                        }
                        i++;
                    }

                    // The same SQL text runs for every row, with the row's values bound by
                    // parameter name just before each execution.
                    sqlInsert.Append(sqlInsertValue);
                    //添加数据，直接遍历更新源数据。
                    foreach (DataRow row in syncMode.Dt.Rows)
                    {
                        foreach (var field in syncMode.SyncFields)
                        {
                            // field.Value names the source column in Dt that fills the target
                            // column field.Key.
                            dbHelper.AddParameter("@" + field.Key, row[field.Value.ToString()]);
                        }
                        dbHelper.ExecuteNonQuerySQL(sqlInsert.ToString());
                    }

                    // After a Ptype refill, products flagged iscombinationproduct = -1 are removed
                    // inside the same transaction.
                    if (syncMode.TableName.Equals("ptype", StringComparison.InvariantCultureIgnoreCase))
                    {
                        DeleteAllInvidaComProduct(dbHelper);
                    }

                    dbHelper.CommitTransaction();
                }
                catch (Exception e)
                {
                    // Rolling back before rethrowing undoes the table deletes as well as any rows
                    // already inserted.
                    dbHelper.RollbackTransaction();
                    throw e;
                }

            }
        }

        /// <summary>
        /// 数据同步
        /// * 若数据是硬编码数据，因先删除再写入；或写入前已删除
        /// * 无硬编码数据，直接写入。
        /// * 原则上PType及附属表的数据由优化接口直接同步修改，
        /// * 其它基础数据而销售软件上无法发生新增修改的数据表由电子秤业务层直接发起更新调用
        /// </summary>
        /// <param name="syncMode"></param>
        public void AddSyncPosData(SyncModel syncMode)
        {
            // Tables refreshed by full replacement; Array.IndexOf matches names exactly, including
            // case.
            String[] allTable = {
                                    "Sysdata",
                                    "WeighBeamConfig",
                                    "Ac_Currency",
                                    "Ac_Items",
                                    "PosFlowNoConfig",
                                    "PosFlowNoPrefix",
                                    "PosLoginUser",
                                    "PosConfigInfo",
                                    "PosSaleEmployee",
                                    "DigitConfiguration",
                                    "POSPtypeShortCutConfig",
                                    "PosMonthEndConfig",
                                    "ElectronicScaleInterfaceConfig",
                                    "PType_Units_Ext",
                                    "PType_Price"
                                };
            if (Array.IndexOf(allTable, syncMode.TableName) >= 0)
            {
                //删除本地数据(首个分包)并写入新数据，同一事务内完成
                SysncPosData(syncMode, true);
            }
            else
            {
                //特殊处理商品、价格规则、促销规则、价格规则执行优先级表、优化同步标识表
                if (syncMode.TableName.IndexOf("PriceRulePriority") >= 0)//添加表的兼容
                {
                    // Priority packs are handled entirely by DelPriceRulePriority and skip the
                    // upsert path below.
                    DelPriceRulePriority(syncMode);
                    return;
                }
                using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
                {
                    dbHelper.BeginTransaction();
                    try
                    {
                        string[] reserveDataTables = new string[] { "Ptype", "PriceBillIndex", "PriceRule", "PromoRule" }; //需下传保留数据的主表
                        // Tables in this list skip the existence check, so every row is inserted;
                        // the comparison is case-sensitive.
                        string[] reserveDetailTables = new string[] { "ptype_units_ext", "PriceDetail", "PriceRule_Detail_VipConfig", "PriceRule_Detail_EConfig", "PromoRule_Detail_EConfig", "PromoRule_Detail_VipConfig", "PromoRule_Detail_PConfig", "PromoRule_Detail_PromotConfig" }; //需下传保留数据的表(明细表及硬编码表)
                        // A table name containing PosIsUpdateData marks a pack whose rows describe
                        // records to delete rather than data to store.
                        if (syncMode.TableName.IndexOf("PosIsUpdateData") >= 0)
                            DeleteInvalidData(dbHelper, syncMode.Dt);
                        else
                        {
                            foreach (DataRow row in syncMode.Dt.Rows)
                            {
                                // The && short-circuits, so CheckData only queries for tables
                                // outside reserveDetailTables.
                                if (Array.IndexOf(reserveDetailTables, syncMode.TableName) < 0 && CheckData(syncMode, dbHelper, row))
                                    UpdateData(syncMode, row, dbHelper);
                                else
                                    InsertData(syncMode, row, dbHelper);
                                // For master tables, after each row is upserted its detail rows
                                // are deleted by its key: pid for Ptype, ID otherwise, which must
                                // convert to an int.
                                if (Array.IndexOf(reserveDataTables, syncMode.TableName) >= 0)//判断是否需要保留数据的表
                                {
                                    // A Ptype row with iscombinationproduct "-1" is deleted right
                                    // after it is written, so such products are not kept locally.
                                    if (syncMode.TableName.Equals("ptype", StringComparison.InvariantCultureIgnoreCase) && row["iscombinationproduct"].ToString() == "-1")//整单折扣商品及组合商品处理
                                    {
                                        DeleteSpecialProduct(row["pid"].ToString(), dbHelper);
                                    }
                                    string primaryKey = syncMode.TableName == "Ptype" ? "pid" : "ID";
                                    DeleteData(dbHelper, syncMode.TableName, Convert.ToInt32(row[primaryKey])); //删除明细表的数据 
                                }
                            }
                        }
                        // All rows of the pack commit together.
                        dbHelper.CommitTransaction();
                    }
                    catch (Exception e)
                    {
                        dbHelper.RollbackTransaction();
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// 删除商品类型为－１(整单折扣、组合商品)的商品
        /// </summary>
        /// <param name="pid"></param>
        private void DeleteSpecialProduct(string pid, DBHelper db)
        {
            db.AddParameter("@Pid", pid);
            db.ExecuteNonQuerySQL("DELETE FROM PType WHERE Pid=@Pid");
        }

        /// <summary>
        /// 删除所有状态为-1的组合商品
        /// </summary>
        /// <param name="db"></param>
        private void DeleteAllInvidaComProduct(DBHelper db)
        {
            db.ExecuteNonQuerySQL("DELETE FROM PType WHERE iscombinationproduct=-1");
        }

        /// <summary>
        /// 更新门店价格规则执行优先级
        /// </summary>
        /// <param name="syncMode">需更新的表的数据</param>        
        private void DelPriceRulePriority(SyncModel syncMode)
        {
            // Without the _P suffix it deletes priority rows whose sid equals this store's sid
            // from posconfiginfo; PriceRulePriority_P switches to <> and deletes the other stores'
            // rows. This delete runs on its own connection before SysncPosData starts its
            // transaction.
            string sql = string.Format(" DELETE FROM PriceRulePriority where sid{0}(select sid from posconfiginfo limit1) ", syncMode.TableName == "PriceRulePriority_P" ? "<>" : "=");
            using (DBHelper dbHelper = new DBHelper(Settings.DbConnectionString))
            {
                dbHelper.ExecuteNonQuerySQL(sql);
            }
            SysncPosData(syncMode);
        }
        /// <summary>
        /// 检查整条数据是否已经存在
        /// </summary>
        /// <param name="syncModel"></param>
        /// <param name="dbHelper"></param>
        /// <param name="row"></param>
        bool CheckData(SyncModel syncModel, DBHelper dbHelper, DataRow row)
        {
            // Builds select 1 from "T" where 1=1 plus one AND col=@param per key field, binding
            // values from the row; with no key fields, any existing row in the table counts as a
            // match.
            StringBuilder checkSql = new StringBuilder();
            checkSql.Append("select 1 from " + QuoteIdentifier(syncModel.TableName) + " where 1=1  ");
            foreach (var keyValue in syncModel.SyncWhereFields)
            {
                checkSql.Append(" And " + keyValue.Key + "=@" + keyValue.Value + " ");
                dbHelper.AddParameter("@" + keyValue.Value, row[keyValue.Value.ToString()]);
            }
            DataTable dt = dbHelper.ExecuteDataTable(checkSql.ToString());
            if (dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0][0]) > 0)
                return true;
            return false;
        }

        /// <summary>
        /// 删表中无效的数据，所谓的无效是指实体表数据都可能会删除(如：价格规则、促销规则等)
        /// </summary>        
        /// <param name="dt">要删除的数据集合</param>
        private void DeleteInvalidData(DBHelper db, DataTable dt)
        {
            // Each instruction row gives a table in tbType and an id in Tid. A Tid of -1 empties
            // the table, otherwise the row is deleted by pid when the name contains "ptype" (any
            // case) and by id otherwise. For example, tbType PriceRule with Tid 5 deletes id 5,
            // then DeleteData clears its two detail tables where PriceRuleID = 5.
            string[] reserveDataTables = new string[] { "Ptype", "PriceBillIndex", "PriceRule", "PromoRule" }; //需下传保留数据的主表
            foreach (DataRow dr in dt.Rows)
            {
                var name = dr["tbType"].ToString();
                string sql = "";
                if (Convert.ToInt32(dr["Tid"]) == -1)
                    sql = string.Format("delete from {0} ", QuoteIdentifier(name));
                else
                    sql = string.Format("delete from {0} where {1}={2}", QuoteIdentifier(name), name.ToLower().IndexOf("ptype") >= 0 ? "pid" : "id", Convert.ToInt32(dr["Tid"]));
                db.ExecuteNonQuerySQL(sql);
                if (Array.IndexOf(reserveDataTables, name) >= 0) //主表数据需插入，不需插入的数据的表在DeleteData已删除。
                {
                    DeleteData(db, name, Convert.ToInt32(dr["Tid"])); //删除被更新数据的明细表          
                }
            }
        }

        /// <summary>
        /// 删除明细表的数据
        /// </summary>
        /// <param name="ID">明细表对应的ID</param>
        private void DeleteData(DBHelper db, string MainTableName, int ID)
        {
            // Maps each master table to its comma-separated detail tables and to the detail column
            // holding the master key; a name missing from the map makes the dictionary indexer
            // throw KeyNotFoundException. Example: Ptype with ID 42 runs delete From
            // PType_Units_Ext where pid=42.
            Dictionary<string, string> mappRelation = new Dictionary<string, string>();
            mappRelation.Add("Ptype", "PType_Units_Ext");
            mappRelation.Add("PriceBillIndex", "PriceDetail");
            mappRelation.Add("PriceRule", "PriceRule_Detail_VipConfig,PriceRule_Detail_EConfig");
            mappRelation.Add("PromoRule", "PromoRule_Detail_EConfig,PromoRule_Detail_VipConfig,PromoRule_Detail_PConfig,PromoRule_Detail_PromotConfig");
            Dictionary<string, string> primaryKeyRelations = new Dictionary<string, string>();
            primaryKeyRelations.Add("Ptype", "pid");
            primaryKeyRelations.Add("PriceBillIndex", "PriceBillIndexID");
            primaryKeyRelations.Add("PriceRule", "PriceRuleID");
            primaryKeyRelations.Add("PromoRule", "PromoRuleID");
            string detailTables = mappRelation[MainTableName];
            foreach (string tb in detailTables.Split(','))
            {
                string sql = string.Format("delete From {0} where {1}={2} ", tb, primaryKeyRelations[MainTableName], ID);
                db.ExecuteNonQuerySQL(sql);
            }
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="syncModel"></param>
        /// <param name="dbHelper"></param>
        private void DeleteData(SyncModel syncModel, DBHelper dbHelper)
        {
            // Removes rows whose key values are absent from the pack: for each key field it
            // collects that column from every row into one string, quoted except for
            // ptype_units_ext, with 0 or '0' appended. Example: keys 3 and 8 give "'3','8','0'",
            // bound as a single parameter.
            String delSql = "delete from " + QuoteIdentifier(syncModel.TableName) + " where 1=1 ";
            String delParaVals = String.Empty;
            foreach (var wheres in syncModel.SyncWhereFields)
            {
                delSql += " AND " + wheres.Key + " not in (@" + wheres.Value + ") ";
                String delValues = String.Empty;
                foreach (DataRow row in syncModel.Dt.Rows)
                {
                    if (syncModel.TableName.ToLower() == "ptype_units_ext")
                    {
                        delValues += row[wheres.Value.ToString()] + ",";
                    }
                    else
                    {
                        delValues += "'" + row[wheres.Value.ToString()] + "',";
                    }
                }
                if (syncModel.TableName.ToLower() == "ptype_units_ext")
                {
                    delValues += "0";
                }
                else
                {
                    delValues += "'0'";
                }
                dbHelper.AddParameter("@" + wheres.Value, delValues);
            }
            dbHelper.ExecuteNonQuerySQL(delSql);
        }

        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="syncModel"></param>
        /// <param name="row"></param>
        /// <param name="dbHelper"></param>
        private void UpdateData(SyncModel syncModel, DataRow row, DBHelper dbHelper)
        {
            // Example: fields {name, price} with key {pid} produce Update "Ptype" SET name= @name,
            // price=@price Where 1=1 AND pid=@pid, with every parameter bound from the row.
            StringBuilder updateSql = new StringBuilder();
            updateSql.Append("Update " + QuoteIdentifier(syncModel.TableName) + " SET ");
            int i = 0;
            foreach (var fields in syncModel.SyncFields)
            {
                if (i == syncModel.SyncFields.Count - 1)
                {
                    updateSql.Append(fields.Key + "=@" + fields.Key + " ");
                }
                else
                {
                    updateSql.Append(fields.Key + "= @" + fields.Key + ", ");
                }
                i++;
                dbHelper.AddParameter("@" + fields.Key, row[fields.Value.ToString()]);
            }

            updateSql.Append(" Where 1=1 ");

            foreach (var wheres in syncModel.SyncWhereFields)
            {
                updateSql.Append(" AND " + wheres.Key + "=@" + wheres.Value + " ");
                dbHelper.AddParameter("@" + wheres.Value, row[wheres.Value.ToString()]);

            }
            dbHelper.ExecuteNonQuerySQL(updateSql.ToString());
        }

        /// <summary>
        /// 插入数据
        /// </summary>
        /// <param name="syncModel"></param>
        /// <param name="row"></param>
        /// <param name="dbHelper"></param>
        private void InsertData(SyncModel syncModel, DataRow row, DBHelper dbHelper)
        {
            // Same statement shape as the bulk insert in SysncPosData, but rebuilt and bound for
            // each row.
            StringBuilder insertSql = new StringBuilder();
            String insertVal = String.Empty;
            insertSql.Append("INSERT INTO " + QuoteIdentifier(syncModel.TableName) + " ( ");
            int i = 0;
            foreach (var fields in syncModel.SyncFields)
            {
                if (i == syncModel.SyncFields.Count - 1)
                {
                    insertSql.Append(fields.Key + ") VALUES ( ");
                    insertVal += "@" + fields.Key + " )";
                }
                else
                {
                    insertSql.Append(fields.Key + " , ");
                    insertVal += "@" + fields.Key + " , ";
                }
                i++;
                dbHelper.AddParameter("@" + fields.Key, row[fields.Value.ToString()]);
            }
            insertSql.Append(insertVal);
            dbHelper.ExecuteNonQuerySQL(insertSql.ToString());
        }

        /// <summary>
        /// 将表名作为SQLite标识符加引号
        /// </summary>
        /// <param name="name"></param>
        private static string QuoteIdentifier(string name)
        {
            // Wraps the name in double quotes and doubles any inner quote, so my"tab becomes
            // "my""tab" and null becomes "". Only table names pass through here; column names are
            // appended as given.
            return "\"" + (name ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }
    }
}
