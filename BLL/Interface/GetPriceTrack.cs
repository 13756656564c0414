/*
 * Fetches recent purchase and sale prices for a product, and the latest branch delivery price,
 * from the data-layer version chosen by EditionName, and maps them into plain string results.
 * GetPriceTrackOnLine returns every row as a PriceTrack. GetBranchPriceTrack wraps the first row
 * in a ResponseJson.
 */
using DBUtility.PhoneInterface;
using Model.JsonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BLL.Interface
{
    public class GetPriceTrack
    {
        /// <summary>
        /// 商品价格联动表(最近进价销价)
        /// </summary>
        /// <param name="DbName">拼接字符串</param>
        /// <param name="EditionName">版本名称</param>
        /// <param name="BTypeID">商店</param>
        /// <param name="PTypeID">商品</param>
        /// <param name="CountNub">页数</param>
        /// <returns></returns>
        public List<PriceTrack> GetPriceTrackOnLine(string DbName, string EditionName, string PTypeID, string BTypeID, string STYPEID, string CountNub)
        {
            var dal = PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<PriceTrack> resp = new List<PriceTrack>();
            DataTable dt = new DataTable();

            // DbName, PTypeID, BTypeID and STYPEID are passed to the data layer as they are. The
            // copy lets columns be added below without changing the returned table.
            dt = dal.GetPriceTrackOnLine(DbName, PTypeID, BTypeID, STYPEID).Copy();
            int num = dt.Rows.Count;
            // Adds any discount or date column the query did not return, so the reads below never
            // throw. An added column holds DBNull for every row, which becomes an empty string.
            if (!dt.Columns.Contains("BuyDiscount"))
            {
                dt.Columns.Add("BuyDiscount", typeof(string));
            }
            if (!dt.Columns.Contains("BuyDate"))
            {
                dt.Columns.Add("BuyDate", typeof(string));
            }
            if (!dt.Columns.Contains("SaleDate"))
            {
                dt.Columns.Add("SaleDate", typeof(string));
            }
            if (!dt.Columns.Contains("SaleDiscount"))
            {
                dt.Columns.Add("SaleDiscount", typeof(string));
            }

            for (int i = 0; i < num; i++)
            {
                resp.Add(new PriceTrack
                {
                    UnitID_ = dt.Rows[i]["UnitID_"].ToString().Trim(),
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    BuyPrice = dt.Rows[i]["CostPrice"].ToString().Trim(),
                    SalePrice = dt.Rows[i]["SalePrice"].ToString().Trim(),
                    BuyDiscount = dt.Rows[i]["buydiscount"].ToString().Trim(),
                    SaleDiscount = dt.Rows[i]["salediscount"].ToString().Trim(),
                    BuyDate = dt.Rows[i]["BuyDate"].ToString().Trim(),
                    SaleDate = dt.Rows[i]["SaleDate"].ToString().Trim()

                });
            }
            return resp;
        }

        /// <summary>
        /// 配送门店进价指定价格明细
        /// </summary>
        /// <param name="json"></param>
        /// <returns></returns>
        public ResponseJson GetBranchPriceTrack(ReqJsonGetBranchPriceTrack json)
        {
            var result = new ResponseJson();
            try
            {
                var dal = PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
                var dsReturn = dal.GetBranchPriceTrack(json);

                var content = new object();

                // Only the first row is used. A null or empty result leaves content as a bare
                // object with no fields.
                if (dsReturn != null && dsReturn.Rows.Count>0)
                {
                    content = new
                    {
                        SendDate = dsReturn.Rows[0]["SendDate"].ToString(),
                        SendPrice = dsReturn.Rows[0]["SendPrice"].ToString(),
                        SendDiscount = dsReturn.Rows[0]["SendDiscount"].ToString(),
                        UnitID = dsReturn.Rows[0]["UnitID"].ToString()
                    };
                }
                result.ToResJsonObj(content);
            }
            catch (Exception ex)
            {
                // A failure returns the exception message instead of the price object.
                result.ToResJsonObj(ex.Message);
            }
            return result;
        }

        #region 商品价格联动表（最近进价销价表）
        /// <summary>
        /// One recent-price row. Every field is trimmed text, and missing discounts and dates are
        /// empty strings.
        /// </summary>
        public class PriceTrack
        {
            public string UnitID_ { get; set; }
            public string BTypeID_ { get; set; }
            public string PTypeID_ { get; set; }
            public string BuyPrice { get; set; }
            public string SalePrice { get; set; }
            public string BuyDiscount { get; set; }
            public string SaleDiscount { get; set; }
            public string BuyDate { get; set; }
            public string SaleDate { get; set; }

        }
        #endregion
    }
}
