/*
 * Turns DataTables returned by the edition-specific data layer into the list-shaped report objects
 * sent back to the phone client. Each report method resolves the data layer with
 * PhoneInterfaceManger.getPhoneInterfaceVersion from an edition name, fetches a table, adds any
 * columns its row mapping will read, and copies rows into the nested DTO classes. The paged
 * reports share one page rule (18 rows on page 1, then 20 per page) and compute their totals over
 * the whole table, not only the page. Receivable and payable ledgers also carry a running balance
 * across earlier pages, and GetBillTypeName labels their rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model.JsonClass;
using DBUtility;
using DBUtility.PhoneInterface;
using Model;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// 获取报表
    /// </summary>
    public class GetStockReport : BaseInterfaceBLL
    {

        /// <summary>
        /// 库存明细查询
        /// </summary>
        /// <param name="json">查询条件</param> 
        /// <returns></returns>
        public List<SumStockReport> GetList(GetStockReportRootObject json, int len)
        {
            // Builds the paged stock detail report; every return path adds exactly one
            // SumStockReport to the list, whose BodyList is empty when there are no rows or the
            // page lies past the end.
            List<SumStockReport> list = new List<SumStockReport>();
            SumStockReport root = new SumStockReport();
            List<StockReport> list2 = new List<StockReport>();

            // The data layer is picked by json.EditionName, so the same request shape is served by
            // whichever implementation that edition maps to.
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            DataTable dt = new DataTable();

            // A null STypeID_ is replaced by an empty string before the request reaches the data
            // layer, so the data layer receives a string here.
            json.STypeID_ = string.IsNullOrEmpty(json.STypeID_) ? "" : json.STypeID_;
            // len is passed straight through to the data layer; this method does not use it
            // itself.
            dt = dal.GetStockReport(json, len);
            #region 分页处理
            // A null or empty table short-circuits with a summary whose sums stay null, because
            // the Compute calls at the end are never reached.
            if (dt == null || dt.Rows.Count < 1)
            {
                root.BodyList = new List<StockReport>();
                list.Add(root);
                return list;
            }
            //根据前端页面加入前台所需列名称 
            if (!dt.Columns.Contains("PStandard"))
            {
                // The row mapping below reads these columns by name, and DataRow's indexer throws
                // for a column that does not exist, so each absent one is added; its cells are
                // DBNull and come out as empty strings through ToString.
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("BarCode"))
            {
                dt.Columns.Add("BarCode", typeof(string));
            }
            if (!dt.Columns.Contains("AveTotal"))
            {
                // AveTotal is added as decimal rather than string, so the sum(AveTotal) aggregate
                // at the end runs on a numeric column even when the data layer did not supply it.
                dt.Columns.Add("AveTotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("RetailPrice"))
            {
                // RetailPrice is only copied as text, never summed, so a string column is enough.
                dt.Columns.Add("RetailPrice", typeof(string));
            }
            if (!dt.Columns.Contains("Unit1"))
            {
                dt.Columns.Add("Unit1", typeof(string));
            }
            if (!dt.Columns.Contains("Qty1"))
            {
                dt.Columns.Add("Qty1", typeof(string));
            }




            // Adding columns above does not change the row count, which bounds the page slice.
            int iRowCount = dt.Rows.Count;
            int iCurPageNum = 0;
            // CountNub is the 1-based page number as text; int.Parse throws on non-numeric input,
            // and a value below 1 gives a negative start index, so callers must send 1 or more.
            iCurPageNum = int.Parse(json.CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            // Page 1 covers rows 0..17 because the end index 18 is exclusive, so it holds 18 rows.
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;
                iEndIndex = 19 - 1;//=18
            }
            else
            {
                // Later pages hold 20 rows each, shifted back by two to follow page 1: page 2
                // gives start 18 and end 38 (rows 18..37), page 3 gives start 38 and end 58.
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // Only a start strictly past the row count returns early; a start equal to it (for
            // example 18 rows and page 2) falls through, the loop runs zero times, and an empty
            // BodyList is returned with the totals filled in.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {
                root.BodyList = new List<StockReport>();
                list.Add(root);
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                // Clamping the exclusive end to the row count keeps the last page short instead of
                // reading past the table: with 25 rows, page 2 runs rows 18..24.
                iEndIndex = iRowCount;
            }
            // Each value is copied as trimmed text except Sonnum, which is parsed with int.Parse,
            // so every row on the page must carry an integer Sonnum or the call throws. PTypeCode,
            // PTypeID_, ParID_, Sonnum, PTypeName, Unit, Qty, Price and Total are not added above
            // and must come from the data layer.
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                list2.Add(new StockReport()
                {
                    UserCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID_"].ToString().Trim(),
                    Sonnum = int.Parse(dt.Rows[i]["Sonnum"].ToString().Trim()),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),

                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Unit1 = dt.Rows[i]["Unit1"].ToString().Trim(),
                    Qty1 = dt.Rows[i]["Qty1"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    AveTotal = dt.Rows[i]["AveTotal"].ToString().Trim(),


                    RetailPrice = dt.Rows[i]["RetailPrice"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim()
                });
            }
            #endregion

            // The filter "true" selects every row, so these sums cover the whole result set rather
            // than the current page; SumRetailTotal is taken from the AveTotal column.
            root.SumQty = dt.Compute("sum(Qty)", "true").ToString();
            root.SumRetailTotal = dt.Compute("sum(AveTotal)", "true").ToString();
            root.SumTotal = dt.Compute("sum(Total)", "true").ToString();
            root.BodyList = list2;
            list.Add(root);
            return list;
        }


        /// <summary>
        /// 线性库存明细报表
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public List<SumStockReport> GetLinearList(GetStockReportRootObject json)
        {
            // Same flow as GetList, but the table comes from the data layer's GetLinearList, which
            // takes no len argument and receives STypeID_ exactly as the client sent it.
            List<SumStockReport> list = new List<SumStockReport>();
            SumStockReport root = new SumStockReport();
            List<StockReport> list2 = new List<StockReport>();
            DataTable dt = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName).GetLinearList(json);

            #region 分页处理
            // Null or empty table: one summary with an empty BodyList and null sums.
            if (dt == null || dt.Rows.Count < 1)
            {
                root.BodyList = new List<StockReport>();
                list.Add(root);
                return list;
            }
            //根据前端页面加入前台所需列名称             
            if (!dt.Columns.Contains("PStandard"))
            {
                // Columns the mapping reads are added when absent, as in GetList, so the row copy
                // below cannot hit an unknown column name.
                dt.Columns.Add("PStandard", typeof(string));
            }

            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }

            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("BarCode"))
            {
                dt.Columns.Add("BarCode", typeof(string));
            }
            if (!dt.Columns.Contains("AveTotal"))
            {
                // Typed decimal so that sum(AveTotal) at the end aggregates a numeric column.
                dt.Columns.Add("AveTotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("RetailPrice"))
            {
                dt.Columns.Add("RetailPrice", typeof(string));
            }
            if (!dt.Columns.Contains("Unit1"))
            {
                dt.Columns.Add("Unit1", typeof(string));
            }
            if (!dt.Columns.Contains("Qty1"))
            {
                dt.Columns.Add("Qty1", typeof(string));
            }

            int iRowCount = dt.Rows.Count;
            int iCurPageNum = 0;
            // Same page rule as GetList: page 1 yields rows 0..17, and page n above 1 yields rows
            // 20(n-1)-2 through 20n-3, for example rows 38..57 on page 3.
            iCurPageNum = int.Parse(json.CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;//=0
                iEndIndex = 19 - 1;//=18
            }
            else
            {
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // A start beyond the row count returns an empty page with no totals.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {
                root.BodyList = new List<StockReport>();
                list.Add(root);
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                // The last page is cut at the row count, e.g. 30 rows on page 2 gives rows 18..29.
                iEndIndex = iRowCount;
            }
            // int.Parse on Sonnum throws for blank or non-integer values, so the data layer must
            // supply Sonnum for every row on the page.
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                list2.Add(new StockReport()
                {
                    UserCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID_"].ToString().Trim(),
                    Sonnum = int.Parse(dt.Rows[i]["Sonnum"].ToString().Trim()),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),

                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Unit1 = dt.Rows[i]["Unit1"].ToString().Trim(),
                    Qty1 = dt.Rows[i]["Qty1"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                    AveTotal = dt.Rows[i]["AveTotal"].ToString().Trim(),

                    RetailPrice = dt.Rows[i]["RetailPrice"].ToString().Trim()
                });
            }
            #endregion

            // Totals again span every row of the table, independent of the requested page.
            root.SumQty = dt.Compute("sum(Qty)", "true").ToString();
            root.SumRetailTotal = dt.Compute("sum(AveTotal)", "true").ToString();
            root.SumTotal = dt.Compute("sum(Total)", "true").ToString();
            root.BodyList = list2;
            list.Add(root);
            return list;
        }

        /// <summary>
        /// 库存明细查询
        /// </summary>
        /// <param name="SortID">类型索引(空对应类型库，0库存总表，1分仓库存)</param>
        /// <param name="KTypeID_">仓库ID</param>
        /// <param name="PTypeID_">商品ID</param>
        /// <param name="STypeID_">部门id</param>
        /// <param name="CountNub">当前页数</param>
        /// <param name="UserId">用户id</param>
        /// <param name="DbName">账套名</param>
        /// <param name="CargoID">商品货号</param>
        /// <param name="ColorID">颜色id</param>
        /// <param name="SizeID">尺码Id</param>
        /// <returns></returns>
        public List<StockAreaReport> GetStockAreaReport(string EditionName, string SortID, string KTypeID_, string PTypeID_, string STypeID_,
                                string CountNub, string UserId, string DbName, string CargoID, string ColorID, string SizeID)
        {
            // Unlike the other stock reports this returns the page rows directly, with no summary
            // wrapper and no totals; an empty list means no rows or a page past the end.
            List<StockAreaReport> list = new List<StockAreaReport>();

            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();
            // The data layer is always asked for page "1" while CountNub only drives the slicing
            // below; Copy gives this method its own table, so the columns added next do not alter
            // the one the data layer returned. The data layer must return a table, since Copy is
            // called on it directly.
            dt = dal.GetStockAreaReport(DbName, SortID, KTypeID_, PTypeID_, STypeID_, "1", UserId, CargoID, ColorID, SizeID).Copy();

            // Columns the mapping reads beyond product, warehouse, unit, quantity, price and total
            // are added when absent; all are string-typed because nothing is aggregated in this
            // report.
            if (!dt.Columns.Contains("AveTotal"))
            {
                dt.Columns.Add("AveTotal", typeof(string));
            }
            if (!dt.Columns.Contains("RetailPrice"))
            {
                dt.Columns.Add("RetailPrice", typeof(string));
            }
            if (!dt.Columns.Contains("SizeId"))
            {
                dt.Columns.Add("SizeId", typeof(string));
            }
            if (!dt.Columns.Contains("SizeName"))
            {
                dt.Columns.Add("SizeName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("BarCode"))
            {
                dt.Columns.Add("BarCode", typeof(string));
            }
            if (!dt.Columns.Contains("ParID_"))
            {
                dt.Columns.Add("ParID_", typeof(string));
            }
            if (!dt.Columns.Contains("Sonnum"))
            {
                dt.Columns.Add("Sonnum", typeof(string));
            }
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            // Row count is taken after the column additions, which never add rows.
            int iRowCount = dt.Rows.Count;
            // CountNub must parse as an integer of at least 1; page 1 gives 18 rows and each later
            // page 20.
            int iCurPageNum = int.Parse(CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;//=0
                iEndIndex = 19 - 1;//=18.
            }
            else
            {
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // Past-the-end page: the still-empty list is returned.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                iEndIndex = iRowCount;
            }
            // Sonnum is a string in StockAreaReport and copied as text, so a blank Sonnum does not
            // throw here as it does in the stock detail reports; PTypeID_, PTypeName, KTypeID_,
            // KTypeName, Unit, Qty, Price and Total must come from the data layer.
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                list.Add(new StockAreaReport()
                {
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["ColorName"].ToString().Trim(),
                    SizeId = dt.Rows[i]["SizeId"].ToString().Trim(),
                    SizeName = dt.Rows[i]["SizeName"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID_"].ToString().Trim(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                    BarCode = dt.Rows[i]["BarCode"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    KTypeID_ = dt.Rows[i]["KTypeID_"].ToString().Trim(),
                    KTypeName = dt.Rows[i]["KTypeName"].ToString().Trim(),
                    Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                    AveTotal = dt.Rows[i]["AveTotal"].ToString().Trim(),
                    RetailPrice = dt.Rows[i]["RetailPrice"].ToString().Trim(),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim()
                });
            }
            return list;
        }

        /// <summary>
        /// 获取往来统计报表
        /// </summary>
        /// <param name="json">json必须团体参数</param>
        /// <returns></returns>
        public List<SumBTypeAPTotalReport> GetBTypeAPTotalReport(GetBTypeAPTotalReportRootObject json, int len)
        {
            // Paged partner summary of receivable, payable and prepayment amounts; every return
            // path adds exactly one SumBTypeAPTotalReport.
            List<SumBTypeAPTotalReport> list = new List<SumBTypeAPTotalReport>();
            SumBTypeAPTotalReport root = new SumBTypeAPTotalReport();
            List<BTypeAPTotalReport> list2 = new List<BTypeAPTotalReport>();

            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            DataTable dt = new DataTable();
            // len goes straight to the data layer and is not used here.
            dt = dal.GetBTypeAPTotalReport(json, len);

            #region 分页处理
            // Null or empty table: one summary with an empty body and null sums.
            if (dt == null || dt.Rows.Count < 1)
            {
                root.BodyList = new List<BTypeAPTotalReport>();
                list.Add(root);
                return list;
            }
            //根据前端页面加入前台所需列名称  
            if (!dt.Columns.Contains("ARTotal"))
            {
                // ARTotal and APTotal are added as decimal because they are summed at the end; the
                // prepayment columns are only copied as text.
                dt.Columns.Add("ARTotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("APTotal"))
            {
                dt.Columns.Add("APTotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("YPTotal"))
            {
                dt.Columns.Add("YPTotal", typeof(string));
            }
            if (!dt.Columns.Contains("YRTotal"))
            {
                dt.Columns.Add("YRTotal", typeof(string));
            }
            int iRowCount = dt.Rows.Count;
            // CountNub must parse as an integer of at least 1; page 1 covers rows 0..17 and page n
            // above 1 covers rows 20(n-1)-2 through 20n-3.
            int iCurPageNum = int.Parse(json.CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;//=0
                iEndIndex = 19 - 1;//=18.
            }
            else
            {
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // A start beyond the row count returns an empty body with null sums.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {
                root.BodyList = new List<BTypeAPTotalReport>();
                list.Add(root);
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                // Clamp the exclusive end so the final page stops at the last row.
                iEndIndex = iRowCount;
            }
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                // The parent id is read from the column ParID, not ParID_, and BTypeID_, Sonnum
                // and BTypeName are not added above, so the data layer must return all four.
                list2.Add(new BTypeAPTotalReport()
                {
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID"].ToString().Trim(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                    BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                    ARTotal = dt.Rows[i]["ARTotal"].ToString().Trim(),
                    APTotal = dt.Rows[i]["APTotal"].ToString().Trim(),
                    YPTotal = dt.Rows[i]["YPTotal"].ToString().Trim(),
                    YRTotal = dt.Rows[i]["YRTotal"].ToString().Trim(),
                });
            }
            #endregion
            // Both sums cover every row of the table, not only the current page.
            root.SumAPTotal = dt.Compute("sum(APTotal)", "true").ToString();
            root.SumARTotal = dt.Compute("sum(ARTotal)", "true").ToString();
            root.BodyList = list2;
            list.Add(root);
            return list;
        }

        /// <summary>
        /// 获取往来统计报表
        /// </summary>
        /// <param name="json">json必须团体参数</param>
        /// <returns></returns>
        public List<SumBTypeAPTotalReport> GetBTypeAPTotalLinerReport(GetBTypeAPTotalReportRootObject json, int len)
        {
            // Same shape as GetBTypeAPTotalReport, with the table taken from the data layer's
            // GetBTypeAPTotalLinerReport.
            List<SumBTypeAPTotalReport> list = new List<SumBTypeAPTotalReport>();
            SumBTypeAPTotalReport root = new SumBTypeAPTotalReport();
            List<BTypeAPTotalReport> list2 = new List<BTypeAPTotalReport>();

            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            DataTable dt = new DataTable();
            dt = dal.GetBTypeAPTotalLinerReport(json, len);

            #region 分页处理
            // A null or empty table returns before any column is touched.
            if (dt == null || dt.Rows.Count < 1)
            {
                root.BodyList = new List<BTypeAPTotalReport>();
                list.Add(root);
                return list;
            }

            //根据前端页面加入前台所需列名称  
            int iRowCount = dt.Rows.Count;

            // Only the prepayment columns are added when absent, so ARTotal and APTotal must
            // already be in the returned table, both for the row mapping and for the sums below.
            if (!dt.Columns.Contains("YPTotal"))
            {
                dt.Columns.Add("YPTotal", typeof(string));
            }
            if (!dt.Columns.Contains("YRTotal"))
            {
                dt.Columns.Add("YRTotal", typeof(string));
            }
            if (!dt.Columns.Contains("YPTotal"))
            {
                dt.Columns.Add("YPTotal", typeof(string));
            }
            if (!dt.Columns.Contains("YRTotal"))
            {
                dt.Columns.Add("YRTotal", typeof(string));
            }
            // Same 18-then-20 page rule as the other reports; CountNub must parse as an integer of
            // at least 1.
            int iCurPageNum = int.Parse(json.CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;//=0
                iEndIndex = 19 - 1;//=18.
            }
            else
            {
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // A start beyond the row count returns an empty body with null sums.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {
                root.BodyList = new List<BTypeAPTotalReport>();
                list.Add(root);
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                iEndIndex = iRowCount;
            }
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                // As in the non-linear version, the parent id comes from the ParID column and the
                // remaining identity columns must come from the data layer.
                list2.Add(new BTypeAPTotalReport()
                {
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID"].ToString().Trim(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                    BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                    ARTotal = dt.Rows[i]["ARTotal"].ToString().Trim(),
                    APTotal = dt.Rows[i]["APTotal"].ToString().Trim(),
                    YPTotal = dt.Rows[i]["YPTotal"].ToString().Trim(),
                    YRTotal = dt.Rows[i]["YRTotal"].ToString().Trim(),
                });
            }
            #endregion
            // Sums over the whole table, not the page.
            root.SumAPTotal = dt.Compute("sum(APTotal)", "true").ToString();
            root.SumARTotal = dt.Compute("sum(ARTotal)", "true").ToString();
            root.BodyList = list2;
            list.Add(root);
            return list;
        }

        /// <summary>
        /// 创建往来统计的用户独特返回类型【应收账款明细】
        /// </summary>
        public class SumBTypeAPTotalReport
        {
            /// <summary>
            /// Total of the ARTotal column across every row of the report, as text from
            /// DataTable.Compute.
            /// </summary>
            public string SumARTotal { get; set; }
            /// <summary>
            /// Total of the APTotal column across every row, as text.
            /// </summary>
            public string SumAPTotal { get; set; }

            /// <summary>
            /// Only the rows of the requested page.
            /// </summary>
            public List<BTypeAPTotalReport> BodyList { get; set; }
        }

        /// <summary>
        /// 创建往来统计的用户独特返回类型【应收账款明细】
        /// </summary>
        public class BTypeAPTotalReport
        {
            /// <summary>
            /// 往来商Guid
            /// </summary>
            public string BTypeID_ { get; set; }
            /// <summary>
            /// 往来商父级id
            /// </summary>
            public string ParID_ { get; set; }
            /// <summary>
            /// 往来商序号 
            /// </summary>
            public string Sonnum { get; set; }
            /// <summary>
            /// 往来商名称
            /// </summary>
            public string BTypeName { get; set; }

            /// <summary>
            /// 应收
            /// </summary>
            public string ARTotal { get; set; }
            /// <summary>
            /// 应付
            /// </summary>
            public string APTotal { get; set; }
            /// <summary>
            /// 预付
            /// </summary>
            public string YPTotal { get; set; }
            /// <summary>
            /// 预收
            /// </summary>
            public string YRTotal { get; set; }
        }

        /// <summary>
        /// 创建应收账款明细的用户独特返回类型
        /// </summary>
        public class SumBTypeDetailReport
        {
            /// <summary>
            /// Sum of the increase column over every row for receivables; for payables it holds the
            /// sum of reduce instead.
            /// </summary>
            public string SumNaddTotal { get; set; }

            /// <summary>
            /// Sum of reduce over every row for receivables, of increase for payables.
            /// </summary>
            public string SumRecTotal { get; set; }

            /// <summary>
            /// Opening balance read from the first cell of the data layer's second table, or 0 when
            /// that cell is blank.
            /// </summary>
            public string BeforeData { get; set; }

            /// <summary>
            /// Closing balance: BeforeData minus SumRecTotal plus SumNaddTotal.
            /// </summary>
            public string SumTotal { get; set; }

            /// <summary>
            /// Page rows, each carrying the running balance after it in Nystotal.
            /// </summary>
            public List<BTypeDetailReport> BodyList { get; set; }
        }
        /// <summary>
        /// 创建往来统计的用户独特返回类型【应收账款明细】
        /// </summary>
        public class BTypeDetailReport
        {
            /// <summary>
            /// 单据Ｉd
            /// </summary>
            public string BillNumberId { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 部门ID
            /// </summary>
            public string STypeID { get; set; }
            /// <summary>
            /// 编号
            /// </summary>
            public string UserCode { get; set; }
            /// <summary>
            /// 全称
            /// </summary>
            public string FullName { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 单据类型数字
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据类型
            /// </summary>
            public string BillName { get; set; }
            /// <summary>
            /// 摘要
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 往来商id
            /// </summary>
            public string BtypeId { get; set; }
            /// <summary>
            /// 账款增加
            /// </summary>
            public string Addtotal { get; set; }
            /// <summary>
            /// 增加
            /// </summary>
            public string Naddtotal { get; set; }
            /// <summary>
            /// 账款减少
            /// </summary>
            public string Rectotal { get; set; }
            /// <summary>
            /// 余额
            /// </summary>
            public string Nystotal { get; set; }
            /// <summary>
            /// 期初余额
            /// </summary>
            public string BeforeData { get; set; }
            /// <summary>
            /// 汇率
            /// </summary>
            public string Rate { get; set; }
            /// <summary>
            /// 外币差额
            /// </summary>
            public string RedWord { get; set; }
            /// <summary>
            /// 往来币种全称
            /// </summary>
            public string Cfullname { get; set; }

            /// <summary>
            /// 预付
            /// </summary>
            public string YPTotal { get; set; }

            /// <summary>
            /// 预收
            /// </summary>
            public string YRTotal { get; set; }
        }

        /// <summary>
        /// 创建库存明细的用户独特返回类型
        /// </summary>
        public class StockAreaReport
        {
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 仓库ID
            /// </summary>
            public string KTypeID_ { get; set; }
            /// <summary>
            /// 仓库名称
            /// </summary>
            public string KTypeName { get; set; }
            /// <summary>
            /// 单位
            /// </summary>
            public string Unit { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 规格
            /// </summary>
            public string PStandard { get; set; }
            /// <summary>
            /// 型号
            /// </summary>
            public string PType { get; set; }
            /// <summary>
            /// 父级ID
            /// </summary>
            public string ParID_ { get; set; }
            /// <summary>
            /// 序号
            /// </summary>
            public string Sonnum { get; set; }
            /// <summary>
            /// 条码
            /// </summary>
            public string BarCode { get; set; }
            /// <summary>
            /// 颜色ID
            /// </summary>
            public string ColorID { get; set; }
            /// <summary>
            /// 颜色名称
            /// </summary>
            public string ColorName { get; set; }
            /// <summary>
            /// 尺码ID
            /// </summary>
            public string SizeId { get; set; }
            /// <summary>
            /// 码值
            /// </summary>
            public string SizeName { get; set; }
            /// <summary>
            /// 零售金额
            /// </summary>
            public string AveTotal { get; set; }
            /// <summary>
            /// 零售价
            /// </summary>
            public string RetailPrice { get; set; }
        }


        /// <summary>
        /// 库存明细
        /// </summary>
        public class SumStockReport
        {
            /// <summary>
            /// 总数量
            /// </summary>
            public string SumQty { get; set; }

            /// <summary>
            /// 总金额
            /// </summary>
            public string SumTotal { get; set; }

            /// <summary>
            /// 总零售金额
            /// </summary>
            public string SumRetailTotal { get; set; }


            /// <summary>
            /// Rows of the requested page only; the sums above span the whole table.
            /// </summary>
            public List<StockReport> BodyList
            {
                get; set;
            }
        }

        /// <summary>
        /// 库存明细
        /// </summary>
        public class StockReport
        {
            /// <summary>
            /// 商品代码
            /// </summary>
            public string UserCode { get; set; }

            /// <summary>
            /// 商品guid
            /// </summary>
            public string PTypeID_ { get; set; }

            /// <summary>
            /// 父级guid
            /// </summary>
            public string ParID_ { get; set; }

            /// <summary>
            /// 序号
            /// </summary>
            public int Sonnum { get; set; }

            /// <summary>
            /// 规格
            /// </summary>
            public string PStandard { get; set; }

            /// <summary>
            /// 型号
            /// </summary>
            public string PType { get; set; }

            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }

            /// <summary>
            /// 条码
            /// </summary>
            public string BarCode { get; set; }

            /// <summary>
            /// 主单位
            /// </summary>
            public string Unit { get; set; }

            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get; set; }

            /// <summary>
            /// 辅单位
            /// </summary>
            public string Unit1 { get; set; }

            /// <summary>
            /// 辅单数量
            /// </summary>
            public string Qty1 { get; set; }

            /// <summary>
            /// 单价
            /// </summary>
            public string Price { get; set; }

            /// <summary>
            /// 零售金额
            /// </summary>
            public string AveTotal { get; set; }

            /// <summary>
            /// 零售价
            /// </summary>
            public string RetailPrice { get; set; }

            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
        }

        /// <summary>
        /// 明细账上表List
        /// </summary>
        public class ARAPTotalDetailList
        {
            /// <summary>
            /// ID
            /// </summary>
            public string BillID { get; set; }
            /// <summary>
            /// 类型
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 往来单位编号
            /// </summary>
            public string ETypeCode { get; set; }
            /// <summary>
            /// 往来单位名称
            /// </summary>
            public string ETypeName { get; set; }
            /// <summary>
            /// 商品编号
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 增加
            /// </summary>
            public string AddTotal { get; set; }
            /// <summary>
            /// 减少
            /// </summary>
            public string RecTotal { get; set; }
        }


        /// <summary>
        /// 明细账上表
        /// </summary>
        public class ARAPTotalList
        {
            /// <summary>
            /// 期初余额
            /// </summary>
            public string BeforeTotal { get; set; }
            /// <summary>
            /// 明细
            /// </summary>
            public List<ARAPTotalDetailList> BodyList { get; set; }
        }


        /// <summary>
        /// 商品库存返回子
        /// </summary>
        public class PTypeStockQtyData
        {
            /// <summary>
            /// 商品id
            /// </summary>
            public string PTypeID { get; set; }

            /// <summary>
            /// 商品库存
            /// </summary>
            public string StockQty { get; set; }
        }

        /// <summary>
        /// 商品库存返回子
        /// </summary>
        public class PTypeStockQtyDetailData
        {
            /// <summary>
            /// 颜色ID
            /// </summary>
            public string ColorID { get; set; }
            /// <summary>
            /// 颜色
            /// </summary>
            public string ColorName { get; set; }

            /// <summary>
            /// 尺码ID
            /// </summary>
            public string SizeID { get; set; }
            /// <summary>
            /// 尺码
            /// </summary>
            public string SizeName { get; set; }
            /// <summary>
            /// 商品库存
            /// </summary>
            public string StockQty { get; set; }
        }

        /// <summary>
        /// 商品库存返回子
        /// </summary>
        public class PTypeStockQtyDetailDataList
        {
            /// <summary>
            ///总计
            /// </summary>
            public string SumQty { get; set; }

            /// <summary>
            /// 商品库存
            /// </summary>
            public List<PTypeStockQtyDetailData> BodyList { get; set; }
        }

        /// <summary>
        /// 应收金额
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="CountNub"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public List<SumBTypeDetailReport> GetReceivableListfz(string EditionName, string STypeID_, string BeginDate,
                                string EndDate, string BTypeID_, string CountNub,string DbName)
        {
            // Receivable ledger: opening balance, one page of bills with a running balance, and
            // totals. Every return path adds exactly one SumBTypeDetailReport.
            List<SumBTypeDetailReport> list = new List<SumBTypeDetailReport>();
            SumBTypeDetailReport root = new SumBTypeDetailReport();

            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();
            DataTable tbyesterday = new DataTable();
            List<BTypeDetailReport> list2 = new List<BTypeDetailReport>();
            // The data layer returns the bill rows and, through the ref argument, a table whose
            // first cell is the opening balance; GetBillTypeName then adds and fills BillTypeName
            // on the same table, so the result must be non-null and must not yet have that column.
            dt = GetBillTypeName(EditionName, dal.GetReceivableListfz(DbName, STypeID_, BeginDate, EndDate, BTypeID_, ref tbyesterday));
            // The mapping below reads vchcode, date, number, Comment, vchtype, increase, reduce
            // and BillTypeName; all except BillTypeName must come from the data layer.
            if (!dt.Columns.Contains("nystotal"))
            {
                dt.Columns.Add("nystotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("addtotal"))
            {
                dt.Columns.Add("addtotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("rate"))
            {
                dt.Columns.Add("rate", typeof(decimal));
            }
            if (!dt.Columns.Contains("RedWord"))
            {
                dt.Columns.Add("RedWord", typeof(decimal));
            }
            if (!dt.Columns.Contains("cfullname"))
            {
                dt.Columns.Add("cfullname", typeof(decimal));
            }
            if (!dt.Columns.Contains("rectotal"))
            {
                dt.Columns.Add("rectotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("BeforeData"))
            {
                dt.Columns.Add("BeforeData", typeof(decimal));
            }
            if (!dt.Columns.Contains("BillTypeName"))
            {
                dt.Columns.Add("BillTypeName", typeof(decimal));
            }
            int iRowCount = dt.Rows.Count;
            // CountNub must parse as an integer of at least 1; page 1 covers rows 0..17, page 2
            // rows 18..37.
            int iCurPageNum = int.Parse(CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;//=0
                iEndIndex = 19 - 1;//=18
            }
            else
            {
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // A page past the end returns here, before the opening balance is read, so BeforeData
            // and the sums stay null in that reply.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {
                root.BodyList = new List<BTypeDetailReport>();
                list.Add(root);
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                iEndIndex = iRowCount;
            }
            // Doubles hold the opening and running balance; the running balance starts from the
            // opening value.
            double BeforeData = 0;
            double SumTotal = 0;
            if (tbyesterday.Rows.Count > 0)
            {
                // Only the first cell of the first row of tbyesterday is used; a blank cell counts
                // as 0.
                BeforeData = double.Parse(tbyesterday.Rows[0][0].ToString().Trim() == "" ? "0" : tbyesterday.Rows[0][0].ToString().Trim());
                SumTotal += BeforeData;
            }
            // With no rows, only the opening balance is reported.
            if (dt == null || dt.Rows.Count < 1)
            {
                root.BeforeData = BeforeData.ToString();
                root.BodyList = new List<BTypeDetailReport>();
                list.Add(root);
                return list;
            }
            // Rows on earlier pages add increase minus reduce to the running balance so that the
            // first row of this page continues from them. Example: opening 100, rows 0..17 net
            // +50, row 18 with increase 30 and reduce 10 shows Nystotal 170.
            for (int i = 0; i < iStartIndex; i++)//前几页的发生额计入余额
            {
                SumTotal = SumTotal + double.Parse(dt.Rows[i]["increase"].ToString().Trim() == "" ? "0" : dt.Rows[i]["increase"].ToString().Trim()) - double.Parse(dt.Rows[i]["reduce"].ToString().Trim() == "" ? "0" : dt.Rows[i]["reduce"].ToString().Trim());
            }
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                // Blank increase or reduce cells count as 0; any other non-numeric text makes
                // double.Parse throw.
                double increase = double.Parse(dt.Rows[i]["increase"].ToString().Trim() == "" ? "0" : dt.Rows[i]["increase"].ToString().Trim());
                double reduce = double.Parse(dt.Rows[i]["reduce"].ToString().Trim() == "" ? "0" : dt.Rows[i]["reduce"].ToString().Trim());
                SumTotal = SumTotal + increase - reduce;
                // BillType holds whatever Billtype.GetBillType returns for this edition and raw
                // vchtype, while BillName carries the label set by GetBillTypeName.
                string vchtype = Billtype.GetBillType(EditionName, dt.Rows[i]["vchtype"].ToString());
                // Naddtotal is the increase and Rectotal the reduce; Nystotal is the balance after
                // this row, and BeforeData repeats the opening balance on every row.
                list2.Add(new BTypeDetailReport()
                {
                    BillNumberId = dt.Rows[i]["vchcode"].ToString().Trim(),
                    BillDate = dt.Rows[i]["date"].ToString().Trim(),
                    BillCode = dt.Rows[i]["number"].ToString().Trim(),
                    Comment = dt.Rows[i]["Comment"].ToString().Trim(),
                    Naddtotal = increase.ToString(),
                    BillName = dt.Rows[i]["BillTypeName"].ToString().Trim(),
                    BillType = vchtype,
                    Rectotal = reduce.ToString(),
                    Nystotal = SumTotal.ToString(),
                    BeforeData = BeforeData.ToString()
                });

            }
            // Sums span every row, not just the page.
            root.SumRecTotal = dt.Compute("sum(reduce)", "true").ToString();
            root.SumNaddTotal = dt.Compute("sum(increase)", "true").ToString();
            root.BodyList = list2;
            root.BeforeData = BeforeData.ToString();
            // Closing balance = opening - reduce + increase over all rows: opening 100, reduce 40
            // and increase 70 gives 130. The opening balance goes through its string form before
            // Convert.ToDecimal reads it back.
            root.SumTotal = (Convert.ToDecimal(root.BeforeData) - Convert.ToDecimal(root.SumRecTotal) + Convert.ToDecimal(root.SumNaddTotal)).ToString();
            list.Add(root);
            return list;
        }

        /// <summary>
        /// 应付金额
        /// </summary>
        /// <param name="EditionName"></param>
        /// <param name="STypeID_"></param>
        /// <param name="BeginDate"></param>
        /// <param name="EndDate"></param>
        /// <param name="BTypeID_"></param>
        /// <param name="CountNub"></param>
        /// <param name="DbName"></param>
        /// <returns></returns>
        public List<SumBTypeDetailReport> GetPayableListfz(string EditionName, string STypeID_, string BeginDate,
            string EndDate, string BTypeID_, string CountNub, string DbName)
        {
            // Payable ledger, built like GetReceivableListfz but with the balance direction
            // reversed: increase lowers the balance and reduce raises it.
            List<SumBTypeDetailReport> list = new List<SumBTypeDetailReport>();
            SumBTypeDetailReport root = new SumBTypeDetailReport();
            List<BTypeDetailReport> list2 = new List<BTypeDetailReport>();
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            DataTable dt = new DataTable();
            DataTable tbyesterday = new DataTable();
            // Same contract as the receivable call: the ref table carries the opening balance, and
            // the returned table must be non-null and without a BillTypeName column.
            dt = GetBillTypeName(EditionName, dal.GetPayableListfz(DbName, STypeID_, BeginDate, EndDate, BTypeID_, ref tbyesterday));
            if (!dt.Columns.Contains("nystotal"))
            {
                dt.Columns.Add("nystotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("addtotal"))
            {
                dt.Columns.Add("addtotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("rate"))
            {
                dt.Columns.Add("rate", typeof(decimal));
            }
            if (!dt.Columns.Contains("RedWord"))
            {
                dt.Columns.Add("RedWord", typeof(decimal));
            }
            if (!dt.Columns.Contains("cfullname"))
            {
                dt.Columns.Add("cfullname", typeof(decimal));
            }
            if (!dt.Columns.Contains("rectotal"))
            {
                dt.Columns.Add("rectotal", typeof(decimal));
            }
            if (!dt.Columns.Contains("BeforeData"))
            {
                dt.Columns.Add("BeforeData", typeof(decimal));
            }
            if (!dt.Columns.Contains("BillTypeName"))
            {
                dt.Columns.Add("BillTypeName", typeof(decimal));
            }
            int iRowCount = dt.Rows.Count;
            // CountNub must parse as an integer of at least 1; same 18-then-20 page rule as the
            // receivable ledger.
            int iCurPageNum = int.Parse(CountNub);
            int iStartIndex = 0, iEndIndex = 0;
            if (iCurPageNum == 1)//第一页
            {
                iStartIndex = 0;//=0
                iEndIndex = 19 - 1;//=18
            }
            else
            {
                iStartIndex = 20 * (iCurPageNum - 1) - 1 - 1;//=18	
                iEndIndex = 20 * iCurPageNum - 1 - 1;//=38
            }
            // A past-the-end page returns before the opening balance is read, so BeforeData and
            // the sums stay null.
            if (iStartIndex > iRowCount)//如果起始位置大于总计录数
            {

                root.BodyList = new List<BTypeDetailReport>();
                list.Add(root);
                return list;
            }
            if (iEndIndex > iRowCount)
            {
                iEndIndex = iRowCount;
            }
            double BeforeData = 0;
            double SumTotal = 0;
            if (tbyesterday.Rows.Count > 0)
            {
                // A blank opening cell counts as 0; the running balance starts from this value.
                BeforeData = double.Parse(tbyesterday.Rows[0][0].ToString().Trim() == "" ? "0" : tbyesterday.Rows[0][0].ToString().Trim());
                SumTotal = BeforeData;
            }
            if (dt == null || dt.Rows.Count < 1)
            {
                root.BeforeData = BeforeData.ToString();
                root.BodyList = new List<BTypeDetailReport>();
                list.Add(root);
                return list;
            }
            // Earlier pages feed the running balance with reduce minus increase. Example: opening
            // 100, rows before the page with reduce 60 and increase 20 in total, so this page
            // starts from 140.
            for (int i = 0; i < iStartIndex; i++)//前几页的发生额计入余额
            {
                SumTotal = SumTotal - double.Parse(dt.Rows[i]["increase"].ToString().Trim() == "" ? "0" : dt.Rows[i]["increase"].ToString().Trim()) + double.Parse(dt.Rows[i]["reduce"].ToString().Trim() == "" ? "0" : dt.Rows[i]["reduce"].ToString().Trim());
            }
            for (int i = iStartIndex; i < iEndIndex; i++)
            {
                double increase = double.Parse(dt.Rows[i]["increase"].ToString().Trim() == "" ? "0" : dt.Rows[i]["increase"].ToString().Trim());
                double reduce = double.Parse(dt.Rows[i]["reduce"].ToString().Trim() == "" ? "0" : dt.Rows[i]["reduce"].ToString().Trim());
                // Each row moves the balance by reduce minus increase, the reverse of the
                // receivable ledger.
                SumTotal = SumTotal - increase + reduce;
                string vchtype = Billtype.GetBillType(EditionName, dt.Rows[i]["vchtype"].ToString());
                // The amounts swap fields: Naddtotal gets reduce and Rectotal gets increase, so
                // the add and reduce columns follow the payable direction.
                list2.Add(new BTypeDetailReport()
                {
                    BillNumberId = dt.Rows[i]["vchcode"].ToString().Trim(),
                    BillDate = dt.Rows[i]["date"].ToString().Trim(),
                    BillCode = dt.Rows[i]["number"].ToString().Trim(),
                    Comment = dt.Rows[i]["Comment"].ToString().Trim(),
                    Naddtotal = reduce.ToString(),
                    BillName = dt.Rows[i]["BillTypeName"].ToString().Trim(),
                    BillType = vchtype,
                    Rectotal = increase.ToString(),
                    Nystotal = SumTotal.ToString(),
                    BeforeData = BeforeData.ToString()
                });
            }

            // The sums are swapped to match: SumRecTotal sums increase and SumNaddTotal sums
            // reduce, both over all rows.
            root.SumRecTotal = dt.Compute("sum(increase)", "true").ToString();
            root.SumNaddTotal = dt.Compute("sum(reduce)", "true").ToString();
            root.BodyList = list2;
            root.BeforeData = BeforeData.ToString();
            // Closing balance = opening - sum(increase) + sum(reduce): opening 100, increase 40
            // and reduce 70 gives 130.
            root.SumTotal = (Convert.ToDecimal(root.BeforeData) - Convert.ToDecimal(root.SumRecTotal) + Convert.ToDecimal(root.SumNaddTotal)).ToString();
            list.Add(root);
            return list;
        }

        /// <param name="EditionName"></param>
        /// <param name="dt"></param>
        /// <returns></returns>
        public DataTable GetBillTypeName(string EditionName, DataTable dt)
        {
            // Adds a string BillTypeName column to the given table and returns that same table;
            // Columns.Add throws DuplicateNameException if the column already exists, so this can
            // run only once per table.
            dt.Columns.Add("BillTypeName", typeof(string));
            foreach (DataRow item in dt.Rows)
            {
                // The edition check is repeated for each row; for an edition not listed, every
                // BillTypeName stays DBNull.
                switch (EditionName)
                {
                    case "FZSIIV30":
                    case "FZPJ55":
                    case "FZSIIV80":
                    case "FZPJ58":
                    case "FZPJ59":
                    case "FZSIIV54":
                    case "FZMYDPV1_0":
                    case "FZBANV30":
                    case "FZBANV55":
                    case "FZBANV58":
                    case "FZBANV90":
                    case "FZNetII64":
                    case "FZNetII66":
                    case "FZNetII81":
                    case "FZNetII90":
                    case "FZNetII92":
                    case "FZNetII93":
                    case "FZNetII95":
                    case "FZNetII96":
                    case "FZNetII97":
                    case "FZNetII98":
                    case "FZNetII995":
                    case "FZSIIV87":
                    case "FZSIIV88":
                    case "FZSIIV89":
                        // vchtype is compared as text against each code in turn; a code not listed
                        // leaves that row's BillTypeName as DBNull.
                        if (item["vchtype"].ToString() == "34")
                        {
                            item["BillTypeName"] = "采购入库单";
                        }
                        else if (item["vchtype"].ToString() == "6")
                        {
                            item["BillTypeName"] = "采购退货单";
                        }
                        else if (item["vchtype"].ToString() == "11")
                        {
                            item["BillTypeName"] = "销售出库单";
                        }
                        else if (item["vchtype"].ToString() == "45")
                        {
                            item["BillTypeName"] = "销售退货单";
                        }
                        else if (item["vchtype"].ToString() == "7")
                        {
                            item["BillTypeName"] = "采购订单";
                        }
                        else if (item["vchtype"].ToString() == "8")
                        {
                            item["BillTypeName"] = "销售订单";
                        }
                        else if (item["vchtype"].ToString() == "17")
                        {
                            item["BillTypeName"] = "同价调拨单";
                        }
                        else if (item["vchtype"].ToString() == "4")
                        {
                            item["BillTypeName"] = "收款单";
                        }
                        else if (item["vchtype"].ToString() == "35")
                        {
                            item["BillTypeName"] = "现金费用单";
                        }
                        else if (item["vchtype"].ToString() == "36")
                        {
                            item["BillTypeName"] = "一般费用单";
                        }
                        else if (item["vchtype"].ToString() == "24")
                        {
                            item["BillTypeName"] = "销售换货单";
                        }
                        else if (item["vchtype"].ToString() == "12")
                        {
                            item["BillTypeName"] = "零售单";
                        }
                        else if (item["vchtype"].ToString() == "100")
                        {
                            item["BillTypeName"] = "商场专柜零售单";
                        }
                        else if (item["vchtype"].ToString() == "66")
                        {
                            item["BillTypeName"] = "付款单";
                        }
                        else if (item["vchtype"].ToString() == "222")
                        {
                            item["BillTypeName"] = "加盟店配货单";
                        }
                        break;
                }
            }
            // The caller's table is modified in place and handed back.
            return dt;
        }

        /// <summary>
        /// 提供往来统计->详细汇总明细账上表
        /// </summary>
        /// <param name="json">必须参数</param>
        /// <returns></returns>
        public List<ARAPTotalList> GetBTypeARAPTotalDetailList(BTypeARAPTotalDetailList json)
        {
            // Detail ledger: every row returned by the data layer is copied without paging or
            // trimming, and the opening total is fetched in a second data-layer call.
            DataTable dt = new DataTable();
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            dt = dal.GetBTypeARAPTotalDetailList(json);
            List<ARAPTotalList> list = new List<ARAPTotalList>();

            ARAPTotalList item = new ARAPTotalList();

            List<ARAPTotalDetailList> bodylist = new List<ARAPTotalDetailList>();
            // All thirteen columns read here must exist in the returned table, since none is added
            // when absent.
            foreach (DataRow row in dt.Rows)
            {
                bodylist.Add(new ARAPTotalDetailList()
                {
                    BillID = row["BillID"].ToString(),
                    BillType = row["BillType"].ToString(),
                    BillCode = row["BillCode"].ToString(),
                    BillDate = row["BillDate"].ToString(),
                    ETypeCode = row["ETypeCode"].ToString(),
                    ETypeName = row["ETypeName"].ToString(),
                    PTypeCode = row["PTypeCode"].ToString(),
                    PTypeName = row["PTypeName"].ToString(),
                    Qty = row["Qty"].ToString(),
                    Price = row["Price"].ToString(),
                    Total = row["Total"].ToString(),
                    AddTotal = row["AddTotal"].ToString(),
                    RecTotal = row["RecTotal"].ToString()
                });
            }

            // The opening total is keyed by ArApType, BTypeID_, BeginDate, STypeID_ and DbName
            // from the same request.
            item.BeforeTotal = dal.GetBeforeTotal(json.ArApType, json.BTypeID_, json.BeginDate, json.STypeID_, json.DbName);
            item.BodyList = bodylist;
            // The result holds exactly one ARAPTotalList.
            list.Add(item);
            return list;
        }

        /// <summary>
        /// 提供条件查询商品数据
        /// </summary>
        /// <param name="json">查询条件，必须参数</param>
        /// <returns></returns>
        public ReturnJSon GetPTypeStockQty(GetPTypeStockQty json)
        {
            // Rewrites two request fields into SQL text before handing the request to the data
            // layer, then returns one PTypeStockQtyData per row.
            ReturnJSon returnjson = new ReturnJSon();
            DataTable dt = new DataTable();
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);

            #region 查询语句处理
            // Turns a comma-separated id list into a quoted SQL list, doubling any single quote
            // first: A1,B'2 becomes 'A1','B''2'. PTypeID_ must not be null, since Replace is
            // called on it.
            json.PTypeID_ = "'" + json.PTypeID_.Replace("'", "''").Replace(",", @"','") + "'";
            // An empty department list becomes " like '%' " to match any value; otherwise x,y
            // becomes " in ('x','y') ". The request object is changed in place, so the caller sees
            // the rewritten values.
            json.STypeID_ = string.IsNullOrEmpty(json.STypeID_) ? " like '%' " : " in ('" + json.STypeID_.Replace("'", "''").Replace(",", @"','") + "') ";
            #endregion

            // The data layer receives the rewritten fragments.
            dt = dal.GetPTypeStockQty(json);

            #region 返回值定义
            List<PTypeStockQtyData> list = new List<PTypeStockQtyData>();
            // A table with rows is mapped one entry per row; otherwise DataList is set to an empty
            // list.
            if (dt.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow item in dt.Rows)
                {
                    list.Add(new PTypeStockQtyData()
                    {
                        PTypeID = item["PTypeID"].ToString(),
                        StockQty = item["StockQty"].ToString()
                    });
                }
                // DataList is typed as a list of object, so the rows are cast up with ConvertAll.
                returnjson.DataList = list.ConvertAll(t => t as object);
            }
            else
            {
                returnjson.DataList = new List<object>();
            }
            #endregion
            return returnjson;
        }

        /// <summary>
        /// 提供条件查询商品库存相关详细信息
        /// </summary>
        /// <param name="json">查询条件，必须参数</param>
        /// <returns></returns>
        public PTypeStockQtyDetailDataList GetPTypeStockQtyDetail(GetPTypeStockQtyDetail json)
        {
            // Same department rewriting as GetPTypeStockQty, without a space after in: x,y becomes
            // " in('x','y')".
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            json.STypeID_ = string.IsNullOrEmpty(json.STypeID_) ? " like '%' " : " in('" + json.STypeID_.Replace("'", "''").Replace(",", @"','") + "')";
            // The returned table must be non-null, and every row's StockQty must convert to
            // decimal, because Convert.ToDecimal throws on DBNull or non-numeric text.
            DataTable dt = dal.GetPTypeStockQtyDetail(json);

            #region 返回值定义
            List<PTypeStockQtyDetailData> list = new List<PTypeStockQtyDetailData>();
            // Running total of StockQty over all rows, e.g. quantities 3, 5 and 0 give SumQty 8.
            Decimal Sumqty = 0;
            foreach (DataRow item in dt.Rows)
            {
                PTypeStockQtyDetailData root = new PTypeStockQtyDetailData()
                {
                    ColorID = item["ColorID"].ToString(),
                    ColorName = item["ColorName"].ToString(),
                    SizeID = item["SizeID"].ToString(),
                    SizeName = item["SizeName"].ToString(),
                    StockQty = item["StockQty"].ToString()
                };
                Sumqty += Convert.ToDecimal(item["StockQty"]);
                list.Add(root);
            }
            #endregion
            // An empty table gives SumQty "0" and an empty BodyList.
            return new PTypeStockQtyDetailDataList()
            {
                SumQty = Sumqty.ToString(),
                BodyList = list
            };
        }

        /// <summary>
        /// 获取期初应收应付金额
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ResponseJson GetBTypeAPARTotal(ReqJsonGetBTypeAPARTotal json)
        {
            // Opening receivable/payable and prepayment totals; failures are caught and the
            // exception message is passed to ToResJsonObj in place of the data.
            ResponseJson resp = new ResponseJson();
            try
            {
                DataTable dt = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName).GetBTypeAPARTotal(json);

                // Only the first row is read.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // CreditLimit is always sent as an empty string.
                    resp.ToResJsonObj(new { ApArTotal = dt.Rows[0]["ApArTotal"].ToString(), YpYrTotal = dt.Rows[0]["YpYrTotal"].ToString(), CreditLimit = "" });
                }
                else
                {
                    // No row means zero for both totals.
                    resp.ToResJsonObj(new { ApArTotal = "0", YpYrTotal = "0", CreditLimit = "" });
                }
            }
            catch (Exception ex)
            {
                // Any exception, including one from the data layer, ends here, so the method
                // itself returns normally.
                resp.ToResJsonObj(ex.Message);
            }
            return resp;
        }
    }


}
