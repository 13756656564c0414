/*
 * Builds the sales, warehouse, branch, cost and ledger reports for the phone interface by turning
 * DataTables and DataSets from a data-access object into nested response objects whose values are
 * all strings. Each public method picks the data-access object with
 * PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName) and runs one query. It then
 * copies the rows into the nested report classes declared at the bottom of the class. Some methods
 * return a one-element list holding totals and a BodyList of rows. Others wrap the rows in
 * ReturnJSon.DataList or ResponseJson. Several methods rewrite id filters on the request object
 * into SQL fragments before the query runs, so the request object comes back changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DBUtility.PhoneInterface;
using Model.JsonClass;
using System.Data;

namespace BLL.Interface
{
    /// <summary>
    /// Holds no fields, so each method's state lives only in its locals and in the request object
    /// it is passed.
    /// </summary>
    public class GetPTypeSaleReport
    {
        /// <summary>
        /// 商品销售统计
        /// </summary>
        /// <param name="json"></param>
        public List<SumPTypeSaleReport> GetList(GetPTypeSaleReportRootObject json, int len)
        {
            // The returned list always holds exactly one SumPTypeSaleReport, on the early-return
            // path and the normal path alike, so callers can read element zero.
            List<SumPTypeSaleReport> list = new List<SumPTypeSaleReport>();
            SumPTypeSaleReport sum = new SumPTypeSaleReport();//添加待返回总数数据
            // The EditionName on the request picks which data-access implementation runs the
            // query.
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            List<PTypeSaleReport> bodyList = new List<PTypeSaleReport>();
            DataTable dt = new DataTable();
            // A ClassLinear of "0", null or empty uses the plain product query. Any other value,
            // such as "1", uses the ByLine variant. Both get the same request and len.
            if (json.ClassLinear == "0" || String.IsNullOrEmpty(json.ClassLinear))
            {
                dt = dal.GetPTypeSaleReport(json, len);
            }
            else {
                dt = dal.GetPTypeSaleReportByLine(json, len);
            }

           

            // The reads below index every one of these column names. Adding a missing column keeps
            // the row reads from failing when the chosen query leaves it out. Cells of an added
            // column are DBNull, and their ToString gives an empty string.
            if (!dt.Columns.Contains("PStandard")) {
                dt.Columns.Add("PStandard",typeof(string));
            }

            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }

            if (!dt.Columns.Contains("MTotal"))
            {
                dt.Columns.Add("MTotal", typeof(string));
            }

            if (!dt.Columns.Contains("MlRate"))
            {
                dt.Columns.Add("MlRate", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("SizeName"))
            {
                dt.Columns.Add("SizeName", typeof(string));
            }
            // num counts all rows the query returned. Paging is applied here in memory, not in the
            // query.
            int num = dt.Rows.Count;
            // CountNub is the 1-based page number and must parse as an int, or int.Parse throws.
            // Values below 1, such as 0 or -3, are treated as page 1.
            int PageNum = int.Parse(json.CountNub) < 1 ? 1 : int.Parse(json.CountNub);
            int min, max;
            // Page 1 covers rows 0 to 17, which is 18 rows. A later page p covers rows 20*(p-1)-2
            // up to but not including 20*p-2. Page 2 gives 18 to 37 and page 3 gives 38 to 57, so
            // pages after the first hold 20 rows. Any change here must keep later pages starting
            // where earlier ones stop.
            if (PageNum == 1)
            {
                min = 0;
                max = 18;
            }
            else {
                min = 20 * (PageNum - 1) - 1 - 1;
                max = 20 * (PageNum) - 1 - 1;
            }
            // When the page starts past the last row, the result has an empty BodyList and null
            // totals, because the Compute calls below are skipped. When min equals num, the loop
            // runs zero times but totals are still filled in.
            if (min > num)
            {
                sum.BodyList = new List<PTypeSaleReport>();
                list.Add(sum);
                return list;
            }
            // Clamping max to the row count keeps the last page short instead of indexing past the
            // table. With 25 rows, page 2 reads rows 18 to 24.
            if (max > num)
            {
                max = num;
            }
            for (int i = min; i < max; i++)
            {
                // Column "ParID" feeds ParID_ and "PTypeCode" feeds UserCode, so the DataTable
                // names and the property names differ for these two. Every value is trimmed.
                bodyList.Add(new PTypeSaleReport
                {
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID"].ToString().Trim(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                    UserCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                    MTotal = dt.Rows[i]["MTotal"].ToString().Trim(),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),
                    MlRate = dt.Rows[i]["MlRate"].ToString().Trim(),
                    ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["ColorName"].ToString().Trim(),
                    SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                    SizeName = dt.Rows[i]["SizeName"].ToString().Trim()
                   
                });
            }
            // The filter "true" matches every row, so these totals cover the whole result set, not
            // just the current page.
            sum.SumQty = dt.Compute("sum(Qty)", "true").ToString();
            sum.SumTotal = dt.Compute("sum(Total)", "true").ToString();
            sum.SumMTotal = dt.Compute("sum(MTotal)", "true").ToString();
            sum.BodyList = bodyList;
            list.Add(sum);
            return list;
        }

        /// <summary>
        /// 仓库销售统计
        /// </summary>
        /// <param name="json"></param>
        public List<SumKTypeSaleReport> GetStockList(GetPTypeSaleReportRootObject json, int len)
        {
            // Same shape and paging as GetList, but it runs the warehouse query and returns
            // SumKTypeSaleReport rows.
            List<SumKTypeSaleReport> list = new List<SumKTypeSaleReport>();
            SumKTypeSaleReport sum = new SumKTypeSaleReport();
            BasePhoneInterface dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            List<KTypeSaleReport> bodyList = new List<KTypeSaleReport>();
            DataTable dt = new DataTable();
            // No ClassLinear switch here: the warehouse query always runs.
            dt = dal.GetKTypeSaleReport(json, len);
            // Only MlRate is backfilled. Every other column read below must come from the query,
            // or the indexer throws.
            if (!dt.Columns.Contains("MlRate"))
            {
                dt.Columns.Add("MlRate", typeof(string));
            }

            int num = dt.Rows.Count;
            // Same page rules as GetList: page 1 is rows 0 to 17, and page p after it starts at
            // 20*(p-1)-2. A CountNub that does not parse throws.
            int PageNum = int.Parse(json.CountNub) < 1 ? 1 : int.Parse(json.CountNub);
            int min, max;
            if (PageNum == 1)
            {
                min = 0;
                max = 18;
            }
            else {
                min = 20 * (PageNum - 1) - 1 - 1;
                max = 20 * (PageNum) - 1 - 1;
            }
            // A page past the end returns one summary with an empty BodyList and no totals.
            if (min > num)
            {
                sum.BodyList = new List<KTypeSaleReport>();
                list.Add(sum);
                return list;
            }
            if (max > num)
            {
                max = num;
            }
            for (int i = min; i < max; i++)
            {
                // The name is read from column "kTypeName". DataRow's string indexer matches
                // column names without regard to case, unless two columns differ only by case.
                bodyList.Add(new KTypeSaleReport
                {
                    KTypeID_ = dt.Rows[i]["KTypeID_"].ToString().Trim(),
                    ParID_ = dt.Rows[i]["ParID"].ToString().Trim(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                    KTypeCode = dt.Rows[i]["KTypeCode"].ToString().Trim(),
                    KTypeName = dt.Rows[i]["kTypeName"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                    MTotal = dt.Rows[i]["MTotal"].ToString().Trim(),
                    MlRate = dt.Rows[i]["MlRate"].ToString().Trim()
                });
            }
            // Totals sum Qty, Total and MTotal over all returned rows, whatever the page.
            sum.SumQty = dt.Compute("sum(Qty)", "true").ToString();
            sum.SumTotal = dt.Compute("sum(Total)", "true").ToString();
            sum.SumMTotal = dt.Compute("sum(MTotal)", "true").ToString();
            sum.BodyList = bodyList;
            list.Add(sum);
            return list;
        }

        /// <summary>
        /// 销售分公司统计表
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public List<StockSaleBranchReportData> GetStockSaleBranchReport(GetStockSaleBranchReport json){
            // Branch totals are not paged. Every returned row goes into BodyList, and the summary
            // comes from a second table filled through the ref argument.
            BasePhoneInterface BaseInfo = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            // STypeID_ is rewritten in place into a SQL fragment. Null or empty becomes " like '%'
            // ", which matches every id. "3,7" becomes " IN('3','7') ", and any single quote in an
            // id is first doubled. The data layer receives that text, not the raw ids.
            json.STypeID_ = String.IsNullOrEmpty(json.STypeID_) ? " like '%' " : " IN('" + json.STypeID_.Replace("'", "''").Replace(",", "','") + "') ";
            DataTable mainTable = new DataTable();
            // The method returns the detail rows and fills mainTable with the totals row.
            // mainTable must hold at least one row, or the Rows[0] reads below throw.
            DataTable dt = BaseInfo.GetStockSaleBranchReport(json,ref mainTable);
            List<StockSaleBranchReportList> ReportList = new List<StockSaleBranchReportList>();
            // Rows map across with no trimming. BranchId, UserCode and FullName become STypeID,
            // STypeCode and STypeName.
            foreach (DataRow dr in dt.Rows) {
                StockSaleBranchReportList slist = new StockSaleBranchReportList
                {
                    STypeID = dr["BranchId"].ToString(),
                    STypeCode = dr["UserCode"].ToString(),
                    STypeName = dr["FullName"].ToString(),
                    Qty = dr["Qty"].ToString(),
                    Total = dr["Total"].ToString(),
                    MLTotal = dr["MLTotal"].ToString()
                };
                ReportList.Add(slist);
            }
            // Returns a one-element list so the reply has the same outer shape as the other
            // summary reports.
            return new List<StockSaleBranchReportData> { 
                new StockSaleBranchReportData
                { 
                    SumQty = mainTable.Rows[0]["SumQty"].ToString(),
                    SumTotal = mainTable.Rows[0]["SumTotal"].ToString(),
                    SumMLTotal = mainTable.Rows[0]["SumMLTotal"].ToString(),
                    BodyList = ReportList
                }
            };
            
        }
        /// <summary>
        /// 销售仓库统计表
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ReturnJSon GetStockSaleStockReport(GetStockSaleStockReport json)
        {
            // Returns the warehouse rows as a flat list in ReturnJSon.DataList, with no totals and
            // no paging.
            ReturnJSon resJson = new ReturnJSon();
            BasePhoneInterface BaseInfo = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            List<StockSaleStockReportData> BodyList = new List<StockSaleStockReportData>();
            // Unlike the methods before it, the request is passed through unchanged, with no
            // id-filter rewriting.
            DataTable dtStock = BaseInfo.GetStockSaleStockReport(json);
            // An empty result gives an empty DataList instead of leaving it unset, so callers
            // always get a list.
            if (dtStock.Rows.Count > 0 && dtStock != null)
            {
                foreach (DataRow dr in dtStock.Rows)
                {
                    StockSaleStockReportData StockData = new StockSaleStockReportData
                    {
                        KTypeID = dr["KTypeID"].ToString(),
                        KTypeCode = dr["KTypeCode"].ToString(),
                        KTypeName = dr["KTypeName"].ToString(),
                        Qty = dr["Qty"].ToString(),
                        Total = dr["Total"].ToString(),
                        MLTotal = dr["MLTotal"].ToString()
                    };
                    BodyList.Add(StockData);
                }
                // ConvertAll to object copies the typed rows into the List<object> assigned to
                // DataList. Each element is still a StockSaleStockReportData.
                resJson.DataList = BodyList.ConvertAll<object>(T => { return T; });
            }
            else
            {
                resJson.DataList = new List<object>();
            }
            return resJson;
        }

        /// <summary>
        /// 销售商品仓库明细分析表
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ReturnJSon GetStockSalePTypeDistrReport(GetStockSalePTypeDistrReport json)
        {
            // Builds one entry per product-in-warehouse row and attaches the colour and size rows
            // from a second table.
            ReturnJSon resJson = new ReturnJSon();
            BasePhoneInterface BaseInfo = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            // Both id filters are rewritten in place. An empty value becomes " like '%' ". A comma
            // list such as "A,B" becomes " in('A','B')", with embedded single quotes doubled.
            json.STypeID_ = String.IsNullOrEmpty(json.STypeID_) ? " like '%' " : " in('" + json.STypeID_.Replace("'", "''").Replace(",", "','") + "')";
            json.KTypeID_ = String.IsNullOrEmpty(json.KTypeID_) ? " like '%' " : " in('" + json.KTypeID_.Replace("'", "''").Replace(",", "','") + "')";
            DataTable Detail = new DataTable();
            // The data layer returns the main rows and fills Detail through the ref argument with
            // colour and size rows.
            DataTable dtStock = BaseInfo.GetStockSalePTypeDistrReport(json,ref Detail);
            List<StockSalePTypeDistrReportData> BodyList = new List<StockSalePTypeDistrReportData>();
            if (dtStock.Rows.Count > 0 && dtStock != null)
            {
                foreach (DataRow dr in dtStock.Rows)
                {
                    StockSalePTypeDistrReportData StockData = new StockSalePTypeDistrReportData
                    {
                        KTypeID = dr["KTypeID"].ToString(),
                        KTypeCode = dr["KTypeCode"].ToString(),
                        KTypeName = dr["KTypeName"].ToString(),
                        PTypeID = dr["PTypeID"].ToString(),
                        PTypeCode = dr["PTypeCode"].ToString(),
                        PTypeName = dr["PTypeName"].ToString(),
                        Qty = dr["Qty"].ToString(),
                        Price = dr["Price"].ToString(),
                        Total = dr["Total"].ToString()
                    };

                    List<ColorSizeList> ColorSizeList = new List<ColorSizeList>();
                    // Every main row scans all of Detail, so the cost grows with main rows times
                    // detail rows.
                    foreach (DataRow dr2 in Detail.Rows)
                    {
                        // Detail rows are matched only on the warehouse id, compared as exact
                        // strings. Two product rows in the same warehouse therefore get the same
                        // colour and size entries. Matching on more columns would need a change
                        // here.
                        if (dr2["ktypeid"].ToString() == StockData.KTypeID)
                        {
                            ColorSizeList szlist = new ColorSizeList
                            {
                                ColorID = dr2["ColorID"].ToString(),
                                ColorName = dr2["ColorName"].ToString(),
                                SizeID = dr2["SizeID"].ToString(),
                                SizeName = dr2["SizeName"].ToString(),
                                Qty = dr2["Qty"].ToString()
                            };
                            ColorSizeList.Add(szlist);
                        }
                    }
                    // When no Detail row matches, BodyList is an empty list, not null.
                    StockData.BodyList = ColorSizeList;

                    BodyList.Add(StockData);
                }
                // An empty main table gives an empty DataList.
                resJson.DataList = BodyList.ConvertAll<object>(T => { return T; });
                
            }
            else {
                resJson.DataList = new List<object>();
            }
            return resJson;
        }


        /// <summary>
        /// 销售商品统计表
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public List<StockSalePTypeReportData> GetStockSalePTypeReport(GetStockSalePTypeReport json)
        {
            // Returns one summary with every product row, no paging and no trimming, and takes the
            // totals from the table filled by ref.
            BasePhoneInterface BaseInfo = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            // As in the other reports, empty filters become " like '%' ". Lists such as "1,2"
            // become " in('1','2')", so the request object now holds SQL text.
            json.STypeID_ = String.IsNullOrEmpty(json.STypeID_) ? " like '%' " : " in('" + json.STypeID_.Replace("'", "''").Replace(",", "','") + "')";
            json.KTypeID_ = String.IsNullOrEmpty(json.KTypeID_) ? " like '%' " : " in('" + json.KTypeID_.Replace("'", "''").Replace(",", "','") + "')";
            DataTable MainTable = new DataTable();
            // MainTable is filled by the data layer and must contain at least one row. Rows[0] is
            // read without a check.
            DataTable dt = BaseInfo.GetStockSalePTypeReport(json,ref MainTable);
            List<StockSalePTypeReportListData> ReportList = new List<StockSalePTypeReportListData>();
            foreach (DataRow dr in dt.Rows)
            {
                ReportList.Add(new StockSalePTypeReportListData
                {
                    PTypeID = dr["PTypeID"].ToString(),
                    ParID = dr["ParID"].ToString(),
                    Sonnum = dr["Sonnum"].ToString(),
                    PTypeCode = dr["PTypeCode"].ToString(),
                    PTypeName = dr["PTypeName"].ToString(),
                    Qty = dr["Qty"].ToString(),
                    Price = dr["Price"].ToString(),
                    Total = dr["Total"].ToString(),
                    MLTotal = dr["MLTotal"].ToString()
                });
            }
            // Wraps the single summary in a list to match the reply shape used by
            // GetStockSalePTypeReport callers.
            List<StockSalePTypeReportData> BodyList = new List<StockSalePTypeReportData>();
            StockSalePTypeReportData SzList = new StockSalePTypeReportData
              {
                  SumQty = MainTable.Rows[0]["SumQty"].ToString(),
                  SumTotal = MainTable.Rows[0]["SumTotal"].ToString(),
                  SumMLTotal = MainTable.Rows[0]["SumMLTotal"].ToString(),
                  BodyList = ReportList
              };
            BodyList.Add(SzList);
            return BodyList;
        }

        /// <summary>
        /// 销售开单分公司水单
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public CostBranchReportData GetCostBranchReport(GetCostBranchReport json)
        {
            // Unlike the branch sales report, this returns the CostBranchReportData object itself,
            // not a list. The request's filters are passed on unchanged.
            BasePhoneInterface BaseInfo = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            DataTable MainTable = new DataTable();
            // The returned table holds one row per branch. MainTable receives the grand total, and
            // its first row must exist.
            DataTable dt = BaseInfo.GetCostBranchReport(json,ref MainTable);

            CostBranchReportData bList = new CostBranchReportData();
            List<CostBranchReportListData> ReportList = new List<CostBranchReportListData>();
            foreach (DataRow dr in dt.Rows)
            {
                CostBranchReportListData rdata = new CostBranchReportListData
                {
                    STypeCode = dr["STypeCode"].ToString(),
                    STypeID = dr["STypeID"].ToString(),
                    STypeName = dr["STypeName"].ToString(),
                    Total = dr["Total"].ToString()
                };
                ReportList.Add(rdata);
            }
            bList.BodyList = ReportList;
            // SumTotal comes from MainTable's first row, not from adding up the rows above.
            bList.SumTotal = MainTable.Rows[0]["SumTotal"].ToString();
            return bList;
        }


        /// <summary>
        /// 费用经办人统计表
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ReturnJSon GetCostATypeReport(GetCostATypeReport json)
        {
            // Returns handler rows in ReturnJSon.DataList, with no totals and no filter rewriting.
            ReturnJSon resJson = new ReturnJSon();
            BasePhoneInterface BaseInfo = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            DataTable dt = BaseInfo.GetCostATypeReport(json);
            List<CostATypeReportData> BodyList = new List<CostATypeReportData>();
            // No rows gives an empty DataList, so the reply always carries a list.
            if (dt.Rows.Count > 0 && dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    CostATypeReportData CostATypeReportData = new CostATypeReportData
                    {
                        ATypeID = dr["ATypeID"].ToString(),
                        ATypeCode = dr["ATypeCode"].ToString(),
                        ATypeName = dr["ATypeName"].ToString(),
                        Total = dr["Total"].ToString()
                    };
                    BodyList.Add(CostATypeReportData);
                }
                // Each element stays a CostATypeReportData after the conversion to object.
                resJson.DataList = BodyList.ConvertAll<object>(T => { return T; });
            }
            else
            {
                resJson.DataList = new List<object>();
            }
            return resJson;
        }

        /// <summary>
        /// Builds the ledger report from one DataSet with three named tables. ItemDT holds the
        /// items, ItemBodyDt holds the per-account amounts and SumDT holds the grand total. Any
        /// exception is caught and returned in the response, not thrown.
        /// </summary>
        public ResponseJson GetCollectionReport(ReqJsonGetCollectionReport json)
        {
            ResponseJson resJson = new ResponseJson();
            try
            {
                // The request goes to GetStatsBoardOfBuySaleTrendReport on the chosen data layer.
                // A missing table name makes the lookups below yield null and fail, which lands in
                // the catch.
                DataSet ds = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName).GetStatsBoardOfBuySaleTrendReport(json);
                
                List<CollectionReportListData> DataList = new List<CollectionReportListData>();
                DataTable dtItemBody = ds.Tables["ItemBodyDt"];
                foreach (DataRow dr in ds.Tables["ItemDT"].Rows)
                {
                    CollectionReportListData ColListData = new CollectionReportListData
                    {
                        ItemID = dr["ItemID"].ToString(),
                        ItemCode = dr["ItemCode"].ToString(),
                        ItemName = dr["ItemName"].ToString(),
                        ItemSumTotal = dr["ItemSumTotal"].ToString()
                    };

                    // The ItemID is put between single quotes in the filter, so each item gets the
                    // ItemBodyDt rows whose ItemID equals its value. An item with no such rows
                    // gets an empty BodyList.
                    DataRow[] drs = dtItemBody.Select("ItemID='" + dr["ItemID"] + "'");
                    List<AccountItem> items = new List<AccountItem>();
                    foreach (DataRow item in drs)
                    {
                        items.Add(new AccountItem
                        {
                            AccountName = item["AccountName"].ToString(),
                            Total = item["Total"].ToString()
                        });
                    }
                    ColListData.BodyList = items;
                    DataList.Add(ColListData);
                }
                     

                // The grand total is the first cell of SumDT's first row. SumDT must therefore
                // have at least one row.
                CollectionReportData data = new CollectionReportData
                {
                    DataList = DataList,
                    SumTotal = ds.Tables["SumDT"].Rows[0][0].ToString()
                };
                // Success is set to "1" only on this path. After an exception it keeps its
                // default.
                resJson.Success = "1";
                resJson.ResData = data;
                return resJson;
            }
            catch(Exception ex)
            {
                // On failure only the exception message is stored, in MsgType, and ResData is left
                // unset.
                resJson.MsgType = ex.Message;
                return resJson;
            }
        }
       /// <summary>
        /// 销售商品明细表
       /// </summary>
       /// <param name="json"></param>
       /// <returns></returns>
        public ResponseJson GetPTypeSaleBillDetailReport(ReqJsonGetPTypeSaleBillDetailReport json)
        {
            // Hands the query to the data layer and wraps its result with ToResJsonObj. It does no
            // mapping of its own.
            ResponseJson resJson = new ResponseJson();
            try
            {
                BasePhoneInterface PI = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
                // The same ToResJsonObj call also wraps the exception message in the catch, so the
                // reply object is returned on both paths.
                resJson.ToResJsonObj(PI.GetPTypeSaleBillDetailReport(json));
            }
            catch (Exception ex)
            {
                resJson.ToResJsonObj(ex.Message);
            }
            return resJson;
        }

        #region 获取库存销售统计表

          /// <summary>
          /// Summary returned by GetList. The three totals cover all rows the query returned, and
          /// BodyList holds only the requested page.
          /// </summary>
          public class SumPTypeSaleReport
        {
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public string SumMTotal { get; set; }
            public List<PTypeSaleReport> BodyList { get; set; }
        }

          /// <summary>
          /// One product row of the sales report. Every field is a trimmed string copied from the
          /// DataTable column of the same or similar name, and backfilled columns give empty
          /// strings.
          /// </summary>
          public class PTypeSaleReport
        {
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 款号ID
            /// </summary>
            public string ParID_ { get; set; }
            public string Sonnum { get; set; }
            /// <summary>
            /// Filled from the "PTypeCode" column.
            /// </summary>
            public string UserCode { get; set; }
            public string PTypeName { get; set; }
            public string Unit { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string MTotal { get; set; }
            public string PStandard { get; set; }
            public string PType { get; set; }
            public string MlRate { get; set; }

            /// <summary>
            /// 颜色ID
            /// </summary>
            public string ColorID { get; set; }

            /// <summary>
            /// 颜色名
            /// </summary>
            public string ColorName { get; set; }

            /// <summary>
            /// 尺码ID
            /// </summary>
            public string SizeID { get; set; }
            
            /// <summary>
            /// 尺码名
            /// </summary>
            public string SizeName { get; set; }
        }
        #endregion

        #region 获取仓库销售统计表

        /// <summary>
        /// Summary returned by GetStockList, with totals over all rows and one page in BodyList.
        /// </summary>
        public class SumKTypeSaleReport
        {
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public string SumMTotal { get; set; }
            public List<KTypeSaleReport> BodyList { get; set; }
        }

        /// <summary>
        /// One warehouse row. MlRate is empty when the query did not return that column.
        /// </summary>
        public class KTypeSaleReport
        {
            public string KTypeID_ { get; set; }
            public string ParID_ { get; set; }
            public string Sonnum { get; set; }
            public string KTypeCode { get; set; }
            public string KTypeName { get; set; }
            public string Price { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
            public string MTotal { get; set; }

            public string MlRate { get; set; }
        }
        #endregion


        #region 销售分公司统计表
        /// <summary>
        /// One branch row. STypeID, STypeCode and STypeName come from the BranchId, UserCode and
        /// FullName columns.
        /// </summary>
        public class StockSaleBranchReportList
        {
            public string STypeID { get; set; }
            public string STypeCode { get; set; }
            public string STypeName { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
            public string MLTotal { get; set; }
        }
        /// <summary>
        /// Totals come from the separate main table, not from adding BodyList up.
        /// </summary>
        public class StockSaleBranchReportData
        {
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public string SumMLTotal { get; set; }
            public List<StockSaleBranchReportList> BodyList { get; set; }
        }
        #endregion

        #region 销售仓库统计表
        /// <summary>
        /// One row of the warehouse sales report, placed into ReturnJSon.DataList as an object.
        /// </summary>
        public class StockSaleStockReportData
        {
            public string KTypeID { get; set; }
            public string KTypeCode { get; set; }
            public string KTypeName { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
            public string MLTotal { get; set; }
        }
        #endregion

        #region 销售商品仓库明细分析表
        /// <summary>
        /// One colour and size quantity attached to a warehouse row. Entries are grouped only by
        /// warehouse id.
        /// </summary>
        public class ColorSizeList
        {
            public string ColorID { get; set; }
            public string ColorName { get; set; }
            public string SizeID { get; set; }
            public string SizeName { get; set; }
            public string Qty { get; set; }
        }

        /// <summary>
        /// One product-in-warehouse row with its colour and size breakdown in BodyList. BodyList is
        /// never null when built by GetStockSalePTypeDistrReport.
        /// </summary>
        public class StockSalePTypeDistrReportData
        {
            public string KTypeID { get; set; }
            public string KTypeCode { get; set; }
            public string KTypeName { get; set; }
            public string PTypeID { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public List<ColorSizeList> BodyList { get; set; }
        }
        #endregion


        #region 销售商品统计表

        /// <summary>
        /// One product row of the product sales report, copied without trimming.
        /// </summary>
        public class StockSalePTypeReportListData
        {
            public string PTypeID { get; set; }
            public string ParID { get; set; }
            public string Sonnum { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string Qty { get; set; }
            public string Price { get; set; }
            public string Total { get; set; }
            public string MLTotal { get; set; }
        }

        /// <summary>
        /// Totals read from the main table's first row, plus every product row.
        /// </summary>
        public class StockSalePTypeReportData
        {
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public string SumMLTotal { get; set; }
            public List<StockSalePTypeReportListData> BodyList { get; set; }
        }
        #endregion

        #region 费用开单统计表

        /// <summary>
        /// One branch row of the cost report, with its Total as text.
        /// </summary>
        public class CostBranchReportListData
        {
            public string STypeID { get; set; }
            public string STypeCode { get; set; }
            public string STypeName { get; set; }
            public string Total { get; set; }
        }

        /// <summary>
        /// SumTotal comes from the main table filled by ref, separately from BodyList.
        /// </summary>
        public class CostBranchReportData
        {
            public string SumTotal { get; set; }
            public List<CostBranchReportListData> BodyList { get; set; }
        }
        #endregion

        #region 费用经办人统计表和水单

        /// <summary>
        /// One handler row, placed into ReturnJSon.DataList as an object.
        /// </summary>
        public class CostATypeReportData
        { 
            public string ATypeID { get; set; }
            public string ATypeCode { get; set; }
            public string ATypeName { get; set; }
            public string Total { get; set; }
        }
        #endregion

        #region 进销存账本统计表
        /// <summary>
        /// ResData of GetCollectionReport. SumTotal is the first cell of SumDT.
        /// </summary>
        public class CollectionReportData 
        {
            /// <summary>
            /// 总计
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// 列表
            /// </summary>
            public List<CollectionReportListData> DataList { get; set; }
        }

        /// <summary>
        /// One ledger item. BodyList holds the ItemBodyDt rows whose ItemID matches.
        /// </summary>
        public class CollectionReportListData
        {
            public string ItemID { get; set; }
            public string ItemCode { get; set; }
            public string ItemName { get; set; }
            public string ItemSumTotal { get; set; }
            public List<AccountItem> BodyList { get; set; }
            
        }

        /// <summary>
        /// 科目资金，用于收款和付款金额合计
        /// </summary>
        public class AccountItem
        {
            /// <summary>
            /// Copied from ItemBodyDt's AccountName and Total columns as strings.
            /// </summary>
            public string AccountName { get; set; }
            public string Total { get; set; }
        }

        #endregion

    }
}
