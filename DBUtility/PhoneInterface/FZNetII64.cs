/*
 * Builds parameterised SQL Server report queries for the phone interface and returns the result
 * tables: stock, receivables and payables, price tracking, sales, requisitions, costs and
 * collections. Shared SQL fragments held in constants (voucher-type CASE expressions, sale sign,
 * FROM and WHERE clauses) are concatenated by private helpers such as StockFrom, ArApTotals,
 * ArApList, StockAreaTables, SaleLines and PTypeSales, and the public overrides call these helpers
 * with a different roll-up key or extra filter. Permission conditions come from the base class
 * through LimitJoins, which looks up the login's powers with GetUserPower, or through Limit, which
 * takes a power value from the caller; both then call GetLimitSqlStr. Queries run through
 * SQLDBManger.getDbHelper(dbName).Query with parameters built by Param, and optional filters are
 * written as "(@X = '' OR ...)", so an empty or null argument switches a filter off. The empty
 * subclasses at the end inherit all of this unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DBUtility.DBManager;
using Model;
using Model.JsonClass;

namespace DBUtility.PhoneInterface
{
    /// <summary>
    /// 手机接口的版本类，与网页后台的版本类同名（见 WEBEditionNameManger.cs）
    /// </summary>
    public class FZNetII64 : BasePhoneInterface
    {
        #region 库存、往来与价格报表

        /// <summary>单据的应收增减（销售出库加，销售退货、收款减）</summary>
        private const string ArChange = "CASE n.VchType WHEN 11 THEN n.Total WHEN 45 THEN -n.Total WHEN 4 THEN -n.Total ELSE 0 END";

        /// <summary>单据的应付增减（采购入库加，采购退货、付款减）</summary>
        private const string ApChange = "CASE n.VchType WHEN 34 THEN n.Total WHEN 6 THEN -n.Total WHEN 66 THEN -n.Total ELSE 0 END";

        private static SqlParameter Param(string name, object value)
        {
            // Null becomes '' so that the "(@X = '' OR ...)" guards treat a missing JSON field as
            // "no filter" instead of comparing against NULL, which would match nothing. For
            // example, a null STypeID_ returns rows for every store.
            return new SqlParameter(name, value ?? "");
        }

        /// <summary>column 在 @ParID 之下；根类 00000 之下为全部</summary>
        private static string Under(string column)
        {
            // Returns a fragment that starts with AND, for appending after a WHERE clause, and it
            // needs an @ParID parameter on the same query. Codes are hierarchical prefixes: with
            // @ParID 00001, a column value 0000100002 matches and 0000200001 does not. An empty
            // @ParID also matches every non-null value, because '' + '%' is just '%'.
            return " AND (@ParID = '00000' OR " + column + " LIKE @ParID + '%') ";
        }

        /// <summary>登录人的查询权限条件；pairs 为权限名（PNum、BNum、KNum……）与关联列，成对给出</summary>
        private string LimitJoins(string dbName, string loginID, params string[] pairs)
        {
            // All six powers start as "1", which is the value the summaries elsewhere treat as "no
            // restriction". They stay "1" for any power that GetUserPower, which fills them by
            // ref, does not change.
            string p = "1", b = "1", k = "1", a = "1", s = "1", e = "1";
            // A missing login is replaced by "00000". That same value is then used both for the
            // power lookup and inside every generated condition.
            loginID = string.IsNullOrEmpty(loginID) ? "00000" : loginID;
            GetUserPower(dbName, loginID, ref p, ref b, ref k, ref a, ref s, ref e);
            // Maps each permission name to the value just looked up, so callers can name the
            // permission in pairs. A name other than these six throws KeyNotFoundException.
            Dictionary<string, string> nums = new Dictionary<string, string> { { "PNum", p }, { "BNum", b }, { "KNum", k }, { "ANum", a }, { "SNum", s }, { "ENum", e } };
            string joins = "";
            // Walks the pairs two at a time. For example, ("PNum", "g.PTypeID", "KNum",
            // "g.KTypeID") produces two conditions, and an odd trailing element is ignored by the
            // i + 1 < Length test.
            for (int i = 0; i + 1 < pairs.Length; i += 2)
            {
                // Each fragment is appended directly after the FROM joins and before WHERE in
                // every caller. Whatever GetLimitSqlStr returns must therefore fit there, either
                // as a join or as an empty string.
                joins += GetLimitSqlStr(nums[pairs[i]], pairs[i], pairs[i + 1], loginID);
            }
            return joins;
        }

        /// <summary>
        /// 库存查询的公共部分：按 groupBy 汇总 GoodsStocks，keyed 为汇总到的商品（p）的关联式
        /// </summary>
        private string StockFrom(string dbName, string loginID, string keyed)
        {
            // keyed decides which PType row (p) each stock row is summed into. "LEFT(g.PTypeID,
            // @Len)" rolls items up into their ancestor at code length @Len; for example, with
            // @Len 10, an item coded 000010000200003 counts under type 0000100002. "g.PTypeID"
            // keeps one row per item. l is always the stocked item itself, so its own retail price
            // is used even when p is a class. The inner joins drop stock rows whose warehouse, or
            // rolled-up type, does not exist. The caller must supply @KTypeID and @STypeID, using
            // '' for "all".
            return @" FROM GoodsStocks g
                        INNER JOIN Stock k ON k.TypeID = g.KTypeID
                        INNER JOIN PType p ON p.TypeID = " + keyed + @"
                        LEFT JOIN PType l ON l.TypeID = g.PTypeID
                        LEFT JOIN Color c ON c.ColorID = g.ColorID
                        LEFT JOIN Size z ON z.SizeID = g.SizeID "
                    + LimitJoins(dbName, loginID, "PNum", "g.PTypeID", "KNum", "g.KTypeID") + @"
                      WHERE p.Deleted = 0 AND (@KTypeID = '' OR g.KTypeID = @KTypeID) AND (@STypeID = '' OR k.STypeID = @STypeID) ";
        }

        /// <summary>
        /// Average cost is total value divided by quantity, for example 100 / 4 = 25. It is 0 when
        /// the summed quantity is 0, which avoids a divide-by-zero error.
        /// </summary>
        private const string StockPrice = "CASE WHEN SUM(g.Qty) = 0 THEN 0 ELSE SUM(g.Total) / SUM(g.Qty) END Price";

        /// <summary>
        /// Meant to be used with StockFrom and StockGroup. RetailPrice is p's own price, which may
        /// be a class row, while AveTotal adds up quantity times each individual item's retail
        /// price taken from l. Missing prices count as 0.
        /// </summary>
        private const string StockColumns = @"p.TypeID PTypeID_, p.UserCode PTypeCode, p.ParID ParID_, p.SonNum Sonnum, p.FullName PTypeName,
                        p.Standard PStandard, p.Type PType, p.Unit1 Unit, SUM(g.Qty) Qty,
                        " + StockPrice + @", SUM(g.Total) Total,
                        ISNULL(p.RetailPrice, 0) RetailPrice, SUM(g.Qty * ISNULL(l.RetailPrice, 0)) AveTotal";

        /// <summary>
        /// Must list every non-aggregated p column in StockColumns. A column added to one of the
        /// two constants has to be added to the other, or SQL Server rejects the query.
        /// </summary>
        private const string StockGroup = " GROUP BY p.TypeID, p.UserCode, p.ParID, p.SonNum, p.FullName, p.Standard, p.Type, p.Unit1, p.RetailPrice ";

        /// <summary>库存汇总：ParID_ 下一级（编号长度 j）的商品或类别，各含其下全部商品的库存</summary>
        public override DataTable GetStockReport(GetStockReportRootObject json, int j)
        {
            // Rolls items up to code length j and keeps only the roll-up rows whose parent is
            // ParID_. For example, with ParID_ 00001 and j 10, this gives one row per direct child
            // of 00001, and each row holds the stock of everything under that child. An empty
            // ParID_ removes the parent filter.
            string sql = "SELECT " + StockColumns + StockFrom(json.DbName, json.LoginID, "LEFT(g.PTypeID, @Len)")
                + " AND (@ParID = '' OR p.ParID = @ParID) " + StockGroup + " ORDER BY p.TypeID";
            // j is sent as @Len, so LEFT cuts codes at that length. KTypeID_ and STypeID_ given as
            // null or '' leave the warehouse and store filters off.
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@Len", j), Param("@ParID", json.ParID_), Param("@KTypeID", json.KTypeID_), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>线性库存：ParID_ 之下每个商品一行</summary>
        public override DataTable GetLinearList(GetStockReportRootObject json)
        {
            // Keeps one row per stocked item and uses Under to limit the rows to items below
            // ParID_. A ParID_ of 00000 or '' returns every item.
            string sql = "SELECT " + StockColumns + StockFrom(json.DbName, json.LoginID, "g.PTypeID")
                + Under("g.PTypeID") + StockGroup + " ORDER BY p.TypeID";
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@ParID", json.ParID_), Param("@KTypeID", json.KTypeID_), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>
        /// 分仓库存：SortID 为 1 时每个商品按仓库、颜色、尺码各一行，否则每个商品一行（各仓合计）；
        /// KNum 非 1 时只含登录人有权限的仓库
        /// </summary>
        public override DataTable GetStockAreaReport(string DbName, string SortID, string KTypeID_, string PTypeID_, string STypeID_, string KNum, string LoginID, string CargoID, string ColorID, string SizeID)
        {
            // Only the exact string "1" selects per-warehouse, colour and size rows. Any other
            // value, including null, gives per-item totals.
            bool area = SortID == "1";
            // These keys are added to the GROUP BY only in area mode. They must match the
            // non-aggregated warehouse, colour and size columns selected in that mode.
            string keys = area ? "g.KTypeID, k.FullName, g.ColorID, c.ColorName, g.SizeID, z.SizeName" : "";
            // In total mode, constant empty columns keep the same column names, so the table has
            // the same schema in both modes. Unlike StockFrom, p is joined straight to the item,
            // there is no Deleted filter, and only warehouse permission is applied, using the KNum
            // value the caller passes. AveTotal here is the summed quantity times the item's own
            // retail price.
            string sql = @"SELECT p.TypeID PTypeID_, p.FullName PTypeName, p.ParID ParID_, p.SonNum Sonnum, p.Standard PStandard, p.Type PType, p.Unit1 Unit,
                        " + (area ? "g.KTypeID KTypeID_, k.FullName KTypeName, g.ColorID, ISNULL(c.ColorName, '') ColorName, g.SizeID SizeId, ISNULL(z.SizeName, '') SizeName"
                                  : "'' KTypeID_, '' KTypeName, '' ColorID, '' ColorName, '' SizeId, '' SizeName") + @",
                        SUM(g.Qty) Qty, " + StockPrice + @", SUM(g.Total) Total,
                        ISNULL(p.RetailPrice, 0) RetailPrice, SUM(g.Qty) * ISNULL(p.RetailPrice, 0) AveTotal
                    FROM GoodsStocks g
                        INNER JOIN Stock k ON k.TypeID = g.KTypeID
                        INNER JOIN PType p ON p.TypeID = g.PTypeID
                        LEFT JOIN Color c ON c.ColorID = g.ColorID
                        LEFT JOIN Size z ON z.SizeID = g.SizeID "
                + GetLimitSqlStr(KNum, "KNum", "g.KTypeID", LoginID) + @"
                    WHERE g.PTypeID LIKE @PTypeID + '%' AND (@KTypeID = '' OR g.KTypeID = @KTypeID) AND (@STypeID = '' OR k.STypeID = @STypeID)
                        AND (@CargoID = '' OR p.UserCode LIKE '%' + @CargoID + '%') AND (@ColorID = '' OR g.ColorID = @ColorID) AND (@SizeID = '' OR g.SizeID = @SizeID)
                    GROUP BY p.TypeID, p.FullName, p.ParID, p.SonNum, p.Standard, p.Type, p.Unit1, p.RetailPrice" + (area ? ", " + keys : "") + @"
                    ORDER BY p.TypeID" + (area ? ", g.KTypeID, g.ColorID, g.SizeID" : "");
            // An empty PTypeID_ matches every item, because the prefix test becomes LIKE '%'.
            // CargoID is a substring match on the item's UserCode, and empty ColorID or SizeID
            // values disable those filters.
            return SQLDBManger.getDbHelper(DbName).Query(sql, Param("@PTypeID", PTypeID_), Param("@KTypeID", KTypeID_), Param("@STypeID", STypeID_),
                Param("@CargoID", CargoID), Param("@ColorID", ColorID), Param("@SizeID", SizeID)).Tables[0];
        }

        /// <summary>商品库存数量；PTypeID_ 为已加引号的编号列表，STypeID_ 为门店条件（由调用方拼好）</summary>
        public override DataTable GetPTypeStockQty(GetPTypeStockQty json)
        {
            // Both inputs are inserted into the SQL text rather than sent as parameters. PTypeID_
            // must be a ready-made list of quoted codes for IN ( ), such as 'A01','A02', and an
            // empty list makes the statement invalid. STypeID_ must begin with an operator that
            // completes the expression "ISNULL(k.STypeID, '') ...", such as IN ('01','02'); stores
            // with no store ID compare as ''.
            string sql = @"SELECT g.PTypeID PTypeID, SUM(g.Qty) StockQty FROM GoodsStocks g INNER JOIN Stock k ON k.TypeID = g.KTypeID
                    WHERE g.PTypeID IN (" + json.PTypeID_ + ") AND ISNULL(k.STypeID, '') " + json.STypeID_ + " GROUP BY g.PTypeID ORDER BY g.PTypeID";
            // No parameters are passed because every value is already in the SQL text. Items with
            // no stock rows are absent from the result rather than shown as 0.
            return SQLDBManger.getDbHelper(json.DbName).Query(sql).Tables[0];
        }

        /// <summary>一个商品按颜色、尺码的库存数量；STypeID_ 为门店条件（由调用方拼好）</summary>
        public override DataTable GetPTypeStockQtyDetail(GetPTypeStockQtyDetail json)
        {
            // Sums stock per colour and size over every warehouse that passes the store condition.
            // Rows without a matching colour or size still appear, with an empty name. STypeID_ is
            // spliced in the same way as in GetPTypeStockQty.
            string sql = @"SELECT g.ColorID, ISNULL(c.ColorName, '') ColorName, g.SizeID, ISNULL(z.SizeName, '') SizeName, SUM(g.Qty) StockQty
                    FROM GoodsStocks g INNER JOIN Stock k ON k.TypeID = g.KTypeID
                        LEFT JOIN Color c ON c.ColorID = g.ColorID LEFT JOIN Size z ON z.SizeID = g.SizeID
                    WHERE g.PTypeID = @PTypeID AND ISNULL(k.STypeID, '') " + json.STypeID_ + @"
                    GROUP BY g.ColorID, c.ColorName, g.SizeID, z.SizeName ORDER BY g.ColorID, g.SizeID";
            // Only the item code is parameterised here; the store condition is already in the SQL
            // text.
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@PTypeID", json.PTypeID_)).Tables[0];
        }

        /// <summary>往来汇总的公共部分：keyed 为汇总到的往来单位（b）的关联式</summary>
        private DataTable ArApTotals(GetBTypeAPTotalReportRootObject json, string keyed, string where, int len)
        {
            // Sums ArChange and ApChange over every DlyNdx row, with no date limit, so each row is
            // the balance to date for one roll-up unit. For example, a sale (11) of 500 and a
            // receipt (4) of 200 give ARTotal 300. keyed rolls rows up as in StockFrom, and rows
            // are limited by the login's BNum on n.BTypeID.
            string sql = @"SELECT b.TypeID BTypeID_, b.ParID ParID, b.SonNum Sonnum, b.FullName BTypeName,
                        SUM(" + ArChange + ") ARTotal, SUM(" + ApChange + @") APTotal
                    FROM DlyNdx n INNER JOIN BType b ON b.TypeID = " + keyed + " "
                + LimitJoins(json.DbName, json.LoginID, "BNum", "n.BTypeID") + @"
                    WHERE b.Deleted = 0 AND (@STypeID = '' OR n.STypeID = @STypeID) " + where + @"
                    GROUP BY b.TypeID, b.ParID, b.SonNum, b.FullName ORDER BY b.TypeID";
            // @Len is always sent, but it only has an effect when keyed or where uses it.
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@Len", len), Param("@ParID", json.ParID_), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>应收应付汇总：ParID_ 下一级（编号长度 len）的往来单位或类别的应收、应付余额</summary>
        public override DataTable GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject json, int len)
        {
            // Rolls units up to code length len and keeps the children of ParID_. An empty ParID_
            // keeps every roll-up row.
            return ArApTotals(json, "LEFT(n.BTypeID, @Len)", " AND (@ParID = '' OR b.ParID = @ParID)", len);
        }

        /// <summary>应收应付汇总（对账单）：ParID_ 之下每个往来单位一行</summary>
        public override DataTable GetBTypeAPTotalLinerReport(GetBTypeAPTotalReportRootObject json, int len)
        {
            // One row per unit below ParID_ through Under. len is passed on, but nothing in this
            // query refers to @Len.
            return ArApTotals(json, "n.BTypeID", Under("n.BTypeID"), len);
        }

        /// <summary>往来明细：期间内的单据（increase 为应收增加，reduce 为应收减少），dtTotal 为期初余额</summary>
        private DataTable ArApList(string DbName, string STypeID_, string starttime, string endtime, string BTypeID_, ref DataTable dtTotal, string increase, string reduce, string change)
        {
            // One helper and one shared WHERE clause serve both statements, so the opening balance
            // and the period rows cover the same unit and store.
            DbHelperSQL helper = SQLDBManger.getDbHelper(DbName);
            string where = " WHERE n.BTypeID = @BTypeID AND (@STypeID = '' OR n.STypeID = @STypeID) ";
            // The opening balance sums change over every document dated before @Begin. It comes
            // back through dtTotal as a single row with the column BeforeTotal, and ISNULL makes
            // it 0 when there is no earlier document.
            dtTotal = helper.Query("SELECT ISNULL(SUM(" + change + "), 0) BeforeTotal FROM DlyNdx n" + where + " AND n.Date < @Begin",
                Param("@BTypeID", BTypeID_), Param("@STypeID", STypeID_), Param("@Begin", starttime)).Tables[0];
            // Only rows where increase or reduce is non-zero are kept, so voucher types that do
            // not affect this balance drop out. Both dates are inclusive, and rows are ordered by
            // date and then voucher code for a running balance.
            string sql = "SELECT n.VchCode vchcode, n.Date date, n.Number number, n.VchType vchtype, n.Comment, " + increase + " increase, " + reduce + @" reduce
                    FROM DlyNdx n" + where + " AND n.Date >= @Begin AND n.Date <= @End AND (" + increase + " <> 0 OR " + reduce + " <> 0) ORDER BY n.Date, n.VchCode";
            // The period query repeats the three parameters of the opening query and adds @End.
            return helper.Query(sql, Param("@BTypeID", BTypeID_), Param("@STypeID", STypeID_), Param("@Begin", starttime), Param("@End", endtime)).Tables[0];
        }

        /// <summary>应收明细</summary>
        public override DataTable GetReceivableListfz(string DbName, string STypeID_, string starttime, string endtime, string BTypeID_, ref DataTable dtTotal)
        {
            // Sales outbound (11) count as increases, while sales returns (45) and receipts (4)
            // count as reductions, which matches ArChange. For example, opening 100, then a sale
            // of 50 and a receipt of 30, gives a balance of 100 + 50 - 30 = 120.
            return ArApList(DbName, STypeID_, starttime, endtime, BTypeID_, ref dtTotal,
                "CASE n.VchType WHEN 11 THEN n.Total ELSE 0 END", "CASE WHEN n.VchType IN (45, 4) THEN n.Total ELSE 0 END", ArChange);
        }

        /// <summary>应付明细：reduce 为应付增加（采购入库），increase 为应付减少（采购退货、付款）</summary>
        public override DataTable GetPayableListfz(string DbName, string STypeID_, string starttime, string endtime, string BTypeID_, ref DataTable dtTotal)
        {
            // Here the column roles are swapped relative to ApChange: reduce holds purchases (34)
            // and increase holds returns and payments (6, 66). A running payable balance is
            // therefore opening + reduce - increase; for example, 200 + 80 - 50 = 230.
            return ArApList(DbName, STypeID_, starttime, endtime, BTypeID_, ref dtTotal,
                "CASE WHEN n.VchType IN (6, 66) THEN n.Total ELSE 0 END", "CASE n.VchType WHEN 34 THEN n.Total ELSE 0 END", ApChange);
        }

        /// <summary>starttime 之前的余额；type 为 1 时是应付，否则是应收</summary>
        public override string GetBeforeTotal(string type, string BTypeID_, string starttime, string STypeID_, string DbName)
        {
            // "1" selects ApChange. Any other value, including null, selects ArChange. The sum
            // covers documents strictly before starttime.
            string sql = "SELECT ISNULL(SUM(" + (type == "1" ? ApChange : ArChange) + @"), 0) FROM DlyNdx n
                    WHERE n.BTypeID = @BTypeID AND (@STypeID = '' OR n.STypeID = @STypeID) AND n.Date < @Begin";
            // An aggregate without GROUP BY always returns exactly one row, so Rows[0] exists even
            // for a unit with no documents, and ISNULL turns that case into "0".
            return SQLDBManger.getDbHelper(DbName).Query(sql, Param("@BTypeID", BTypeID_), Param("@STypeID", STypeID_), Param("@Begin", starttime)).Tables[0].Rows[0][0].ToString();
        }

        /// <summary>往来单据明细（每个商品行一行，收付款单一行）；ArApType 为 1 时是应付单据，否则是应收单据</summary>
        public override DataTable GetBTypeARAPTotalDetailList(BTypeARAPTotalDetailList json)
        {
            // Payable mode takes purchase-side types (34, 6, 66), and receivable mode takes
            // sale-side types (11, 45, 4). add is the one type that raises the balance.
            bool payable = json.ArApType == "1";
            string add = payable ? "34" : "11";
            // The LEFT JOIN to Dly yields one row per item line. A voucher with no Dly lines, such
            // as a receipt, yields a single row whose item columns are null and whose amount falls
            // back to n.Total through ISNULL. AddTotal takes the amount when the voucher type
            // equals add, and RecTotal takes it otherwise. Only a start date is applied; there is
            // no end date.
            string sql = @"SELECT n.VchCode BillID, n.VchType BillType, n.Number BillCode, n.Date BillDate, e.UserCode ETypeCode, e.FullName ETypeName,
                        p.UserCode PTypeCode, p.FullName PTypeName, d.Qty, d.Price, ISNULL(d.Total, n.Total) Total,
                        CASE WHEN n.VchType = " + add + @" THEN ISNULL(d.Total, n.Total) ELSE 0 END AddTotal,
                        CASE WHEN n.VchType = " + add + @" THEN 0 ELSE ISNULL(d.Total, n.Total) END RecTotal
                    FROM DlyNdx n LEFT JOIN Dly d ON d.VchCode = n.VchCode LEFT JOIN PType p ON p.TypeID = d.PTypeID LEFT JOIN Employee e ON e.TypeId = n.ETypeID
                    WHERE n.BTypeID = @BTypeID AND n.VchType IN (" + (payable ? "34, 6, 66" : "11, 45, 4") + @")
                        AND n.Date >= @Begin AND (@STypeID = '' OR n.STypeID = @STypeID)
                    ORDER BY n.Date, n.VchCode";
            // STypeID_ given as '' or null covers all stores.
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@BTypeID", json.BTypeID_), Param("@Begin", json.BeginDate), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>一个往来单位的应收与预收（ArApType 为 1 时应付与预付）余额</summary>
        public override DataTable GetBTypeAPARTotal(ReqJsonGetBTypeAPARTotal json)
        {
            // Sums over the unit's whole history, with no date filter. YpYrTotal adds PreTotal
            // only on receipt (4) or payment (66) vouchers, matching the mode. A unit with no
            // documents still gets one row of zeros.
            string sql = "SELECT ISNULL(SUM(" + (json.ArApType == "1" ? ApChange : ArChange) + "), 0) ApArTotal, ISNULL(SUM(CASE n.VchType WHEN " + (json.ArApType == "1" ? "66" : "4") + @" THEN n.PreTotal ELSE 0 END), 0) YpYrTotal FROM DlyNdx n
                    WHERE n.BTypeID = @BTypeID AND (@STypeID = '' OR n.STypeID = @STypeID)";
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@BTypeID", json.BTypeID_), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>
        /// 分仓库存的三张表：按 keys 汇总的主表、再按仓库分的明细 kdt、出现的仓库 dts
        /// </summary>
        private DataTable StockAreaTables(string dbName, string loginID, string parID, string kTypeID, string sTypeID, int len, string columns, string keys, ref DataTable kdt, ref DataTable dts)
        {
            // from is built once, so all three statements share the same roll-up, parent filter,
            // permission joins and warehouse and store filters, and GetUserPower is called only
            // once.
            string from = StockFrom(dbName, loginID, "LEFT(g.PTypeID, @Len)") + " AND (@ParID = '' OR p.ParID = @ParID) ";
            // keys must be the GROUP BY form of every non-aggregated expression in columns,
            // without aliases. Statement two adds the warehouse to the grouping. Statement three
            // lists the distinct warehouses that appear in the filtered rows, ordered by code. The
            // three statements are separated by ";".
            string sql = "SELECT " + columns + ", SUM(g.Qty) Qty, SUM(g.Total) Total" + from + " GROUP BY " + keys + " ORDER BY " + keys + ";"
                + "SELECT " + columns + ", g.KTypeID KTypeID_, k.FullName KTypeName, SUM(g.Qty) Qty, SUM(g.Total) Total" + from + " GROUP BY " + keys + ", g.KTypeID, k.FullName ORDER BY " + keys + ", g.KTypeID;"
                + "SELECT DISTINCT g.KTypeID KTypeID_, k.FullName KTypeName" + from + " ORDER BY g.KTypeID";
            // The result sets come back as tables in statement order.
            DataSet ds = SQLDBManger.getDbHelper(dbName).Query(sql, Param("@Len", len), Param("@ParID", parID), Param("@KTypeID", kTypeID), Param("@STypeID", sTypeID));
            // Tables[1] holds the per-warehouse breakdown and Tables[2] the warehouse list, and
            // both are handed back through the ref arguments.
            kdt = ds.Tables[1];
            dts = ds.Tables[2];
            return ds.Tables[0];
        }

        /// <summary>辅助数量分仓库存：ParID_ 下一级（编号长度 len）的商品或类别</summary>
        public override DataTable GetFZStockAreaReportList(GetFZStockAreaReportObject json, int len, ref DataTable kdt, ref DataTable dts)
        {
            // One row per roll-up item or class at code length len, with the per-warehouse figures
            // in kdt.
            return StockAreaTables(json.DbName, json.LoginID, json.ParID_, json.KTypeID_, json.STypeID_, len,
                "p.TypeID PTypeID_, p.SonNum Sonnum, p.UserCode PTypeCode, p.FullName PTypeName", "p.TypeID, p.SonNum, p.UserCode, p.FullName", ref kdt, ref dts);
        }

        /// <summary>辅助数量分仓库存明细：同上，再按颜色、尺码分行</summary>
        public override DataTable GetFZStockAreaDetailReportList(GetFZStockAreaDetailReportObject json, int len, ref DataTable kdt, ref DataTable dts)
        {
            // The colour and size IDs are grouped, and so are the raw names. ISNULL is applied to
            // the grouped name columns only in the select list, which SQL Server allows.
            return StockAreaTables(json.DbName, json.LoginID, json.ParID_, json.KTypeID_, json.STypeID_, len,
                "p.TypeID PTypeID_, p.UserCode PTypeCode, p.FullName PTypeName, g.ColorID, ISNULL(c.ColorName, '') ColorName, g.SizeID, ISNULL(z.SizeName, '') SizeName",
                "p.TypeID, p.UserCode, p.FullName, g.ColorID, c.ColorName, g.SizeID, z.SizeName", ref kdt, ref dts);
        }

        /// <summary>一个商品的分仓库存：合计 SUMDT、每仓一行 KDT、每仓按颜色尺码 PDT</summary>
        public override DataSet GetPTypeStockAreaDetailReport(ReqJsonGetPTypeStockAreaDetailReport json)
        {
            // Each stock row is tied to its own item and limited to the one requested code.
            // Permission and store filters still come from StockFrom.
            string from = StockFrom(json.DbName, json.LoginID, "g.PTypeID") + " AND g.PTypeID = @PTypeID ";
            // The first statement always returns one row thanks to ISNULL, even when the item has
            // no stock. The second gives one row per warehouse with its average cost, and the
            // third splits each warehouse by colour and size.
            string sql = "SELECT ISNULL(SUM(g.Qty), 0) SumQty, ISNULL(SUM(g.Total), 0) SumTotal" + from + ";"
                + "SELECT g.KTypeID KTypeID, k.UserCode KTypeCode, k.FullName KTypeName, SUM(g.Qty) Qty, " + StockPrice + ", SUM(g.Total) Total"
                + from + " GROUP BY g.KTypeID, k.UserCode, k.FullName ORDER BY g.KTypeID;"
                + "SELECT g.KTypeID KTypeId, g.ColorID, ISNULL(c.ColorName, '') ColorName, g.SizeID, ISNULL(z.SizeName, '') SizeName, SUM(g.Qty) Qty, SUM(g.Total) Total"
                + from + " GROUP BY g.KTypeID, g.ColorID, c.ColorName, g.SizeID, z.SizeName ORDER BY g.KTypeID, g.ColorID, g.SizeID";
            // @KTypeID is fixed at '', so StockFrom's warehouse filter is off and every permitted
            // warehouse is included.
            DataSet ds = SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@PTypeID", json.PTypeID_), Param("@KTypeID", ""), Param("@STypeID", json.STypeID_));
            // The names are given by position, so they depend on the statement order above staying
            // the same.
            ds.Tables[0].TableName = "SUMDT";
            ds.Tables[1].TableName = "KDT";
            ds.Tables[2].TableName = "PDT";
            return ds;
        }

        /// <summary>商品对一个往来单位的最近进价与售价，每个单位一行</summary>
        public override DataTable GetPriceTrackOnLine(string DbName, string PTypeID, string BTypeID, string STYPEID)
        {
            // This is a template for a correlated subquery: {0} is the column to return and {1}
            // the voucher type. It reads u.UnitID from the outer query. Ties on date are broken by
            // the latest VchCode, so each subquery yields at most one value.
            string last = @"SELECT TOP 1 {0} FROM Dly d WHERE d.VchType = {1} AND d.PTypeID = @PTypeID AND d.BTypeID = @BTypeID AND d.UnitID = u.UnitID
                        AND (@STypeID = '' OR d.STypeID = @STypeID) ORDER BY d.Date DESC, d.VchCode DESC";
            // Returns one row per unit that appears in any purchase (34) or sale (11) line for
            // this item and trading unit. If a unit has only purchases, its sale columns are NULL,
            // and the other way round. The input codes are echoed back as columns.
            string sql = @"SELECT u.UnitID UnitID_, @BTypeID BTypeID_, @PTypeID PTypeID_,
                        (" + string.Format(last, "d.Price", 34) + @") CostPrice, (" + string.Format(last, "d.Discount", 34) + @") BuyDiscount, (" + string.Format(last, "d.Date", 34) + @") BuyDate,
                        (" + string.Format(last, "d.Price", 11) + @") SalePrice, (" + string.Format(last, "d.Discount", 11) + @") SaleDiscount, (" + string.Format(last, "d.Date", 11) + @") SaleDate
                    FROM (SELECT DISTINCT UnitID FROM Dly WHERE VchType IN (11, 34) AND PTypeID = @PTypeID AND BTypeID = @BTypeID AND (@STypeID = '' OR STypeID = @STypeID)) u
                    ORDER BY u.UnitID";
            return SQLDBManger.getDbHelper(DbName).Query(sql, Param("@PTypeID", PTypeID), Param("@BTypeID", BTypeID), Param("@STypeID", STYPEID)).Tables[0];
        }

        /// <summary>商品最近一次配货给门店的价格</summary>
        public override DataTable GetBranchPriceTrack(ReqJsonGetBranchPriceTrack json)
        {
            // The store match is exact, with no "empty means all" guard, so an empty STypeID_ only
            // matches lines whose store is ''. TOP 1 returns zero or one row.
            string sql = @"SELECT TOP 1 d.Date SendDate, d.Price SendPrice, d.Discount SendDiscount, d.UnitID FROM Dly d
                    WHERE d.VchType = 222 AND d.PTypeID = @PTypeID AND d.STypeID = @STypeID ORDER BY d.Date DESC, d.VchCode DESC";
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@PTypeID", json.PTypeID_), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        #endregion

        #region 销售、要货、费用与收款报表

        /// <summary>销售行的正负（销售退货为负）</summary>
        private const string SaleSign = "CASE WHEN d.VchType = 45 THEN -1 ELSE 1 END";

        /// <summary>
        /// Voucher types other than these three give NULL. Sale queries apply SaleWhere, which
        /// keeps only these three types.
        /// </summary>
        private const string BillName = "CASE d.VchType WHEN 11 THEN '销售出库单' WHEN 45 THEN '销售退货单' WHEN 12 THEN '零售单' END";

        /// <summary>期间内已过账的销售、销售退货、零售商品行（d 行、n 单据、p 商品、b 往来单位、e 职员、s 门店、k 仓库）</summary>
        private const string SaleFrom = @" FROM Dly d INNER JOIN DlyNdx n ON n.VchCode = d.VchCode
                        LEFT JOIN PType p ON p.TypeID = d.PTypeID LEFT JOIN BType b ON b.TypeID = n.BTypeID
                        LEFT JOIN Employee e ON e.TypeId = n.ETypeID LEFT JOIN Branch s ON s.BranchID = n.STypeID
                        LEFT JOIN Stock k ON k.TypeID = d.KTypeID LEFT JOIN Color c ON c.ColorID = d.ColorID LEFT JOIN Size z ON z.SizeID = d.SizeID ";

        private const string SaleWhere = " WHERE d.VchType IN (11, 45, 12) AND (@Begin = '' OR n.Date >= @Begin) AND (@End = '' OR n.Date <= @End) ";

        /// <summary>
        /// Every sum is multiplied by SaleSign, so returns are subtracted. For example, a sale of
        /// 10 units for 300 and a return of 2 units for 60 give Qty 8 and Total 240. MTotal is net
        /// sales minus net cost.
        /// </summary>
        private const string SaleSums = "SUM(d.Qty * " + SaleSign + ") Qty, SUM(d.Total * " + SaleSign + ") Total, SUM((d.Total - d.CostTotal) * " + SaleSign + ") MTotal";

        /// <summary>
        /// The net average price is net total divided by net quantity, for example 240 / 8 = 30. It
        /// is 0 when the net quantity is 0.
        /// </summary>
        private const string SalePrice = "CASE WHEN SUM(d.Qty * " + SaleSign + ") = 0 THEN 0 ELSE SUM(d.Total * " + SaleSign + ") / SUM(d.Qty * " + SaleSign + ") END Price";

        /// <summary>
        /// Gross margin as a percentage of net sales. For example, a net total of 240 with a net
        /// cost of 180 gives 60 * 100 / 240 = 25. It is 0 when net sales are 0.
        /// </summary>
        private const string SaleRate = "CASE WHEN SUM(d.Total * " + SaleSign + ") = 0 THEN 0 ELSE SUM((d.Total - d.CostTotal) * " + SaleSign + ") * 100 / SUM(d.Total * " + SaleSign + ") END MlRate";

        /// <summary>合计数量、金额、毛利</summary>
        private const string SaleTotals = "ISNULL(SUM(d.Qty * " + SaleSign + "), 0) SumQty, ISNULL(SUM(d.Total * " + SaleSign + "), 0) SumTotal, ISNULL(SUM((d.Total - d.CostTotal) * " + SaleSign + "), 0) SumMLTotal";

        /// <summary>
        /// Adds one permission condition using a power value supplied by the caller, unlike
        /// LimitJoins, which looks the value up. An empty login becomes "00000", as in LimitJoins.
        /// </summary>
        private string Limit(string num, string limitNum, string column, string loginID)
        {
            return GetLimitSqlStr(num, limitNum, column, string.IsNullOrEmpty(loginID) ? "00000" : loginID);
        }

        /// <summary>
        /// 销售明细：每个销售行一行，按商品（PTypeID_ 及其下级）、往来单位、仓库、职员、门店、部门筛选；
        /// PNum、BNum、ENum 非 1 时只含 UserId 有权限的商品、往来单位、职员；NotZero 为 1 时不含数量为 0 的行；
        /// SortID 为 1 时按商品排序，否则按日期
        /// </summary>
        private DataTable SaleLines(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
            string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum, int NotZero, string DTypeID)
        {
            // Several values are selected twice under different aliases, for example the date as
            // both BillDate and date, so the table carries every spelling. Qty, Total and MTotal
            // are signed, but the per-line MlRate uses raw values, because the sign cancels in the
            // ratio. The unit filter is a prefix test on ISNULL(n.BTypeID, ''), so with an empty
            // BTypeID_, lines with no trading unit are kept too. When NotZero is anything other
            // than 1, that filter is always true.
            string sql = "SELECT n.VchCode, n.Date BillDate, n.Date date, n.Number BillCode, " + BillName + @" BillName,
                        n.BTypeID BTypeID_, b.UserCode BTypeCode, b.UserCode busercode, b.FullName BTypeName, b.FullName bfullname, b.Area,
                        n.ETypeID EtypeID, e.UserCode EUserCode, e.FullName EFullname, n.STypeID STtypeId, s.UserCode STUserCode, s.FullName STFullName,
                        d.PTypeID PTypeID_, p.UserCode PTypeCode, p.FullName PTypeName, p.Standard PStandard, p.Type PType, p.Type, p.Unit1 Unit, p.Unit1 unit1,
                        d.ColorID, ISNULL(c.ColorName, '') Color, ISNULL(c.ColorName, '') ColorName, d.SizeID, ISNULL(z.SizeName, '') Size,
                        d.Qty * " + SaleSign + " Qty, d.Price, d.Total * " + SaleSign + " Total, (d.Total - d.CostTotal) * " + SaleSign + @" MTotal,
                        CASE WHEN d.Total = 0 THEN 0 ELSE (d.Total - d.CostTotal) * 100 / d.Total END MlRate" + SaleFrom
                + Limit(PNum, "PNum", "d.PTypeID", UserId) + Limit(BNum, "BNum", "n.BTypeID", UserId) + Limit(ENum, "ENum", "n.ETypeID", UserId) + SaleWhere + @"
                        AND d.PTypeID LIKE @PTypeID + '%' AND ISNULL(n.BTypeID, '') LIKE @BTypeID + '%' AND (@KTypeID = '' OR d.KTypeID = @KTypeID)
                        AND (@ETypeID = '' OR n.ETypeID = @ETypeID) AND (@STypeID = '' OR n.STypeID = @STypeID) AND (@DTypeID = '' OR n.DTypeID = @DTypeID)
                        AND (@NotZero <> 1 OR d.Qty <> 0)
                    ORDER BY " + (SortID == "1" ? "d.PTypeID, n.Date, n.VchCode" : "n.Date, n.VchCode, d.PTypeID");
            // NotZero is sent as an int, so it is compared numerically with 1.
            return SQLDBManger.getDbHelper(DbName).Query(sql, Param("@Begin", BeginDate), Param("@End", EndDate), Param("@PTypeID", PTypeID_), Param("@BTypeID", BTypeID_),
                Param("@KTypeID", KTypeID_), Param("@ETypeID", ETypeID), Param("@STypeID", STypeID_), Param("@DTypeID", DTypeID), Param("@NotZero", NotZero)).Tables[0];
        }

        /// <summary>销售明细表（分总）</summary>
        public override DataTable GetSaleDetailReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
            string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum, int NotZero, string DTypeID)
        {
            // Passes every filter through unchanged.
            return SaleLines(DbName, SortID, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, PNum, BNum, ENum, NotZero, DTypeID);
        }

        /// <summary>销售明细表（分理）</summary>
        public override DataTable GetSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
            string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            // NotZero 0 and an empty DTypeID leave the zero-quantity and department filters off.
            return SaleLines(DbName, SortID, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, PNum, BNum, ENum, 0, "");
        }

        /// <summary>销售明细表（辅助数量版）</summary>
        public override DataTable GetFZSaleDetailReport(GetSaleDetailReportRootObject back, string PNum, string BNum, string ENum)
        {
            // An empty SortID gives date order, and the request's LoginID is used as the user for
            // the permission conditions.
            return SaleLines(back.DbName, "", back.STypeID_, back.BeginDate, back.EndDate, back.KTypeID_, back.PTypeID_, back.ETypeID, back.BTypeID_, back.LoginID, PNum, BNum, ENum, 0, "");
        }

        /// <summary>销售明细表（辅助数量版，分理）</summary>
        public override DataTable GetFZSaleDetaillxReport(string DbName, string SortID, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_,
            string ETypeID, string BTypeID_, string UserId, string PNum, string BNum, string ENum)
        {
            // Same call as GetSaleDetaillxReport, with the zero-quantity and department filters
            // off.
            return SaleLines(DbName, SortID, STypeID_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, PNum, BNum, ENum, 0, "");
        }

        /// <summary>要货单：按日期、保存日期、状态、经办人、单号、调出调入仓库、商品、门店筛选；LoginID 非管理员时只含其有权限的调入仓库</summary>
        public override DataTable GetFZFZGetBillCourse(string DbName, string BeginDate, string EndDate, string State, string EtypeID_, string BillCode, string KtypeID_, string KtypeID2_, string PtypeID_, string SaveBeginDate, string SaveEnddate, string LoginID, string StypeID_)
        {
            // Reads the requisition headers. Employee is joined five times, so each handler or
            // input column gets its own name. Permission is checked against the receiving
            // warehouse n.KTypeID2. BillCode is a substring match on ISNULL(n.Number, ''), so an
            // empty code matches every bill, including unnumbered ones. The item filter keeps a
            // bill when any of its GetBill lines has a code with the PTypeID prefix. Newest bills
            // come first.
            string sql = @"SELECT n.VchType VCHTYPE, n.VchCode vchcode, n.VchName vchname, n.Date date, n.Number number, n.PhName phname,
                        n.InputNO1, e1.FullName inputname1, n.InputNO2, e2.FullName inputname2, n.InputNO3, e3.FullName inputname3, n.ETypeID etypeid, e.FullName efullname,
                        n.InputNO, e0.FullName inputname, n.KTypeID ktypeid, k.FullName KTypeName, n.KTypeID2 ktypeid2, k2.FullName KType2Name,
                        n.Qty qty, n.Total, n.Comment COMMENT, n.Summary, n.STypeID BcTypeId, s.FullName stypename, n.BillSource, n.SaveDate
                    FROM GetBillNdx n LEFT JOIN Employee e ON e.TypeId = n.ETypeID LEFT JOIN Employee e0 ON e0.TypeId = n.InputNO
                        LEFT JOIN Employee e1 ON e1.TypeId = n.InputNO1 LEFT JOIN Employee e2 ON e2.TypeId = n.InputNO2 LEFT JOIN Employee e3 ON e3.TypeId = n.InputNO3
                        LEFT JOIN Stock k ON k.TypeID = n.KTypeID LEFT JOIN Stock k2 ON k2.TypeID = n.KTypeID2 LEFT JOIN Branch s ON s.BranchID = n.STypeID "
                + LimitJoins(DbName, LoginID, "KNum", "n.KTypeID2") + @"
                    WHERE (@Begin = '' OR n.Date >= @Begin) AND (@End = '' OR n.Date <= @End) AND (@SaveBegin = '' OR n.SaveDate >= @SaveBegin) AND (@SaveEnd = '' OR n.SaveDate <= @SaveEnd)
                        AND (@State = '' OR n.State = @State) AND (@ETypeID = '' OR n.ETypeID = @ETypeID) AND ISNULL(n.Number, '') LIKE '%' + @BillCode + '%'
                        AND (@KTypeID = '' OR n.KTypeID = @KTypeID) AND (@KTypeID2 = '' OR n.KTypeID2 = @KTypeID2) AND (@STypeID = '' OR n.STypeID = @STypeID)
                        AND (@PTypeID = '' OR n.VchCode IN (SELECT VchCode FROM GetBill WHERE PTypeID LIKE @PTypeID + '%'))
                    ORDER BY n.Date DESC, n.VchCode DESC";
            // An empty or null value for any of these parameters disables its filter. The
            // exception is BillCode, which is matched as a substring instead.
            return SQLDBManger.getDbHelper(DbName).Query(sql, Param("@Begin", BeginDate), Param("@End", EndDate), Param("@SaveBegin", SaveBeginDate), Param("@SaveEnd", SaveEnddate),
                Param("@State", State), Param("@ETypeID", EtypeID_), Param("@BillCode", BillCode), Param("@KTypeID", KtypeID_), Param("@KTypeID2", KtypeID2_),
                Param("@STypeID", StypeID_), Param("@PTypeID", PtypeID_)).Tables[0];
        }

        /// <summary>要货单的商品行，每行带单据的合计数量与合计零售金额</summary>
        public override DataTable GetFZFZGetBillCourseDetail(string DbName, string Vchcode)
        {
            // Derived table t totals quantity and retail value per voucher over all its lines, and
            // the INNER JOIN repeats those totals on every line. For example, lines of 2 at 50 and
            // 3 at 40 give SumQty 5 and SumRetailTotal 220 on both rows. A missing retail price
            // counts as 0.
            string sql = @"SELECT g.DlyOrder, g.VchCode Vchcode, g.PTypeID PtypeId, p.UserCode pusercode, p.FullName pfullname, g.ColorID, ISNULL(c.ColorName, '') colorname,
                        g.SizeID SizeId, ISNULL(z.SizeName, '') sizename, g.Qty, g.Price price, g.RetailPrice, g.Qty * ISNULL(g.RetailPrice, 0) RetailTotal,
                        t.SumQty, t.SumRetailTotal, g.Total, g.Comment
                    FROM GetBill g LEFT JOIN PType p ON p.TypeID = g.PTypeID LEFT JOIN Color c ON c.ColorID = g.ColorID LEFT JOIN Size z ON z.SizeID = g.SizeID
                        INNER JOIN (SELECT VchCode, SUM(Qty) SumQty, SUM(Qty * ISNULL(RetailPrice, 0)) SumRetailTotal FROM GetBill GROUP BY VchCode) t ON t.VchCode = g.VchCode
                    WHERE g.VchCode = @VchCode ORDER BY g.DlyOrder";
            // Lines come back in their stored order, DlyOrder.
            return SQLDBManger.getDbHelper(DbName).Query(sql, Param("@VchCode", Vchcode)).Tables[0];
        }

        /// <summary>商品历史销售：一个商品（可限往来单位）期间内的销售行，STypeID_ 为门店条件（由调用方拼好），sumdt 为合计</summary>
        public override DataTable PTypeHistorySaleReportData(GetPTypeHistorySaleReport json, ref DataTable sumdt)
        {
            // The same condition serves both statements. STypeID_ is spliced into the text and
            // must start with an operator, as in GetPTypeStockQty. An empty BTypeID_ covers all
            // trading units.
            string where = SaleWhere + " AND d.PTypeID = @PTypeID AND (@BTypeID = '' OR n.BTypeID = @BTypeID) AND ISNULL(n.STypeID, '') " + json.STypeID_;
            // One parameter array is passed to both Query calls below.
            SqlParameter[] values = { Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@PTypeID", json.PTypeID_), Param("@BTypeID", json.BTypeID_) };
            DbHelperSQL helper = SQLDBManger.getDbHelper(json.DbName);
            // sumdt is a single row of net quantity and amount, which is 0 when there are no
            // lines.
            sumdt = helper.Query("SELECT ISNULL(SUM(d.Qty * " + SaleSign + "), 0) SumQty, ISNULL(SUM(d.Total * " + SaleSign + "), 0) SumTotal" + SaleFrom + where, values).Tables[0];
            // One signed row per sale line, newest first. RetailPrice is the item's current price,
            // not a value stored on the line.
            return helper.Query("SELECT n.Date BillDate, d.PTypeID, p.UserCode PTypeCode, p.FullName PTypeName, d.Qty * " + SaleSign + " Qty, d.Price, ISNULL(p.RetailPrice, 0) RetailPrice, d.Total * " + SaleSign + " Total"
                + SaleFrom + where + " ORDER BY n.Date DESC, n.VchCode DESC", values).Tables[0];
        }

        /// <summary>商品销售统计：keyed 为汇总到的商品（g）的关联式</summary>
        private DataTable PTypeSales(GetPTypeSaleReportRootObject back, string keyed, string where, int j)
        {
            // Here g is the PType roll-up row, not stock. keyed decides which item or class each
            // sale line is summed into. Limits on both items (PNum) and warehouses (KNum) come
            // from the login's powers. Empty STypeID_, KTypeID_ and BTypeID_ leave their filters
            // off.
            string sql = @"SELECT g.TypeID PTypeID_, g.ParID, g.SonNum Sonnum, g.UserCode PTypeCode, g.FullName PTypeName, g.Unit1 Unit, " + SaleSums + ", " + SalePrice + ", " + SaleRate
                + SaleFrom + " INNER JOIN PType g ON g.TypeID = " + keyed + " " + LimitJoins(back.DbName, back.LoginID, "PNum", "d.PTypeID", "KNum", "d.KTypeID") + SaleWhere + where + @"
                        AND (@STypeID = '' OR n.STypeID = @STypeID) AND (@KTypeID = '' OR d.KTypeID = @KTypeID) AND (@BTypeID = '' OR n.BTypeID = @BTypeID)
                    GROUP BY g.TypeID, g.ParID, g.SonNum, g.UserCode, g.FullName, g.Unit1 ORDER BY g.TypeID";
            // @Len is always sent, but it only matters when keyed uses it.
            return SQLDBManger.getDbHelper(back.DbName).Query(sql, Param("@Len", j), Param("@ParID", back.ParID_), Param("@Begin", back.BeginDate), Param("@End", back.EndDate),
                Param("@STypeID", back.STypeID_), Param("@KTypeID", back.KTypeID_), Param("@BTypeID", back.BTypeID_)).Tables[0];
        }

        /// <summary>商品销售统计：ParID_ 下一级（编号长度 j）的商品或类别</summary>
        public override DataTable GetPTypeSaleReport(GetPTypeSaleReportRootObject back, int j)
        {
            // Rolls lines up to code length j and keeps the children of ParID_. For example, with
            // j 10, a line for 000010000200003 counts under 0000100002.
            return PTypeSales(back, "LEFT(d.PTypeID, @Len)", " AND (@ParID = '' OR g.ParID = @ParID) ", j);
        }

        /// <summary>商品销售统计（线性）：ParID_ 之下每个商品一行</summary>
        public override DataTable GetPTypeSaleReportByLine(GetPTypeSaleReportRootObject back, int j)
        {
            // One row per sold item below ParID_ through Under. j is passed, but this key does not
            // use @Len.
            return PTypeSales(back, "d.PTypeID", Under("d.PTypeID"), j);
        }

        /// <summary>仓库销售统计：ParID_ 之下、编号长度 j 的仓库或仓库类别</summary>
        public override DataTable GetKTypeSaleReport(GetPTypeSaleReportRootObject back, int j)
        {
            // The roll-up target g is the Stock class at code length j, while k in SaleFrom is
            // still the line's own warehouse. Only warehouse permission is applied, and the
            // selected columns come from SaleSums, SalePrice and SaleRate.
            string sql = @"SELECT g.TypeID KTypeID_, g.ParID, g.SonNum Sonnum, g.UserCode KTypeCode, g.FullName kTypeName, " + SaleSums + ", " + SalePrice + ", " + SaleRate
                + SaleFrom + " INNER JOIN Stock g ON g.TypeID = LEFT(d.KTypeID, @Len) " + LimitJoins(back.DbName, back.LoginID, "KNum", "d.KTypeID") + SaleWhere + @"
                        AND (@ParID = '' OR g.ParID = @ParID) AND (@STypeID = '' OR n.STypeID = @STypeID) AND (@BTypeID = '' OR n.BTypeID = @BTypeID)
                    GROUP BY g.TypeID, g.ParID, g.SonNum, g.UserCode, g.FullName ORDER BY g.TypeID";
            // KTypeID_ is not sent, because this query has no @KTypeID filter.
            return SQLDBManger.getDbHelper(back.DbName).Query(sql, Param("@Len", j), Param("@ParID", back.ParID_), Param("@Begin", back.BeginDate), Param("@End", back.EndDate),
                Param("@STypeID", back.STypeID_), Param("@BTypeID", back.BTypeID_)).Tables[0];
        }

        /// <summary>门店销售统计：STypeID_ 为门店条件（由调用方拼好），dtSum 为合计</summary>
        public override DataTable GetStockSaleBranchReport(Model.JsonClass.GetStockSaleBranchReport json, ref DataTable dtSum)
        {
            // STypeID_ is inserted as SQL text and must start with an operator, as in
            // GetPTypeStockQty.
            string where = SaleWhere + " AND ISNULL(n.STypeID, '') " + json.STypeID_;
            DbHelperSQL helper = SQLDBManger.getDbHelper(json.DbName);
            // A single row of net quantity, amount and margin over all matching stores, with zeros
            // when nothing matches.
            dtSum = helper.Query("SELECT " + SaleTotals
                + SaleFrom + where, Param("@Begin", json.BeginDate), Param("@End", json.EndDate)).Tables[0];
            // The Replace renames only the alias MTotal to MLTotal. The leading space matters:
            // without it the text would also hit d.CostTotal, which contains "CostTotal". Lines
            // with no store group into one row whose store ID is NULL.
            return helper.Query("SELECT n.STypeID BranchId, s.UserCode, s.FullName, " + SaleSums.Replace(" MTotal", " MLTotal") + SaleFrom + where
                + " GROUP BY n.STypeID, s.UserCode, s.FullName ORDER BY n.STypeID", Param("@Begin", json.BeginDate), Param("@End", json.EndDate)).Tables[0];
        }

        /// <summary>仓库销售统计（一个门店或全部）</summary>
        public override DataTable GetStockSaleStockReport(Model.JsonClass.GetStockSaleStockReport json)
        {
            // Groups by the warehouse on each sale line. An empty STypeID_ covers all stores.
            string sql = "SELECT d.KTypeID KTypeID, k.UserCode KTypeCode, k.FullName KTypeName, " + SaleSums.Replace(" MTotal", " MLTotal") + SaleFrom + SaleWhere
                + " AND (@STypeID = '' OR n.STypeID = @STypeID) GROUP BY d.KTypeID, k.UserCode, k.FullName ORDER BY d.KTypeID";
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>一个商品按仓库的销售，dtBody 为各仓按颜色尺码的数量；STypeID_、KTypeID_ 为门店、仓库条件（由调用方拼好）</summary>
        public override DataTable GetStockSalePTypeDistrReport(GetStockSalePTypeDistrReport json, ref DataTable dtBody)
        {
            // The store and warehouse conditions arrive as SQL text and are spliced after
            // ISNULL(..., ''), so both must start with an operator.
            string where = SaleWhere + " AND d.PTypeID = @PTypeID AND ISNULL(n.STypeID, '') " + json.STypeID_ + " AND ISNULL(d.KTypeID, '') " + json.KTypeID_;
            DbHelperSQL helper = SQLDBManger.getDbHelper(json.DbName);
            // dtBody holds the signed quantity per warehouse, colour and size for the one item.
            dtBody = helper.Query("SELECT d.KTypeID ktypeid, d.ColorID, ISNULL(c.ColorName, '') ColorName, d.SizeID, ISNULL(z.SizeName, '') SizeName, SUM(d.Qty * " + SaleSign + ") Qty" + SaleFrom + where
                + " GROUP BY d.KTypeID, d.ColorID, c.ColorName, d.SizeID, z.SizeName ORDER BY d.KTypeID, d.ColorID, d.SizeID",
                Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@PTypeID", json.PTypeID_)).Tables[0];
            // The query also groups by the item, but the item filter leaves only one, so the
            // result has one row per warehouse.
            return helper.Query("SELECT d.KTypeID KTypeID, k.UserCode KTypeCode, k.FullName KTypeName, d.PTypeID PTypeID, p.UserCode PTypeCode, p.FullName PTypeName, "
                + "SUM(d.Qty * " + SaleSign + ") Qty, " + SalePrice + ", SUM(d.Total * " + SaleSign + ") Total"
                + SaleFrom + where + " GROUP BY d.KTypeID, k.UserCode, k.FullName, d.PTypeID, p.UserCode, p.FullName ORDER BY d.KTypeID",
                Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@PTypeID", json.PTypeID_)).Tables[0];
        }

        /// <summary>商品销售统计：ParID_ 之下每个商品一行，dtSum 为合计；STypeID_、KTypeID_ 为门店、仓库条件（由调用方拼好）</summary>
        public override DataTable GetStockSalePTypeReport(Model.JsonClass.GetStockSalePTypeReport json, ref DataTable dtSum)
        {
            // Under supplies a fragment that ends with a space, so the following "AND" still joins
            // correctly. ParID_ 00000 or '' covers all items.
            string where = SaleWhere + Under("d.PTypeID") + "AND ISNULL(n.STypeID, '') " + json.STypeID_ + " AND ISNULL(d.KTypeID, '') " + json.KTypeID_;
            DbHelperSQL helper = SQLDBManger.getDbHelper(json.DbName);
            // dtSum uses the same conditions as the detail rows, so it equals their column totals.
            dtSum = helper.Query("SELECT " + SaleTotals
                + SaleFrom + where, Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@ParID", json.ParID_)).Tables[0];
            // One row per item, with margin exposed as MLTotal through the same Replace as in
            // GetStockSaleBranchReport.
            return helper.Query("SELECT d.PTypeID PTypeID, p.ParID, p.SonNum Sonnum, p.UserCode PTypeCode, p.FullName PTypeName, " + SaleSums.Replace(" MTotal", " MLTotal")
                + ", " + SalePrice
                + SaleFrom + where + " GROUP BY d.PTypeID, p.ParID, p.SonNum, p.UserCode, p.FullName ORDER BY d.PTypeID",
                Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@ParID", json.ParID_)).Tables[0];
        }

        /// <summary>费用单（现金费用、一般费用）的科目行</summary>
        private const string CostWhere = " WHERE a.VchType IN (35, 36) AND (@Begin = '' OR a.Date >= @Begin) AND (@End = '' OR a.Date <= @End) ";

        /// <summary>各门店的费用，dtSum 为合计</summary>
        public override DataTable GetCostBranchReport(GetCostBranchReport json, ref DataTable dtSum)
        {
            // One helper serves both statements.
            DbHelperSQL helper = SQLDBManger.getDbHelper(json.DbName);
            // The grand total over all stores for the period is 0 when there are no expense lines.
            dtSum = helper.Query("SELECT ISNULL(SUM(a.Total), 0) SumTotal FROM DlyA a" + CostWhere, Param("@Begin", json.BeginDate), Param("@End", json.EndDate)).Tables[0];
            // Groups expense lines by store, and lines without a store fall into one row with a
            // NULL ID.
            return helper.Query("SELECT a.STypeID STypeID, s.UserCode STypeCode, s.FullName STypeName, SUM(a.Total) Total FROM DlyA a LEFT JOIN Branch s ON s.BranchID = a.STypeID"
                + CostWhere + " GROUP BY a.STypeID, s.UserCode, s.FullName ORDER BY a.STypeID", Param("@Begin", json.BeginDate), Param("@End", json.EndDate)).Tables[0];
        }

        /// <summary>各费用科目的费用（一个门店或全部）</summary>
        public override DataTable GetCostATypeReport(GetCostATypeReport json)
        {
            // Sums expense lines per account, optionally limited to one store. An empty STypeID_
            // covers all stores.
            return SQLDBManger.getDbHelper(json.DbName).Query("SELECT a.ATypeID ATypeID, t.UserCode ATypeCode, t.FullName ATypeName, SUM(a.Total) Total FROM DlyA a LEFT JOIN ATYPE t ON t.TypeID = a.ATypeID"
                + CostWhere + " AND (@STypeID = '' OR a.STypeID = @STypeID) GROUP BY a.ATypeID, t.UserCode, t.FullName ORDER BY a.ATypeID",
                Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        /// <summary>收款统计：各门店收到的款（收款、销售、零售单的账户行），ItemDT 每店一行，ItemBodyDt 每店每账户一行，SumDT 为合计</summary>
        public override DataSet GetStatsBoardOfBuySaleTrendReport(ReqJsonGetCollectionReport json)
        {
            // Account lines of receipt (4), sale (11) and retail (12) vouchers. Each of the three
            // statements below uses this same FROM and WHERE.
            string from = @" FROM DlyA a LEFT JOIN Branch s ON s.BranchID = a.STypeID LEFT JOIN ATYPE t ON t.TypeID = a.ATypeID
                    WHERE a.VchType IN (4, 11, 12) AND (@Begin = '' OR a.Date >= @Begin) AND (@End = '' OR a.Date <= @End) AND (@STypeID = '' OR a.STypeID = @STypeID) ";
            // ItemDT gives one row per store. ItemBodyDt gives one row per store and account; it
            // is grouped by account ID but returns only the account name. SumDT is a single row
            // that is 0 when nothing matches.
            string sql = "SELECT a.STypeID ItemID, s.UserCode ItemCode, s.FullName ItemName, SUM(a.Total) ItemSumTotal" + from + " GROUP BY a.STypeID, s.UserCode, s.FullName ORDER BY a.STypeID;"
                + "SELECT a.STypeID ItemID, t.FullName AccountName, SUM(a.Total) Total" + from + " GROUP BY a.STypeID, a.ATypeID, t.FullName ORDER BY a.STypeID, a.ATypeID;"
                + "SELECT ISNULL(SUM(a.Total), 0) SumTotal" + from;
            // The three result sets arrive as tables in statement order.
            DataSet ds = SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@STypeID", json.STypeID_));
            // The names are given by position, so they rely on the order of the statements above.
            ds.Tables[0].TableName = "ItemDT";
            ds.Tables[1].TableName = "ItemBodyDt";
            ds.Tables[2].TableName = "SumDT";
            return ds;
        }

        /// <summary>一个商品期间内的销售单据，每张单据一行</summary>
        public override Object GetPTypeSaleBillDetailReport(ReqJsonGetPTypeSaleBillDetailReport json)
        {
            // Groups lines of the one item per voucher. d.VchType is in the GROUP BY because
            // BillName is computed from it. Qty and Total are signed, so returns show as negative.
            string sql = "SELECT n.VchCode BillID, n.Number BillCode, n.Date BillDate, " + BillName + " BillName, b.FullName BTypeName, SUM(d.Qty * " + SaleSign + ") Qty, SUM(d.Total * " + SaleSign + ") Total"
                + SaleFrom + SaleWhere + " AND d.PTypeID = @PTypeID AND (@STypeID = '' OR n.STypeID = @STypeID) GROUP BY n.VchCode, n.Number, n.Date, d.VchType, b.FullName ORDER BY n.Date, n.VchCode";
            // The result is the DataTable itself, returned under the wider Object type.
            return SQLDBManger.getDbHelper(json.DbName).Query(sql, Param("@Begin", json.BeginDate), Param("@End", json.EndDate), Param("@PTypeID", json.PTypeID_), Param("@STypeID", json.STypeID_)).Tables[0];
        }

        #endregion

        #region 本代码未调用的成员

        public override void UpdateBelrator_BillArApTotal(string billID, string dbName, string sumTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetGetBillCodeFromGrasp(string DbName, string LoginID, string nWork, string BillType, string oldBillCode, string BillDate)
        {
            throw new NotImplementedException();
        }

        public override bool CheckPriceSort(string dbName,string priceTypes)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillReportOfBillList(ReqJsonGetBillReportOfBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_UserBindVipCard(ReqJsonwx_UserBindVipCard json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillJointSearchOfBillList(ReqJsonGetBillJointSearchOfBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetBranchInteriorReport(ReqJsonGetBranchInteriorReport json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetListBySignType(string DbName, string strWhere, string SignType)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleProfitRanking(ReqJsonGetSaleProfitRanking json)
        {
            throw new NotImplementedException();
        }

        public override ResponseJson Wx_UserModifyPassWord(ReqJsonwx_UserModifyPassWord json)
        {
            throw new NotImplementedException();
        }

        public override string UpdatePtypeFZ(string DbName, UpdatePFZ UPback)
        {
            throw new NotImplementedException();
        }

        public override bool SubmitSendCheckBill(string vchcode,string dbName,string eTypeID_,string userTypeID,string billID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetOnePTypeColorSizeSaleRanking(ReqJsonGetOnePTypeColorSizeSaleRanking json)
        {
            throw new NotImplementedException();
        }

        public override bool IfDataTrue(string DbName, string billnumberid, string BillType)
        {
            throw new NotImplementedException();
        }

        public override bool SubmitSendBillCheck(ReqJsonSubmitSendBillCheck json)
        {
            throw new NotImplementedException();
        }

        public override bool IfEXistsBillcode(string DbName, string billnumberid, string billtypeid)
        {
            throw new NotImplementedException();
        }

        public override bool IfoverExists(string DbName,string billtype, string vchcode)
        {
            throw new NotImplementedException();
        }

        public override bool IfusedExists(string DbName, string billtype, string vchcode)
        {
            throw new NotImplementedException();
        }

        public override bool IfztExists(string DbName, string billtype, string vchcode)
        {
            throw new NotImplementedException();
        }

        public override string InsertPtype(string DbName, InsertP upback)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCostReport(string DbName, string STypeid, string StartTime, string EndTime, string Etypeid_, string ATypeID_, string loginid)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetListFZ(string DbName, string editionname, string stypeid, string StartTime, string EndTime, string type, string LoginID, ref DataTable atypeDt, ref DataTable dts)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfInstantSumReports(ReqJsonGetStatsBoardOfInstantSumReports json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfBuyReport(ReqJsonGetStatsBoardOfBuySaleReport json)
        {
            throw new NotImplementedException();
        }

        public override string AddBtype(string DbName, string editionname, string Parid, string UserCode, string FullName, string TelAndAddress, string LinkMan1, string LinkMobile1, string LinkTel1, string LinkComment1, string pricetype, string ETypeID, string UpdateReason, string Image1, string Image2, string Image3, string Longitude, string Latitude, string Distance, string LineID, string loginid, string GatherBTypeID, string NamePY, string STypeID)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserVipCardInfo(ReqJsonwx_GetUserVipCardInfo json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetBranchInteriorDetailReport(ReqJsonGetBranchInteriorDetailReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetApprovedBillList(GetApprovedBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetAuditBillQty(GetAuditBillQty json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleReport(ReqJsonGetStatsBoardOfBuySaleReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable SalesRanking(Model.JsonClass.GetSaleTopDataListRootObject json)
        {
            throw new NotImplementedException();
        }

        public override bool GetIfAudit(string DbName, string ETypeID_)
        {
            throw new NotImplementedException();
        }

        public override string images(string DbName, string ptypeid)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBelratorLatitudeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeUnitCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCheckBillList(GetCheckBillList json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPTypeBarCodeCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCYListDealers(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSIZECYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override string BillAuditingDeal(SubmitBillAudit json)
        {
            throw new NotImplementedException();
        }

        public override bool IsLastLevel(SubmitBillAudit json, string billtype)
        {
            throw new NotImplementedException();
        }

        public override bool AuditCheckData(SubmitBillAudit json,string billtype)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetColorCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSizeGroupCYList(string DbName, string strWhere)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSizeGroupRelationCYList(string DbName, string zaltelionumber)
        {
            throw new NotImplementedException();
        }

        public override bool Belrator_PriceType_BasicInfoData_FillSqlite(string DbName, string connectstr, string typeid, string EditionName)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserIntegralDetail(ReqJsonwx_GetUserIntegralDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfBuySaleTrendReport(ReqJsonGetStatsBoardOfBuySaleTrendReport json, ref string sumtotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserDepositPTypeList(ReqJsonwx_GetUserDepositPTypeList json)
        {
            throw new NotImplementedException();
        }

        public override string UnCheckBill(SubmitBillAudit json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillReportOfBillBody(ReqJsonGetBillReportOfBillBody json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetSTypeBuyReport(ReqJsonGetSTypeBuyReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCheckBillDetail(GetCheckBillDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserStoredDetail(ReqJsonwx_GetUserStoredDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockMXReport(GetStockFZReportRootObject json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardInfo(string vipCardNo, string DbName)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetETypeBusinessReportByFZNet(ReqJsonGetETypeBusinessReportByFZNet json)
        {
            throw new NotImplementedException();
        }

        public override string GetBillAndits(Model.JsonClass.GetBillAndits json)
        {
            throw new NotImplementedException();
        }

        public override string GetBillAuditReason(Model.JsonClass.GetBillAuditReason json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetSTypeBuyPTypeReport(ReqJsonGetSTypeBuyPTypeReport json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetStatsBoardOfARAPTotalReport(ReqJsonGetStatsBoardOfARAPTotalReport json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetBillAuditHistory(GetBillAuditHistory json)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetSTypeBuyPTypeDetailReport(ReqJsonGetSTypeBuyPTypeDetailReport json)
        {
            throw new NotImplementedException();
        }

        public override bool IsUserAudits(string billID, string BillIndexType, string dBName, string loginID)
        {
            throw new NotImplementedException();
        }

        public override DataSet GetETypeBusinessReportByFZS(ReqJsonGetETypeBusinessReportByFZS json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfStock(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfEtype(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfBtype(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable Wx_GetUserDepositPTypeDetail(ReqJsonwx_GetUserDepositPTypeDetail json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfSaleTopReportOfPtype(ReqJsonGetStatsBoardOfSaleTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillBeforeTotal(string billTypeID, string billNumberID,string dbName,string IsBusiness)
        {
            throw new NotImplementedException();
        }

        public override bool SubAudits(string billID, string billTypeID, string billIndexType, string loginID, string dBName)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetATypeTotalReport(string DbName, string SortID, string STypeID_, string ATypeID_, string ANum, string UserID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetATypeTotalDetailList(string DbName, string BeginDate, string EndDate, string STypeID_, string ATypeID_, string UserID,ref DataTable dtTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeSaleReport(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeSaleReportLine(GetPTypeSaleReportRootObject back, int j)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBusinessInReport(string DbName, string SortID, string STypeID_, string IsBusiness, string BTypeID_, string ETypeID_, string ETypeID2_, string KTypeID_, string DTypeID_, string BillCode, string BillType, string Comment, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string ZT, string DJTQ, string UserID, string PTypeID_)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBusinessBillReport(string DbName, string SortID, string IsBusiness, string BillTypeID, string BillNumberID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStatsBoardOfInventoryTopReport(ReqJsonGetStatsBoardOfInventoryTopReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBusinessBillListReport(string DbName, string SortID, string UsedType, string IsBusiness, string BillTypeID, string BillNumberID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetProcurementGoodsStat(GetProcurementGoodsStatObject json,ref string SumQty,ref string SumTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetProcurementSupplierStat(string DbName, string STypeID_, string BeginDate, string EndDate, string KTypeID_, string PTypeID_, string ETypeID, string BTypeID_, string DTypeID_, int j, string UserId)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetProcurementDetailStat(GetProcurementDetailObject json,ref string SumQty,ref string SumTotal)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBTypeDetailInfo(string dbName, string bTypeID, string loginID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardConsumeReport(ReqJsonGetVipCardConsumeReport json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCard(GetVipCardRootObject json)
        {
            throw new NotImplementedException();
        }

        public override string VipCardRecharge(string DbName, string CardNO, string ETypeID_, string STypeID_, string PayAtypeID_, string PayMoney, string Preferential, string Comment, string LoginID, string BillCode)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardRecharge(string DbName, string VipCardCode, string LoginId, string StartDate, string EndDate, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardConsumption(string DbName, string VipCardCode, string LoginId, string StartDate, string EndDate, string CardType, string VipCardName, string VipCardPhone)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipCardBirthday(string DbName, string STypeID_, string BeginDate, string EndDate)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleOrderPTypeSumReport(GetSaleOrderPTypeReportObject back, int j, ref DataTable SumDt)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetVipStoredCard(ReqJsonGetVipStoredCard json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSaleOrderPTypeDetailReport(string DbName, string LoginID, string BeginDate, string EndDate, string JHBeginDate, string JHEndDate, string STypeID_, string KTypeID_, string BTypeID_, string ETypeID_, string PTypeID_, int CountNub, int NotZero, int j, ref DataTable SumDt)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPtypeStock(string dbName, string pTypeID, string loginID,string countNub, ref string sumQty)
        {
            throw new NotImplementedException();
        }

        public override string InsertVipCard(string DbName, InsertVip back)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPtypePrice(string dbName, string pTypeID, string loginID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetPtypeList(string DBName, string loginid, string Parid, string UserCode, string FullName, string PY, string Stand, string Type, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetStockList(string DBName, string loginid, string parid, string Searchstr, string CountNub, string StypeID)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetCustomerList(string DBName, string loginid, string parid, string usercode, string fullname, string tel, string py, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetEmployeeList(string DBName, string loginid, string parid, string SearchStr ,string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetDepartmentList(string DBName, string loginid, string Parid)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetSTypeList(string DBName, string loginid, string parid, string SearchStr, string CountNub)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetFZVipCardConsumptionDetail(VipCardFZConsumptionObject back, string BillType)
        {
            throw new NotImplementedException();
        }

        public override DataTable CheckVipBalance(string dbName, string vchCode, string billType)
        {
            throw new NotImplementedException();
        }

        public override void SelectBranchAddress(string DbName, Model.Belrator_UserSignData Signing)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillReportOfBillHead(ReqJsonGetBillReportOfBillHead json)
        {
            throw new NotImplementedException();
        }

        public override DataTable GetBillHeadPayInfo(string billtype, string IsBusiness, string billID,string DbName)
        {
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// Declares no members, so this edition runs every FZNetII64 query exactly as written above.
    /// </summary>
    public class FZSIIV30 : FZNetII64
    {
    }

    /// <summary>
    /// Inherits FZSIIV30 and, through it, FZNetII64 without change.
    /// </summary>
    public class FZSIIV87 : FZSIIV30
    {
    }

    /// <summary>
    /// Adds nothing to FZSIIV87.
    /// </summary>
    public class FZSIIV88 : FZSIIV87
    {
    }

    /// <summary>
    /// Adds nothing to FZSIIV88, so all report queries come from FZNetII64.
    /// </summary>
    public class FZSIIV89 : FZSIIV88
    {
    }

    /// <summary>
    /// Declares no members of its own, so its queries are those of FZSIIV30 and therefore
    /// FZNetII64.
    /// </summary>
    public class FZPJ55 : FZSIIV30
    {
    }

    /// <summary>
    /// Adds nothing to FZPJ55.
    /// </summary>
    public class FZPJ58 : FZPJ55
    {
    }

    /// <summary>
    /// Adds nothing to FZPJ58.
    /// </summary>
    public class FZPJ59 : FZPJ58
    {
    }

    /// <summary>
    /// Inherits FZNetII64 directly, without overriding anything.
    /// </summary>
    public class FZNetII97 : FZNetII64
    {
    }

    /// <summary>
    /// Adds nothing to FZNetII97.
    /// </summary>
    public class FZNetII98 : FZNetII97
    {
    }

    /// <summary>
    /// Adds nothing to FZNetII98, so it behaves like FZNetII64.
    /// </summary>
    public class FZNetII995 : FZNetII98
    {
    }
}
