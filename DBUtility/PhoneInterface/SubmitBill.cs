/*
 * Carries bill work from handheld clients into the server database named by DbName, with
 * DBManager.SQLDBManger.getDbHelper(DbName) supplying the helper for each call. Most methods hand
 * a bill id to a stored procedure and turn its success into a bool. IsSubmitBill chooses the
 * procedure from the bill type, and FZPosting chooses the parameter set from the edition name.
 * Statements that embed caller text are built by concatenation, with strings passed through
 * EscapeSql and quantities through SqlNumber.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 提交单据数据方法。
    /// </summary>
    public class SubmitBill
    {
        /// <summary>
        /// Returns true only when StockPdState has a row for the stock id and that row's first
        /// column, PdDate, is non-empty. A DBNull PdDate prints as empty and gives false, as does a
        /// missing row.
        /// </summary>
        public bool FzGetDaata(string DbName,string stockid)
        {
            string sql = " select PdDate from StockPdState where KtypeId='" + EscapeSql(stockid) + "';";
            DataTable dt = DBManager.SQLDBManger.getDbHelper(DbName).Query(sql).Tables[0];
            bool IsPd = false;
            if (dt.Rows.Count>0&&dt.Rows[0][0].ToString()!="")
            {
                IsPd = true;
            }
            return IsPd;
        }
        /// <summary>
        /// 过账
        /// </summary>
        /// <param name="vchcode"></param>
        /// <returns></returns>
        public DataTable Posting(string DbName, string vchcode, string newvchcode)
        {
            // Passes the procedure name and both voucher codes to the helper and returns the table
            // it produces unchanged.
            return DBManager.SQLDBManger.getDbHelper(DbName).sql_table_billposting("PR_BelratorDlyAccount", vchcode, newvchcode);
        }
        /// <summary>
        ///FZ过账
        /// </summary>
        /// <param name="DbName"></param>
        /// <param name="EditionName"></param>
        /// <param name="BillNumberID"></param>
        /// <returns></returns>
        public bool FZPosting(string DbName, string stypeid, string oldvchcode,string yanshouid,string etypeid, string EditionName, string BillNumberID)
        {
            // This test is case-sensitive: only an EditionName containing FZNet takes the
            // single-parameter call. Every other edition sends stypeid, oldvchcode, yanshouid and
            // etypeid as @Branchid, @VchCode, @Oprid and @etypeid to the same procedure, with
            // @ConditionStr and @ErrorStr as empty strings.
            if (EditionName.Contains("FZNet"))
            {
                IDataParameter[] para ={
            new SqlParameter("@BillNumberID ",BillNumberID)};
                if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_BelratorDistributionYS", para))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                IDataParameter[] para ={
           new SqlParameter("@Branchid",stypeid), 
           new SqlParameter("@VchCode",oldvchcode),
           new SqlParameter("@ConditionStr",""),
           new SqlParameter("@Oprid", yanshouid),
           new SqlParameter("@ErrorStr",""),
           new SqlParameter("@etypeid",etypeid),
           null};
                if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_BelratorDistributionYS", para))
                {
                    return true;
                }
                else
                {
                    return false;
                }

            }
        
        }
        /// <summary>
        /// 提交单据录入数据
        /// </summary>
        /// <param name="BillNumberID">单据ID</param>
        /// <param name="Billtype">单据类型</param>
        /// <returns>成功true, 失败false</returns>
        public bool IsSubmitBill(string DbName,string BillNumberID, string Billtype, string EditionName)
        {
            IDataParameter[] para ={
            new SqlParameter("@BillNumberID",BillNumberID)};
            // Bill types are checked in this order: StockCheck, CusStockQty, PickBill or
            // CompletionBill, the check types, InstantStockCheck or CargoCheck. Any other type
            // name, including an unknown one, goes to PR_BelratorBillIndex.
            if (Billtype != "StockCheck")
            {
                //客户库存提交
                if (Billtype == "CusStockQty")
                {
                    if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_BelratorBillIndexCus", para))
                    {
                        return true;
                    }
                    return false;
                }
                //抽货单、完成单
                if (Billtype == "PickBill" || Billtype == "CompletionBill")
                {
                    // Pick and completion bills report success without any database call.
                    return true;
                }
                //销售订单审核，采购订单审核，销售单审核，销售退货单审核，采购单审核，采购退货单审核，同价调价单审核,异价调价单审核，拼合抽货单审核，拼合订货审核，送货订单审核，同价抽货单审核,零售单审核
                else if (Billtype == "SaleOrderCheck" || Billtype == "BuyOrderCheck" || Billtype == "SaleCheck" || Billtype == "SaleBackCheck" || Billtype == "BuyCheck" || Billtype == "BuyBackCheck" || Billtype == "SameMoveCheck" || Billtype == "DistinctMoveCheck" || Billtype == "JoinPickCheck" || Billtype == "JoinOrderCheck" || Billtype == "SendOrderCheck" || Billtype == "SamePickCheck" || Billtype == "RetailCheck")
                {
                    // The check procedure takes @BillID, so the single entry of the shared
                    // parameter array is replaced before the call; every other branch sends
                    // @BillNumberID. Example: SaleCheck with id 42 runs PR_belratorBillCheck with
                    // @BillID = 42.
                    para[0] = new SqlParameter("@BillID", BillNumberID);
                    if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_belratorBillCheck", para))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                //即时库存审核, 掌柜称重提交
                else if (Billtype == "InstantStockCheck" || Billtype == "CargoCheck" )
                {
                    // These two types use the same stock check procedure as StockCheck, also with
                    // @BillNumberID.
                    if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_BelratorStockCheck", para))
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_BelratorBillIndex", para))
                    {
                        try
                        {
                            // After the index procedure succeeds, the listed buy, order, sale,
                            // return and retail types also run PR_Belrator_GoodsVirtual. An
                            // exception from that call is swallowed, so the submission still
                            // returns true; a type not in this list runs only
                            // PR_BelratorBillIndex.
                            if (Billtype == "Buy" || Billtype == "BuyBuyOrder" || Billtype == "SaleOrder" || Billtype == "BuyBack" || Billtype == "Sale" || Billtype == "SaleBack" || Billtype == "SaleBackChange" ||Billtype=="Retail")
                            {
                                DBManager.SQLDBManger.getDbHelper(DbName).sql_table_run("PR_Belrator_GoodsVirtual");
                            }
                        }
                        catch
                        {
                            
                        }                
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                //盘点模块提交
                if (DBManager.SQLDBManger.getDbHelper(DbName).IsRunProcedure("PR_BelratorStockCheck", para))
                {
                    return true;
                }
                return false;
            }
        }

        public string GerVchcodeById(string DbName, string billnumberid)
        {
            string vchcode = string.Empty;
            // Only rows with state 3 match. The first matching row's vchcode is returned, or an
            // empty string when there is none.
            string sql = "select vchcode from Belrator_BillIndex where billnumberid='" + EscapeSql(billnumberid) + "' and (state=3  )";
            DataTable dt = DBManager.SQLDBManger.getDbHelper(DbName).Query(sql, 0).Tables[0];
            if (dt.Rows.Count > 0)
            {
                vchcode = dt.Rows[0]["vchcode"].ToString();
            }
            return vchcode;
        }
        /// <summary>
        /// 插入配送验收单
        /// </summary>
        /// <returns></returns>
        public bool InsertSendCheckBill(Model.JsonClass.ReqJsonSubmitSendBillCheck json)
        {
            // CheckDate is the server's current date in yyyy-MM-dd form, while BillDate is taken
            // from the request as sent.
            string strtime = DateTime.Now.ToString("yyyy-MM-dd");
            List<string> sqlList = new List<string>()
            {
               "INSERT INTO dbo.Belrator_SendCheckBillIndex (BillID,BillType,SourceBillType,SourceBillID,BillDate,CheckMode,CheckUserID,CheckDate,Comment)\r\n                    VALUES ('"+EscapeSql(json.BillIndex.BillID)+"','"+EscapeSql(json.BillIndex.BillType)+"','"+EscapeSql(json.BillIndex.SourceBillType)+"','"+EscapeSql(json.BillIndex.SourceBillID)+"','"+EscapeSql(json.BillIndex.BillDate)+"',\r\n                                        '"+EscapeSql(json.BillIndex.CheckMode)+"','"+EscapeSql(json.BillIndex.CheckUserID)+"','"+strtime+"','"+EscapeSql(json.BillIndex.Comment)+"')"
            };

            // Adds one body INSERT per line item, all keyed by the header's BillID; an empty
            // BillBody sends the header alone. Quantities are written unquoted through SqlNumber,
            // and text fields are quoted through EscapeSql.
            foreach (Model.JsonClass.ReqJsonSubmitSendBillCheck_BillBody item in json.BillBody)
            {
                sqlList.Add("INSERT INTO dbo.Belrator_SendCheckBillBody (BillID,SourceDlyOrder,PTypeID,UnitID,UnitNum,SourceQty,CheckQty,Comment,ColorID,SizeID)\r\n                                        VALUES  ('"+EscapeSql(json.BillIndex.BillID)+"','"+EscapeSql(item.SourceDlyOrder)+"','"+EscapeSql(item.PTypeID)+"','"+EscapeSql(item.UnitID)+"','"+EscapeSql(item.UnitNum)+"',\r\n                                            "+SqlNumber(item.SourceQty)+","+SqlNumber(item.CheckQty)+",'"+EscapeSql(item.Comment)+"','"+EscapeSql(item.ColorID)+"','"+EscapeSql(item.SizeID)+"')");
            }
            // The header and all line inserts go to ExecuteSqlTran as one list, and success means
            // it returned a value above zero.
            return DBManager.SQLDBManger.getDbHelper(json.DbName).ExecuteSqlTran(sqlList) > 0;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Null becomes an empty string, and each single quote is doubled so it stays inside
            // the quoted literal: ab'c becomes ab''c.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 将数量值转换为SQL数字文本
        /// </summary>
        private static string SqlNumber(object value)
        {
            // Using the invariant culture for both parsing and printing keeps the decimal point a
            // period whatever the server culture. So 12.5 is written as 12.5, not 12,5, which
            // would split the VALUES list. Null gives 0, and text that is not a number throws
            // FormatException.
            return Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
