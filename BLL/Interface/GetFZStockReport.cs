/*
 * Turns the stock tables returned by the data layer into paged, JSON-ready report objects, per
 * product and per product color and size, each with a warehouse breakdown and grand totals. Both
 * paged report methods follow the same path: pick the data-layer version from the request's
 * EditionName, fetch a main table plus a per-warehouse detail table and a warehouse list through
 * ref parameters, cut one page out of the main table, and attach the matching detail rows to each
 * page row. GetPTypeStockAreaDetailReport instead reads a three-table DataSet and nests warehouse
 * rows by color. The nested classes are the shapes these methods return.
 */
using DBUtility.PhoneInterface;
using Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Interface
{
    public class GetFZStockReport
    {
        /// <summary>
        /// 辅助数量统计表
        /// </summary>
        /// <param name="json"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public List<SumGetFZStockAreaReport> GetFZStockAreaReportList(GetFZStockAreaReportObject json, int len)
        {
            List<SumGetFZStockAreaReport> resp = new List<SumGetFZStockAreaReport>();
            SumGetFZStockAreaReport resp1 = new SumGetFZStockAreaReport();
            var dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            List<GetFZStockAreaReport> resps = new List<GetFZStockAreaReport>();
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            // The main table comes back as the return value; dt1 (per-warehouse rows keyed by
            // PTypeID_) and dt2 (the warehouse list) are filled through ref. Copy gives this
            // method its own copy of the returned table's structure and rows.
            dt = dal.GetFZStockAreaReportList(json, len, ref dt1, ref dt2).Copy();
            int num = dt.Rows.Count;
            int countNub = json.CountNub;
            int min, max;
            // Page window: page 1 covers rows 0 to 17 (18 rows). Later pages take 20 rows shifted
            // back by two, e.g. CountNub 2 gives min 18 and max 38 (rows 18 to 37), and CountNub 3
            // gives 38 to 57, so the pages join without gaps or overlap.
            if (countNub == 1)
            {
                min = 0;
                max = 18;
            }
            else
            {
                min = 20 * (countNub - 1) - 1 - 1;
                max = 20 * countNub - 1 - 1;
            }
            // A page starting past the last row returns one summary whose BodyList is empty and
            // whose sums are never set. When min equals num, the loop below runs zero times, but
            // the sums are still filled in.
            if (min > num)
            {
                resp1.BodyList = new List<GetFZStockAreaReport>();
                resp.Add(resp1);
                return resp;
            }
            // Clamps the last page to the rows that exist, e.g. 45 rows on page 3 gives rows 38 to
            // 44.
            if (max > num)
            {
                max = num;
            }
            string KTypeIDs = "";
            string KTypeNames = "";
            // Joins all warehouse IDs and names into comma-separated lists and strips the trailing
            // comma, e.g. "1,2,3". With no warehouse rows, both lists stay empty strings. Every
            // product row on the page gets the same two strings.
            if (dt2.Rows.Count > 0)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    KTypeIDs += dt2.Rows[i]["KTypeID_"].ToString() + ",";
                    KTypeNames += dt2.Rows[i]["KTypeName"].ToString() + ",";
                }
                KTypeIDs = KTypeIDs.Remove(KTypeIDs.Length - 1, 1);
                KTypeNames = KTypeNames.Remove(KTypeNames.Length - 1, 1);
            }
            string Id = "";
            for (int i = min; i < max; i++)
            {
                List<Detail> details = new List<Detail>();
                Id = dt.Rows[i]["PTypeID_"].ToString().Trim();
                // Each page row scans every dt1 row, so the work grows with page size times detail
                // rows. The ID from dt is trimmed, while dt1's value is compared as it is.
                for (int j = 0; j < dt1.Rows.Count; j++)
                {
                    if (Id == dt1.Rows[j]["PTypeID_"].ToString())
                    {
                        details.Add(new Detail
                        {
                            KTypeID_ = dt1.Rows[j]["KTypeID_"].ToString(),
                            KTypeName = dt1.Rows[j]["KTypeName"].ToString(),
                            Qty = dt1.Rows[j]["Qty"].ToString(),
                            Total = dt1.Rows[j]["Total"].ToString(),
                        });
                    }
                }
                resps.Add(new GetFZStockAreaReport
                {
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    Sonnum = dt.Rows[i]["Sonnum"].ToString().Trim(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    KTypeIDs = KTypeIDs,
                    KTypeNames = KTypeNames,
                    Unit = "",
                    Qty = double.Parse(dt.Rows[i]["Qty"].ToString().Trim() == "" ? "0" : dt.Rows[i]["Qty"].ToString().Trim()),
                    Total = double.Parse(dt.Rows[i]["Total"].ToString().Trim() == "" ? "0" : dt.Rows[i]["Total"].ToString().Trim()),
                    Detail = details,
                });
            }
            // The sums run over every row of dt, not just the current page, so they are the grand
            // totals for the whole query. The filter "true" selects all rows. With no rows,
            // Compute yields DBNull and ToString gives an empty string.
            resp1.SumTotal = dt.Compute("sum(Total)", "true").ToString();
            resp1.SumQty = dt.Compute("sum(Qty)", "true").ToString();
            resp1.BodyList = resps;

            // The result is always a one-element list that wraps the single summary.
            resp.Add(resp1);
            return resp;
        }

        /// <summary>
        /// 辅助数量统计报表
        /// </summary>
        /// <param name="json"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public List<SumGetFZStockAreaDetailReport> GetFZStockAreaDetailReportList(GetFZStockAreaDetailReportObject json, int len)
        {
            List<SumGetFZStockAreaDetailReport> resp = new List<SumGetFZStockAreaDetailReport>();
            SumGetFZStockAreaDetailReport resp1 = new SumGetFZStockAreaDetailReport();
            var dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            List<GetFZStockAreaDetailReport> resps = new List<GetFZStockAreaDetailReport>();
            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataTable dt2 = new DataTable();
            // Works like GetFZStockAreaReportList, but the main rows are split down to color and
            // size, and warehouse details must match on all three keys.
            dt = dal.GetFZStockAreaDetailReportList(json, len, ref dt1, ref dt2).Copy();
            int num = dt.Rows.Count;
            int countNub = json.CountNub;
            int min, max;
            // Uses the same page window as the summary report: page 1 covers rows 0 to 17, and
            // page n covers 20n-22 up to 20n-2.
            if (countNub == 1)
            {
                min = 0;
                max = 18;
            }
            else
            {
                min = 20 * (countNub - 1) - 1 - 1;
                max = 20 * countNub - 1 - 1;
            }
            if (min > num)
            {
                resp1.BodyList = new List<GetFZStockAreaDetailReport>();
                resp.Add(resp1);
                return resp;
            }
            if (max > num)
            {
                max = num;
            }
            string KTypeIDs = "";
            string KTypeNames = "";
            if (dt2.Rows.Count > 0)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    KTypeIDs += dt2.Rows[i]["KTypeID_"].ToString() + ",";
                    KTypeNames += dt2.Rows[i]["KTypeName"].ToString() + ",";
                }
                KTypeIDs = KTypeIDs.Remove(KTypeIDs.Length - 1, 1);
                KTypeNames = KTypeNames.Remove(KTypeNames.Length - 1, 1);
            }
            for (int i = min; i < max; i++)
            {
                List<Detail> details = new List<Detail>();
                for (int j = 0; j < dt1.Rows.Count; j++)
                {
                    // A detail row joins only when product, size and color all agree. Only the
                    // product ID from dt is trimmed before the comparison.
                    if (dt.Rows[i]["PTypeID_"].ToString().Trim() == dt1.Rows[j]["PTypeID_"].ToString() && dt.Rows[i]["SizeID"].ToString() == dt1.Rows[j]["SizeID"].ToString()
                        && dt.Rows[i]["ColorID"].ToString() == dt1.Rows[j]["ColorID"].ToString())
                    {
                        details.Add(new Detail
                        {
                            KTypeID_ = dt1.Rows[j]["KTypeID_"].ToString(),
                            KTypeName = dt1.Rows[j]["KTypeName"].ToString(),
                            Qty = dt1.Rows[j]["Qty"].ToString(),
                            Total = dt1.Rows[j]["Total"].ToString(),
                        });
                    }

                }
                resps.Add(new GetFZStockAreaDetailReport
                {
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    Sonnum = "0",
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    KTypeIDs = KTypeIDs,
                    KTypeNames = KTypeNames,
                    Unit = "",
                    ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["ColorName"].ToString().Trim(),
                    SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                    SizeName = dt.Rows[i]["SizeName"].ToString().Trim(),
                    Qty = double.Parse(dt.Rows[i]["Qty"].ToString().Trim() == "" ? "0" : dt.Rows[i]["Qty"].ToString().Trim()),
                    Total = double.Parse(dt.Rows[i]["Total"].ToString().Trim() == "" ? "0" : dt.Rows[i]["Total"].ToString().Trim()),
                    Detail = details,
                });
            }
            // The totals cover all color and size rows of dt, not only the page.
            resp1.SumTotal = dt.Compute("sum(Total)", "true").ToString();
            resp1.SumQty = dt.Compute("sum(Qty)", "true").ToString();
            resp1.BodyList = resps;


            resp.Add(resp1);
            return resp;
        }

        /// <summary>
        /// 商品库存分析表(辅助数量)
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ResponseJson GetPTypeStockAreaDetailReport(ReqJsonGetPTypeStockAreaDetailReport json)
        {
            var result = new ResponseJson();

            try
            {
                var dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
                // Expects a DataSet with tables named SUMDT (one totals row), KDT (one row per
                // warehouse) and PDT (color and size rows, each tagged with a warehouse ID).
                var dsReturn = dal.GetPTypeStockAreaDetailReport(json);
                var dtSUM = dsReturn.Tables["SUMDT"];
                var dtK = dsReturn.Tables["KDT"];
                var dtP = dsReturn.Tables["PDT"];
                var content = new List<object>();

                var klist = new List<GetPTypeStockAreaDetailReport_Temp>();
                // Flattens every PDT row into strings once, so the loop over warehouses can filter
                // them in memory.
                foreach (DataRow dr in dtP.Rows)
                {
                    klist.Add(new GetPTypeStockAreaDetailReport_Temp
                    {
                        KTypeId = dr["KTypeId"].ToString(),
                        ColorID = dr["ColorID"].ToString(),
                        ColorName = dr["ColorName"].ToString(),
                        SizeID = dr["SizeID"].ToString(),
                        SizeName = dr["SizeName"].ToString(),
                        Qty = dr["Qty"].ToString(),
                        Total = dr["Total"].ToString()
                    });
                }

                foreach (DataRow dr in dtK.Rows)
                {
                    // For one warehouse, keeps that warehouse's PDT rows and groups them by the
                    // pair of color ID and color name. The same ID with two different names gives
                    // two groups. Groups keep the order in which each color first appears, and
                    // each group lists its size rows.
                    var colors = klist.Where(t => t.KTypeId == dr["KTypeID"].ToString()).ToList()
                        .GroupBy(x => new { x.ColorID, x.ColorName })
                        .Select(t => new GetPTypeStockAreaDetailReportGroup_Temp()
                        {
                            ColorID = t.Key.ColorID,
                            ColorName = t.Key.ColorName,
                            ColorDatas = t.ToList()
                        }).ToList();
                    content.Add(new
                    {
                        KTypeID = dr["KTypeID"].ToString(),
                        KTypeCode = dr["KTypeCode"].ToString(),
                        KTypeName = dr["KTypeName"].ToString(),
                        Qty = Convert.ToDouble(dr["Qty"].ToString()).ToString(),
                        Price = Convert.ToDouble(dr["Price"].ToString()).ToString(),
                        Total = Convert.ToDouble(dr["Total"].ToString()).ToString(),
                        Detail = colors
                    });
                }
                // Reads the first SUMDT row. If that table has no rows, the indexer throws and the
                // catch handles it.
                result.ToResJsonObj(new
                {
                    SumQty = Convert.ToDouble(dtSUM.Rows[0]["SumQty"]).ToString(),
                    SumTotal = Convert.ToDouble(dtSUM.Rows[0]["SumTotal"]).ToString(),
                    BodyList = content
                });
            }
            catch (Exception ex)
            {
                result.ToResJsonObj(ex.Message);
            }

            return result;
        }


        #region 辅助数量统计实体
        /// <summary>
        /// 辅助数量统计集合
        /// </summary>
        public class SumGetFZStockAreaReport
        {
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public List<GetFZStockAreaReport> BodyList { get; set; }
        }
        /// <summary>
        /// 辅助数量统计实体
        /// </summary>
        public class GetFZStockAreaReport
        {
            public string PTypeID_ { get; set; }
            public string Sonnum { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string KTypeIDs { get; set; }
            public string KTypeNames { get; set; }
            public string Unit { get; set; }
            public double Qty { get; set; }
            public double Total { get; set; }
            public List<Detail> Detail { get; set; }
        }

        /// <summary>
        /// 辅助数量统计报表集合
        /// </summary>
        public class SumGetFZStockAreaDetailReport
        {
            public string SumQty { get; set; }
            public string SumTotal { get; set; }
            public List<GetFZStockAreaDetailReport> BodyList { get; set; }
        }
        /// <summary>
        /// 辅助数量统计报表实体
        /// </summary>
        public class GetFZStockAreaDetailReport
        {
            public string PTypeID_ { get; set; }
            public string Sonnum { get; set; }
            public string PTypeCode { get; set; }
            public string PTypeName { get; set; }
            public string KTypeIDs { get; set; }
            public string KTypeNames { get; set; }
            public string Unit { get; set; }
            public string ColorID { get; set; }
            public string ColorName { get; set; }
            public string SizeID { get; set; }
            public string SizeName { get; set; }
            public double Qty { get; set; }
            public double Total { get; set; }
            public List<Detail> Detail { get; set; }
        }
        /// <summary>
        /// 辅助数量统计数据类
        /// </summary>
        public class Detail
        {
            public string KTypeID_ { get; set; }
            public string KTypeName { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
        }
        #endregion

        /// <summary>
        /// 商品辅助库存查询（各仓库）
        /// </summary>
        public class GetPTypeStockAreaDetailReport_Temp
        {
            public string KTypeId { get; set; }
            public string SizeID { get; set; }
            public string SizeName { get; set; }
            public string ColorID { get; set; }
            public string ColorName { get; set; }
            public string Qty { get; set; }
            public string Total { get; set; }
        }

        /// <summary>
        /// 商品辅助库存查询（各仓库）
        /// </summary>
        public class GetPTypeStockAreaDetailReportGroup_Temp
        {
            public string ColorID { get; set; }
            public string ColorName { get; set; }
            public List<GetPTypeStockAreaDetailReport_Temp> ColorDatas { get; set; }
        }
    }
}
