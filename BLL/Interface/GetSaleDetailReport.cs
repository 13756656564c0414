/*
 * Turns the tables returned by a version-specific phone interface into lists of report rows for
 * the phone client, with every value held as text. Each method picks a BasePhoneInterface with
 * PhoneInterfaceManger.getPhoneInterfaceVersion from the edition name and runs one query. It then
 * adds any expected column the result lacks, so that reading cells by name cannot throw, and
 * copies rows into model objects. All paged methods share one window: page 1 gives rows 0 to 17,
 * and each later page gives the next 20 rows. The product history method instead maps every row
 * and reads its totals from a second table passed by ref.
 */
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System;
using DBUtility;
using Model.JsonClass;

namespace BLL.Interface
{
    /// <summary>
    /// Has no fields, so every method works only on its own arguments and on the table it fetches;
    /// nothing carries over between calls.
    /// </summary>
    public class GetSaleDetailReport
    {
        /// <summary>
        /// Returns the page of the sales detail report named by CountNub, filtered by the given
        /// dates, warehouse, product, handler, customer and department arguments. NotZero and
        /// Dtypeid go straight to the interface with the other filters. Each row's BTypeCode column
        /// goes into UserCode, and BuserCode is never set. Unlike GetlxList, this method also fills
        /// MTotal and MlRate.
        /// </summary>
        public List<SaleDetailReport> GetList(string EditionName, string sortid,
                             string stypeid_,
                             string BeginDate, string EndDate,
                             string KTypeID_, string PTypeID_,
                             string ETypeID,
                             string BTypeID_, string CountNub,
                             string UserId,
                             string PNum, string BNum, string ENum,
                             string DbName, int NotZero, string Dtypeid)
        {

            // The edition name decides which interface implementation builds the query. Different
            // implementations can return tables of different shapes, which is why the column
            // padding below is needed before any cell is read by name.
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            // Stays empty, and is returned as is, when the requested page starts beyond the last
            // row.
            List<SaleDetailReport> model_list = new List<SaleDetailReport>();
            DataTable dt = new DataTable();

            // DbName comes first and the filters follow in this method's parameter order. CountNub
            // is not passed, so the query returns every matching row and paging happens in memory
            // below; the full result is loaded again for every page the client asks for.
            dt = phoneinterface.GetSaleDetailReport(DbName, sortid, stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, "1", "1", "1", NotZero, Dtypeid);

            // Each expected column that the query may omit is added as a string column. Its cells
            // are DBNull, and ToString turns those into an empty string, so the matching model
            // property becomes "" instead of the lookup throwing ArgumentException for an unknown
            // column name.
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Size"))
            {
                dt.Columns.Add("Size", typeof(string));
            }
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Color"))
            {
                dt.Columns.Add("Color", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("BillCode"))
            {
                dt.Columns.Add("BillCode", typeof(string));
            }
            if (!dt.Columns.Contains("BillName"))
            {
                dt.Columns.Add("BillName", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeID_"))
            {
                dt.Columns.Add("BJSTypeID_", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeCode"))
            {
                dt.Columns.Add("BJSTypeCode", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeName"))
            {
                dt.Columns.Add("BJSTypeName", typeof(string));
            }
            if (!dt.Columns.Contains("EtypeID"))
            {
                dt.Columns.Add("EtypeID", typeof(string));
            }
            if (!dt.Columns.Contains("EUserCode"))
            {
                dt.Columns.Add("EUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("EFullname"))
            {
                dt.Columns.Add("EFullname", typeof(string));
            }
            if (!dt.Columns.Contains("Area"))
            {
                dt.Columns.Add("Area", typeof(string));
            }
            if (!dt.Columns.Contains("STtypeId"))
            {
                dt.Columns.Add("STtypeId", typeof(string));
            }
            if (!dt.Columns.Contains("STUserCode"))
            {
                dt.Columns.Add("STUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }
            // MTotal and MlRate are padded here because this is the only sale detail method that
            // maps them into the model.
            if (!dt.Columns.Contains("MTotal"))
            {
                dt.Columns.Add("MTotal", typeof(string));
            }
            if (!dt.Columns.Contains("MlRate"))
            {
                dt.Columns.Add("MlRate", typeof(string));
            }
            //表身数量
            int m = dt.Rows.Count;
            //第几页
            int k = int.Parse(CountNub);
            int tNum;  //起始位
            int dNum;  //末位数
            // Page 1 covers rows 0 to 17, which is 18 rows. A page k of 2 or more covers rows from
            // 20(k-1)-2 up to, but not including, 20k-2, which is 20 rows. Page 2 is rows 18 to 37
            // and page 3 is rows 38 to 57, so the pages join with no gap or overlap. CountNub must
            // be a whole number from 1 up, and int.Parse throws on text that is not numeric.
            if (k == 1) {
                tNum = 0;
                // dNum is an exclusive end, so 18 means the last row read is index 17.
                dNum = 18;
            } else {
                // Worked example for page 2: tNum = 20*1-2 = 18 and dNum = 20*2-2 = 38.
                tNum =  20 * (k - 1) - 1 - 1 ;
              dNum = 20 * k - 1 - 1;

            
            }
            // A start past the row count means the page lies beyond the data, and the empty list
            // is returned. When the start equals the row count this check passes, but dNum is then
            // clamped to the same value and the loop runs zero times, so the result is empty as
            // well. Example: with 30 rows, page 3 starts at 38 and returns nothing.
            if (tNum > m)
            {
                return model_list;
            }
            // Clamping the end to the row count makes the last page short instead of reading past
            // the table. Example: with 30 rows, page 2 has tNum 18 and dNum 38, which is clamped
            // to 30, so rows 18 to 29 (12 rows) are returned.
            if (dNum > m)
            {
                dNum = m;
            }
            // i runs over the half-open range from tNum to dNum, so the row at dNum is never read.
            for (int i = tNum; i < dNum; i++)
            {
                // Every cell is turned to text and trimmed. BillDate, BTypeID_, BTypeCode,
                // BTypeName, PTypeID_, PTypeCode, PTypeName, Type, Unit, Qty, Price and Total are
                // not padded above, so the query must return them or this initializer throws.
                // ColorName and SizeName are read from the Color and Size columns.
                SaleDetailReport model = new SaleDetailReport()
                {
                    ColorID =dt.Rows[i]["ColorID"].ToString().Trim(),
                    SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["Color"].ToString().Trim(),
                    SizeName = dt.Rows[i]["Size"].ToString().Trim(),
                    BillCode = dt.Rows[i]["BillCode"].ToString().Trim(),
                    BillDate = dt.Rows[i]["BillDate"].ToString().Trim(),
                    BillName = dt.Rows[i]["BillName"].ToString().Trim(),
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    UserCode = dt.Rows[i]["BTypeCode"].ToString().Trim(),
                    BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                    BJSTypeID_ = dt.Rows[i]["BJSTypeID_"].ToString().Trim(),
                    BJSTypeCode = dt.Rows[i]["BJSTypeCode"].ToString().Trim(),
                    BJSTypeName = dt.Rows[i]["BJSTypeName"].ToString().Trim(),
                    EtypeID = dt.Rows[i]["EtypeID"].ToString().Trim(),
                    EUserCode = dt.Rows[i]["EUserCode"].ToString().Trim(),
                    EFullname = dt.Rows[i]["EFullname"].ToString().Trim(),
                    STtypeId = dt.Rows[i]["STtypeId"].ToString().Trim(),
                    STUserCode = dt.Rows[i]["STUserCode"].ToString().Trim(),
                    STFullName = dt.Rows[i]["STFullName"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    Area = dt.Rows[i]["Area"].ToString().Trim(),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Type = dt.Rows[i]["Type"].ToString().Trim(),
                    Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                    MTotal = dt.Rows[i]["MTotal"].ToString().Trim(),
                    MlRate = dt.Rows[i]["MlRate"].ToString().Trim()

                };
                model_list.Add(model);
            }
            return model_list;
        }
        /// <summary>
        /// Shared result row for all four sale detail methods. Every property is the trimmed text
        /// of a query cell, and it is an empty string where the column was padded. Each method
        /// fills a different subset. GetList and GetlxList set UserCode from BTypeCode and never
        /// set BuserCode. The two FZ methods set BuserCode and never set UserCode or the BJSType
        /// properties. MTotal and MlRate are set only by GetList; a property that a method does not
        /// assign stays null.
        /// </summary>
        public class SaleDetailReport
        {
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 单据类型名称
            /// </summary>
            public string BillName { get; set; }
            /// <summary>
            /// 结算方式ID
            /// </summary>
            public string BJSTypeID_ { get; set; }
            /// <summary>
            /// 结算方式编号
            /// </summary>
            public string BJSTypeCode { get; set; }
            /// <summary>
            /// 结算方式名称
            /// </summary>
            public string BJSTypeName { get; set; }
            /// <summary>
            /// 经办人ID
            /// </summary>
            public string EtypeID { get; set; }
            /// <summary>
            ///经办人编号
            /// </summary>
            public string EUserCode { get; set; }
            /// <summary>
            /// 经办人名称
            /// </summary>
            public string EFullname { get; set; }
            /// <summary>
            /// 地区名称
            /// </summary>
            public string Area { get; set; }
            /// <summary>
            /// 部门ID
            /// </summary>
            public string STtypeId { get; set; }
             /// <summary>
            /// 部门编号
            /// </summary>
            public string STUserCode { get; set; }
            /// <summary>
            /// 部门名称
            /// </summary>
            public string STFullName { get; set; }
            /// <summary>
            /// 颜色编号
            /// </summary>
            public string ColorID { get; set; }
             /// <summary>
            /// 尺码编号
            /// </summary>
            public string SizeID { get; set; }
             /// <summary>
            /// 颜色名称
            /// </summary>
            public string ColorName { get; set; }
             /// <summary>
            /// 尺码名称
            /// </summary>
            public string SizeName { get; set; }
             /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 客户ID
            /// </summary>
            public string BTypeID_ { get; set; }
             /// <summary>
            /// 客户编号
            /// </summary>
            public string BuserCode { get; set; }
            /// <summary>
            /// 客户编号
            /// </summary>
            public string UserCode { get; set; }
             /// <summary>
            /// 客户名称
            /// </summary>
            public string BTypeName { get; set; }
            /// <summary>
            /// 货号ID
            /// </summary>
            public string PTypeID_ { get; set; }
             /// <summary>
            /// 货号
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 规格
            /// </summary>
            public string PStandard { get; set; }
            /// <summary>
            /// 类别
            /// </summary>
            public string PType { get; set; }
            /// <summary>
            /// 货品名称
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 类别
            /// </summary>
            public string Type { get; set; }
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
            /// 合计
            /// </summary>
            public string Total { get; set; }
             /// <summary>
            /// 往来合计
            /// </summary>
            public string MTotal { get; set; }
             /// <summary>
            /// 利润
            /// </summary>
            public string MlRate { get; set; }  

        
        }
        /// <summary>
        /// Follows the same steps and page window as GetList, but for the lx form of the sales
        /// detail report. The interface call takes no NotZero or Dtypeid argument, and the mapping
        /// leaves MTotal and MlRate unassigned, so they are null in every row this method returns.
        /// </summary>
        public List<SaleDetailReport> GetlxList(string EditionName, string sortid,
                            string stypeid_,
                            string BeginDate, string EndDate,
                            string KTypeID_, string PTypeID_,
                            string ETypeID,
                            string BTypeID_, string CountNub,
                            string UserId,
                            string PNum, string BNum, 
                            string DbName)
        {
            // Chooses the interface by edition name exactly as GetList does; the query run is
            // GetSaleDetaillxReport.
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<SaleDetailReport> model_list = new List<SaleDetailReport>();
            DataTable dt = new DataTable();

            // CountNub is not forwarded here either. The whole result comes back, and the page is
            // taken from it in memory.
            dt = phoneinterface.GetSaleDetaillxReport(DbName, sortid, stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, "1", "1","1");

            // Pads the same columns as GetList except MTotal and MlRate, which the mapping below
            // does not read.
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Size"))
            {
                dt.Columns.Add("Size", typeof(string));
            }
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Color"))
            {
                dt.Columns.Add("Color", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("BillCode"))
            {
                dt.Columns.Add("BillCode", typeof(string));
            }
            if (!dt.Columns.Contains("BillName"))
            {
                dt.Columns.Add("BillName", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeID_"))
            {
                dt.Columns.Add("BJSTypeID_", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeCode"))
            {
                dt.Columns.Add("BJSTypeCode", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeName"))
            {
                dt.Columns.Add("BJSTypeName", typeof(string));
            }
            if (!dt.Columns.Contains("EtypeID"))
            {
                dt.Columns.Add("EtypeID", typeof(string));
            }
            if (!dt.Columns.Contains("EUserCode"))
            {
                dt.Columns.Add("EUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("EFullname"))
            {
                dt.Columns.Add("EFullname", typeof(string));
            }
            if (!dt.Columns.Contains("Area"))
            {
                dt.Columns.Add("Area", typeof(string));
            }
            if (!dt.Columns.Contains("STtypeId"))
            {
                dt.Columns.Add("STtypeId", typeof(string));
            }
            if (!dt.Columns.Contains("STUserCode"))
            {
                dt.Columns.Add("STUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }
           
            //表身数量
            int m = dt.Rows.Count;
            //第几页
            int k = int.Parse(CountNub);
            int tNum;  //起始位
            int dNum;  //末位数
            // Same window as GetList: page 1 is rows 0 to 17, and a page k from 2 up is rows
            // 20k-22 to 20k-3. Example: page 4 reads rows 58 to 77.
            if (k == 1)
            {
                tNum = 0;
                dNum = 18;
            }
            else
            {
                tNum = 20 * (k - 1) - 1 - 1;
                dNum = 20 * k - 1 - 1;


            }
            // Returns an empty list when the page starts past the data; a start equal to the row
            // count also gives an empty list, because the loop does not run.
            if (tNum > m)
            {
                return model_list;
            }
            // Clamps the exclusive end so the final page holds only the rows that remain.
            if (dNum > m)
            {
                dNum = m;
            }
            for (int i = tNum; i < dNum; i++)
            {
                // BillDate, BTypeCode, BTypeName, PTypeID_, PTypeCode, PTypeName, Type, Unit, Qty,
                // Price and Total are read without padding, so the lx query must return those
                // columns.
                SaleDetailReport model = new SaleDetailReport()
                {

                    ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                    SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["Color"].ToString().Trim(),
                    SizeName = dt.Rows[i]["Size"].ToString().Trim(),
                    BillCode = dt.Rows[i]["BillCode"].ToString().Trim(),
                    BillDate = dt.Rows[i]["BillDate"].ToString().Trim(),
                    BillName = dt.Rows[i]["BillName"].ToString().Trim(),
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    UserCode = dt.Rows[i]["BTypeCode"].ToString().Trim(),
                    BTypeName = dt.Rows[i]["BTypeName"].ToString().Trim(),
                    BJSTypeID_ = dt.Rows[i]["BJSTypeID_"].ToString().Trim(),
                    BJSTypeCode = dt.Rows[i]["BJSTypeCode"].ToString().Trim(),
                    BJSTypeName = dt.Rows[i]["BJSTypeName"].ToString().Trim(),
                    EtypeID = dt.Rows[i]["EtypeID"].ToString().Trim(),
                    EUserCode = dt.Rows[i]["EUserCode"].ToString().Trim(),
                    EFullname = dt.Rows[i]["EFullname"].ToString().Trim(),
                    STtypeId = dt.Rows[i]["STtypeId"].ToString().Trim(),
                    STUserCode = dt.Rows[i]["STUserCode"].ToString().Trim(),
                    STFullName = dt.Rows[i]["STFullName"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    Area = dt.Rows[i]["Area"].ToString().Trim(),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Type = dt.Rows[i]["Type"].ToString().Trim(),
                    Unit = dt.Rows[i]["Unit"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                   

                };
                model_list.Add(model);
            }
            return model_list;
        }



        /// <summary>
        /// 取得 辅助录送货单（往来账确认）报表
        /// </summary>
        /// <param name="back">查询条件</param>
        /// <param name="PNum">PBarID公共权限</param>
        /// <param name="BNum">基础权限</param>
        /// <param name="ENum">部门人员权限</param>
        /// <returns></returns>
        public List<SaleDetailReport> GetFZSaleDetailReport(GetSaleDetailReportRootObject back, string PNum, string BNum, string ENum)
        {
            // Takes all filters in one GetSaleDetailReportRootObject. Its EditionName picks the
            // interface, and its CountNub, parsed further down, picks the page.
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(back.EditionName);
            List<SaleDetailReport> model_list = new List<SaleDetailReport>();
            DataTable dt = new DataTable();

            // The whole request object goes to the interface in place of separate filter
            // arguments. Paging by back.CountNub is applied below to whatever rows this returns.
            dt = phoneinterface.GetFZSaleDetailReport(back, "1", "1", "1");


            // Pads as GetList does, plus Unit. The columns this method reads under its own names
            // (bfullname, busercode, date, unit1) are not padded, nor are the product, Type, Qty,
            // Price and Total columns, so the query must return all of them.
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Unit"))
            {
                dt.Columns.Add("Unit", typeof(string));
            }
            if (!dt.Columns.Contains("Size"))
            {
                dt.Columns.Add("Size", typeof(string));
            }
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Color"))
            {
                dt.Columns.Add("Color", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("BillCode"))
            {
                dt.Columns.Add("BillCode", typeof(string));
            }
            if (!dt.Columns.Contains("BillName"))
            {
                dt.Columns.Add("BillName", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeID_"))
            {
                dt.Columns.Add("BJSTypeID_", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeCode"))
            {
                dt.Columns.Add("BJSTypeCode", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeName"))
            {
                dt.Columns.Add("BJSTypeName", typeof(string));
            }
            if (!dt.Columns.Contains("EtypeID"))
            {
                dt.Columns.Add("EtypeID", typeof(string));
            }
            if (!dt.Columns.Contains("EUserCode"))
            {
                dt.Columns.Add("EUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("EFullname"))
            {
                dt.Columns.Add("EFullname", typeof(string));
            }
            if (!dt.Columns.Contains("Area"))
            {
                dt.Columns.Add("Area", typeof(string));
            }
            if (!dt.Columns.Contains("STtypeId"))
            {
                dt.Columns.Add("STtypeId", typeof(string));
            }
            if (!dt.Columns.Contains("STUserCode"))
            {
                dt.Columns.Add("STUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }

            //表身数量
            int m = dt.Rows.Count;
            //第几页
            int k = int.Parse(back.CountNub);
            int tNum;  //起始位
            int dNum;  //末位数
            // back.CountNub is parsed like CountNub in the other methods, so a null value throws
            // ArgumentNullException and non-numeric text throws FormatException, both before any
            // row is mapped. The window is the same: 18 rows on page 1, then 20 rows per page.
            if (k == 1)
            {
                tNum = 0;
                dNum = 18;
            }
            else
            {
                tNum = 20 * (k - 1) - 1 - 1;
                dNum = 20 * k - 1 - 1;


            }
            // A page starting past the last row returns the empty list.
            if (tNum > m)
            {
                return model_list;
            }
            // Clamps the end, for example 45 rows on page 3 gives rows 38 to 44.
            if (dNum > m)
            {
                dNum = m;
            }
            for (int i = tNum; i < dNum; i++)
            {
                // Uses this report's own column names: bfullname fills BTypeName, busercode fills
                // BuserCode, date fills BillDate and unit1 fills Unit. ColorName comes from the
                // ColorName column here, not from Color as in GetList, and SizeName still comes
                // from Size.
                SaleDetailReport model = new SaleDetailReport()
                {
                    BillCode = dt.Rows[i]["BillCode"].ToString().Trim(),
                    BillName = dt.Rows[i]["BillName"].ToString().Trim(),
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    BTypeName = dt.Rows[i]["bfullname"].ToString().Trim(),
                    BuserCode = dt.Rows[i]["busercode"].ToString().Trim(),
                    EtypeID = dt.Rows[i]["EtypeID"].ToString().Trim(),
                    EUserCode = dt.Rows[i]["EUserCode"].ToString().Trim(),
                    EFullname = dt.Rows[i]["EFullname"].ToString().Trim(),
                    STtypeId = dt.Rows[i]["STtypeId"].ToString().Trim(),
                    STUserCode = dt.Rows[i]["STUserCode"].ToString().Trim(),
                    STFullName = dt.Rows[i]["STFullName"].ToString().Trim(),
                    BillDate = dt.Rows[i]["date"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    Area = dt.Rows[i]["Area"].ToString().Trim(),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Type = dt.Rows[i]["Type"].ToString().Trim(),
                    SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                    SizeName = dt.Rows[i]["Size"].ToString().Trim(),
                    ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["ColorName"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Unit = dt.Rows[i]["unit1"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                };
                model_list.Add(model);
            }
            return model_list;
        }



        /// <summary>
        /// Flat-argument form of the FZ report, for the lx query. It fetches through
        /// GetFZSaleDetaillxReport, pads the same columns as GetFZSaleDetailReport, takes the same
        /// page window and maps with the same column names. Keeping the two in step means changing
        /// both mappings together.
        /// </summary>
        public List<SaleDetailReport> GetFZlxList(string EditionName, string sortid,
                           string stypeid_,
                           string BeginDate, string EndDate,
                           string KTypeID_, string PTypeID_,
                           string ETypeID,
                           string BTypeID_, string CountNub,
                           string UserId,
                           string PNum, string BNum, string ENum,
                           string DbName)
        {
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<SaleDetailReport> model_list = new List<SaleDetailReport>();
            DataTable dt = new DataTable();

            // The filters follow DbName in this method's parameter order. CountNub stays here for
            // the in-memory paging below.
            dt = phoneinterface.GetFZSaleDetaillxReport(DbName, sortid, stypeid_, BeginDate, EndDate, KTypeID_, PTypeID_, ETypeID, BTypeID_, UserId, "1", "1","1");

            // Same padding as GetFZSaleDetailReport. The bfullname, busercode, date and unit1
            // columns read below must come from the query itself.
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Unit"))
            {
                dt.Columns.Add("Unit", typeof(string));
            }
            if (!dt.Columns.Contains("Size"))
            {
                dt.Columns.Add("Size", typeof(string));
            }
            if (!dt.Columns.Contains("SizeID"))
            {
                dt.Columns.Add("SizeID", typeof(string));
            }
            if (!dt.Columns.Contains("Color"))
            {
                dt.Columns.Add("Color", typeof(string));
            }
            if (!dt.Columns.Contains("ColorName"))
            {
                dt.Columns.Add("ColorName", typeof(string));
            }
            if (!dt.Columns.Contains("ColorID"))
            {
                dt.Columns.Add("ColorID", typeof(string));
            }
            if (!dt.Columns.Contains("PStandard"))
            {
                dt.Columns.Add("PStandard", typeof(string));
            }
            if (!dt.Columns.Contains("PType"))
            {
                dt.Columns.Add("PType", typeof(string));
            }
            if (!dt.Columns.Contains("BillCode"))
            {
                dt.Columns.Add("BillCode", typeof(string));
            }
            if (!dt.Columns.Contains("BillName"))
            {
                dt.Columns.Add("BillName", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeID_"))
            {
                dt.Columns.Add("BJSTypeID_", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeCode"))
            {
                dt.Columns.Add("BJSTypeCode", typeof(string));
            }
            if (!dt.Columns.Contains("BJSTypeName"))
            {
                dt.Columns.Add("BJSTypeName", typeof(string));
            }
            if (!dt.Columns.Contains("EtypeID"))
            {
                dt.Columns.Add("EtypeID", typeof(string));
            }
            if (!dt.Columns.Contains("EUserCode"))
            {
                dt.Columns.Add("EUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("EFullname"))
            {
                dt.Columns.Add("EFullname", typeof(string));
            }
            if (!dt.Columns.Contains("Area"))
            {
                dt.Columns.Add("Area", typeof(string));
            }
            if (!dt.Columns.Contains("STtypeId"))
            {
                dt.Columns.Add("STtypeId", typeof(string));
            }
            if (!dt.Columns.Contains("STUserCode"))
            {
                dt.Columns.Add("STUserCode", typeof(string));
            }
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }

            //表身数量
            int m = dt.Rows.Count;
            //第几页
            int k = int.Parse(CountNub);
            int tNum;  //起始位
            int dNum;  //末位数
            // Page 1 is rows 0 to 17, and a later page k is rows 20k-22 to 20k-3. Example: page 2
            // reads rows 18 to 37.
            if (k == 1)
            {
                tNum = 0;
                dNum = 18;
            }
            else
            {
                tNum = 20 * (k - 1) - 1 - 1;
                dNum = 20 * k - 1 - 1;


            }
            // Empty list for a page that starts beyond the data.
            if (tNum > m)
            {
                return model_list;
            }
            // Clamps the exclusive end to the row count for a short last page.
            if (dNum > m)
            {
                dNum = m;
            }

            for (int i = tNum; i < dNum; i++)
            {
                // Column-to-property mapping identical to GetFZSaleDetailReport: bfullname,
                // busercode, date and unit1 feed BTypeName, BuserCode, BillDate and Unit.
                SaleDetailReport model = new SaleDetailReport()
                {
                    BillCode = dt.Rows[i]["BillCode"].ToString().Trim(),
                    BillName = dt.Rows[i]["BillName"].ToString().Trim(),
                    BTypeID_ = dt.Rows[i]["BTypeID_"].ToString().Trim(),
                    BTypeName = dt.Rows[i]["bfullname"].ToString().Trim(),
                    BuserCode = dt.Rows[i]["busercode"].ToString().Trim(),
                    EtypeID = dt.Rows[i]["EtypeID"].ToString().Trim(),
                    EUserCode = dt.Rows[i]["EUserCode"].ToString().Trim(),
                    EFullname = dt.Rows[i]["EFullname"].ToString().Trim(),
                    STtypeId = dt.Rows[i]["STtypeId"].ToString().Trim(),
                    STUserCode = dt.Rows[i]["STUserCode"].ToString().Trim(),
                    STFullName = dt.Rows[i]["STFullName"].ToString().Trim(),
                    BillDate = dt.Rows[i]["date"].ToString().Trim(),
                    PTypeID_ = dt.Rows[i]["PTypeID_"].ToString().Trim(),
                    PTypeCode = dt.Rows[i]["PTypeCode"].ToString().Trim(),
                    Area = dt.Rows[i]["Area"].ToString().Trim(),
                    PStandard = dt.Rows[i]["PStandard"].ToString().Trim(),
                    PType = dt.Rows[i]["PType"].ToString().Trim(),
                    PTypeName = dt.Rows[i]["PTypeName"].ToString().Trim(),
                    Type = dt.Rows[i]["Type"].ToString().Trim(),
                    SizeID = dt.Rows[i]["SizeID"].ToString().Trim(),
                    SizeName = dt.Rows[i]["Size"].ToString().Trim(),
                    ColorID = dt.Rows[i]["ColorID"].ToString().Trim(),
                    ColorName = dt.Rows[i]["ColorName"].ToString().Trim(),
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    Price = dt.Rows[i]["Price"].ToString().Trim(),
                    Unit = dt.Rows[i]["unit1"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                };
                model_list.Add(model);
            }
            return model_list;
        }





        //摇货
        /// <summary>
        /// 取得摇货过单记录
        /// </summary>
        /// <returns></returns>
        public List<yaohuoSaleDetailReport> GetFZFZGetBillCourse(
            string EditionName,
            string BeginDate, string EndDate,
            string State, string EtypeID_,
            string BillCode, string KtypeID_,
            string KtypeID2_, string PtypeID_,
            string SaveBeginDate, string SaveEnddate,
            string CountNub,
            string LoginID,
            string StypeID_
            ,
            string DbName)
        {
            // Returns one page of bill records that match the bill date range, state, handler,
            // bill code, both warehouses, product, save date range and department. Like the other
            // methods, it fetches every match, pads columns and slices rows with the 18-then-20
            // window.
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<yaohuoSaleDetailReport> model_list = new List<yaohuoSaleDetailReport>();
            DataTable dt = new DataTable();

            // DbName comes first and the filters follow in parameter order. CountNub is held back
            // for the in-memory paging.
            dt = phoneinterface.GetFZFZGetBillCourse(DbName,
                BeginDate, EndDate,
                State, EtypeID_,
                BillCode, KtypeID_,
                KtypeID2_, PtypeID_,
                SaveBeginDate, SaveEnddate,
                LoginID,
               StypeID_);


            // Pads STFullName, COMMENT, inputname3, efullname, etypeid, InputNO3 and BillSource.
            // The other columns read below are not padded and must be returned: VCHTYPE, vchcode,
            // vchname, date, number, phname, InputNO1, inputname1, InputNO2, inputname2, ktypeid,
            // KTypeName, InputNO, inputname, ktypeid2, KType2Name, qty, Total, Summary, BcTypeId
            // and stypename.
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }
            if (!dt.Columns.Contains("COMMENT"))
            {
                dt.Columns.Add("COMMENT", typeof(string));
            }
            if (!dt.Columns.Contains("inputname3"))
            {
                dt.Columns.Add("inputname3", typeof(string));
            }
            if (!dt.Columns.Contains("efullname"))
            {
                dt.Columns.Add("efullname", typeof(string));
            }
            if (!dt.Columns.Contains("etypeid"))
            {
                dt.Columns.Add("etypeid", typeof(string));
            }
            if (!dt.Columns.Contains("InputNO3"))
            {
                dt.Columns.Add("InputNO3", typeof(string));
            }
            if (!dt.Columns.Contains("BillSource"))
            {
                dt.Columns.Add("BillSource", typeof(string));
            }
            //表身数量
            int m = dt.Rows.Count;
            //第几页
            int k = int.Parse(CountNub);
            int tNum;  //起始位
            int dNum;  //末位数
            // Same window: page 1 is rows 0 to 17, and page k from 2 up is rows 20k-22 to 20k-3.
            if (k == 1)
            {
                tNum = 0;
                dNum = 18;
            }
            else
            {
                tNum = 20 * (k - 1) - 1 - 1;
                dNum = 20 * k - 1 - 1;
            }
            // Returns an empty list when the page starts after the last record.
            if (tNum > m)
            {
                return model_list;
            }
            // Clamps the exclusive end so the last page holds only the remaining records.
            if (dNum > m)
            {
                dNum = m;
            }
            for (int i = tNum; i < dNum; i++)
            {
                // Each record takes etypeid and efullname into InputNO4 and InputName4, BcTypeId
                // into STypeID_, and number into BillCode. BillTypeEn comes from
                // DBUtility.Billtype.ConverToGYBillName, given the untrimmed VCHTYPE text and
                // DbName. SaveDate is never set here and stays null.
                yaohuoSaleDetailReport model = new yaohuoSaleDetailReport()
                {

                    BillTypeEn = DBUtility.Billtype.ConverToGYBillName(dt.Rows[i]["VCHTYPE"].ToString(), DbName),
                    BillNumberId = dt.Rows[i]["vchcode"].ToString().Trim(),
                    BillTypeID = dt.Rows[i]["VCHTYPE"].ToString().Trim(),
                    BillTypeName = dt.Rows[i]["vchname"].ToString().Trim(),
                    BillDate = dt.Rows[i]["date"].ToString().Trim(),
                    BillCode = dt.Rows[i]["number"].ToString().Trim(),
                    BillType = dt.Rows[i]["phname"].ToString().Trim(),

                    InputNO1 = dt.Rows[i]["InputNO1"].ToString().Trim(),
                    InputName1 = dt.Rows[i]["inputname1"].ToString().Trim(),

                    InputNO2 = dt.Rows[i]["InputNO2"].ToString().Trim(),
                    InputName2 = dt.Rows[i]["inputname2"].ToString().Trim(),

                    InputNO3 = dt.Rows[i]["InputNO3"].ToString().Trim(),
                    InputName3 = dt.Rows[i]["inputname3"].ToString().Trim(),


                    InputNO4 = dt.Rows[i]["etypeid"].ToString().Trim(),
                    InputName4 = dt.Rows[i]["efullname"].ToString().Trim(),


                    KtypeID = dt.Rows[i]["ktypeid"].ToString().Trim(),
                    KFullname = dt.Rows[i]["KTypeName"].ToString().Trim(),

                    InputNO = dt.Rows[i]["InputNO"].ToString().Trim(),
                    InputName = dt.Rows[i]["inputname"].ToString().Trim(),

                    KtypeID2 = dt.Rows[i]["ktypeid2"].ToString().Trim(),
                    KFullname2 = dt.Rows[i]["KType2Name"].ToString().Trim(),

                    Qty = dt.Rows[i]["qty"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),
                    COMMENT = dt.Rows[i]["COMMENT"].ToString().Trim(),
                    Summary = dt.Rows[i]["Summary"].ToString().Trim(),
                    STypeID_ = dt.Rows[i]["BcTypeId"].ToString().Trim(),
                    STypeName = dt.Rows[i]["stypename"].ToString().Trim(),
                    BillSource = string.IsNullOrEmpty(dt.Rows[i]["BillSource"].ToString().Trim()) ? dt.Rows[i]["number"].ToString().Trim() : dt.Rows[i]["BillSource"].ToString().Trim(),
                };


                model_list.Add(model);
            }
            return model_list;
        }

        /// <summary>
        /// 取得摇货详情记录
        /// </summary>
        /// <param name="Vchcode"></param>
        /// <returns></returns>
        public List<yaohuodetailSaleDetailReport> GetFZFZGetBillCourseDetail(string EditionName, string Vchcode, string CountNub, string DbName)
        {
            // Returns the lines of the one bill whose Vchcode is given, the page CountNub of them.
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(EditionName);
            List<yaohuodetailSaleDetailReport> model_list = new List<yaohuodetailSaleDetailReport>();
            // DataTable.Copy makes a separate table with the same schema and rows. The columns
            // added below therefore change only this copy and never the table the interface
            // returned.
            var dt = phoneinterface.GetFZFZGetBillCourseDetail(DbName,Vchcode).Copy();

            // DataTable column lookups ignore case when there is no exact match. The Contains
            // check for COMMENT therefore also finds a Comment column, and the Comment read in the
            // mapping finds a padded COMMENT column.
            if (!dt.Columns.Contains("STFullName"))
            {
                dt.Columns.Add("STFullName", typeof(string));
            }
            if (!dt.Columns.Contains("COMMENT"))
            {
                dt.Columns.Add("COMMENT", typeof(string));
            }
            // SumQty and SumRetailTotal are read into every line, so they are padded. When the
            // query leaves them out, each line carries empty strings for them.
            if (!dt.Columns.Contains("SumQty"))
            {
                dt.Columns.Add("SumQty", typeof(string));
            }
            if (!dt.Columns.Contains("SumRetailTotal"))
            {
                dt.Columns.Add("SumRetailTotal", typeof(string));
            }
            //表身数量
            int m = dt.Rows.Count;
            //第几页
            int k = int.Parse(CountNub);
            int tNum;  //起始位
            int dNum;  //末位数
            // Same window arithmetic as the other methods: page 1 is rows 0 to 17, and page k from
            // 2 up is rows 20k-22 to 20k-3.
            if (k == 1)
            {
                tNum = 0;
                dNum = 18;
            }
            else
            {
                tNum = 20 * (k - 1) - 1 - 1;
                dNum = 20 * k - 1 - 1;


            }
            // A page whose start lies beyond the bill's last line returns an empty list. Example:
            // a bill with 15 lines and CountNub 2 starts at row 18 and returns nothing.
            if (tNum > m)
            {
                return model_list;
            }
            if (dNum > m)
            {
                dNum = m;
            }


            for (int i = tNum; i < dNum; i++)
            {
                // Several columns differ in case from their properties (PtypeId, SizeId, price,
                // Comment); DataTable lookups find them through the case-insensitive fallback.
                // DlyOrder, Vchcode, pusercode, pfullname, ColorID, colorname, sizename, Qty,
                // RetailPrice, RetailTotal and Total are not padded and must be returned.
                yaohuodetailSaleDetailReport model_details = new yaohuodetailSaleDetailReport()
                {
                    //BDe_Type保留字
                    DlyOrder = dt.Rows[i]["DlyOrder"].ToString().Trim(),
                    //当前单号
                    Vchcode = dt.Rows[i]["Vchcode"].ToString().Trim(),

                    //商品条码ID 
                    PtypeID_ = dt.Rows[i]["PtypeId"].ToString().Trim(),
                    //商品货号
                    PUserCode = dt.Rows[i]["pusercode"].ToString().Trim(),
                    //商品名称
                    Pfullname = dt.Rows[i]["pfullname"].ToString().Trim(),
                    //商品颜色ID
                    ColorId = dt.Rows[i]["ColorID"].ToString().Trim(),
                    //商品颜色
                    colorname = dt.Rows[i]["colorname"].ToString().Trim(),
                    //商品尺码ID
                    SizeID = dt.Rows[i]["SizeId"].ToString().Trim(),
                    //商品尺码
                    sizename = dt.Rows[i]["sizename"].ToString().Trim(),
                    //数量
                    Qty = dt.Rows[i]["Qty"].ToString().Trim(),
                    //单价
                    Price = dt.Rows[i]["price"].ToString().Trim(),
                    RetailPrice = dt.Rows[i]["RetailPrice"].ToString().Trim(),
                    RetailTotal = dt.Rows[i]["RetailTotal"].ToString().Trim(),
                    //合计
                    SumQty = dt.Rows[i]["SumQty"].ToString().Trim(),
                    SumRetailTotal = dt.Rows[i]["SumRetailTotal"].ToString().Trim(),
                    Total = dt.Rows[i]["Total"].ToString().Trim(),

                    Comment = dt.Rows[i]["Comment"].ToString().Trim(),

                };
                model_list.Add(model_details);
            }
            return model_list;
        }
        /// <summary>
        /// Header row of a bill record built by GetFZFZGetBillCourse. All values are trimmed text
        /// except BillTypeEn, which holds whatever ConverToGYBillName returns. SaveDate is never
        /// assigned there and stays null, and BillSource holds the source text, or the bill number
        /// when the source is empty.
        /// </summary>
        public class yaohuoSaleDetailReport
        {
            /// <summary>
            /// 单据类型英文名称
            /// </summary>
            public string BillTypeEn { get; set; }
            /// <summary>
            /// 单据ID
            /// </summary>
            public string BillNumberId { get; set; }
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 单据编号
            /// </summary>
            public string BillCode { get; set; }
            /// <summary>
            /// 单据类型编号
            /// </summary>
            public string BillTypeID { get; set; }
            /// <summary>
            /// 单据类型名称
            /// </summary>
            public string BillTypeName { get; set; }
            /// <summary>
            ///开单类型（默认为手工开单）
            /// </summary>
            public string BillType { get; set; }
            /// <summary>
            ///开单人编号
            /// </summary>
            public string InputNO1 { get; set; }
            /// <summary>
            ///开单人姓名
            /// </summary>
            public string InputName1 { get; set; }

            /// <summary>
            /// 审核人编号编号
            /// </summary>
            public string InputNO2 { get; set; }
            /// <summary>
            ///审核人姓名
            /// </summary>
            public string InputName2 { get; set; }

            /// <summary>
            /// 确认人编号
            /// </summary>
            public string InputNO3 { get; set; }
            /// <summary>
            /// 确认人姓名
            /// </summary>
            public string InputName3 { get; set; }

            /// <summary>
            ///经办人编号
            /// </summary>
            public string InputNO4 { get; set; }
            /// <summary>
            ///经办人姓名
            /// </summary>
            public string InputName4 { get; set; }


            /// <summary>
            /// 调出仓库编号
            /// </summary>
            public string KtypeID { get; set; }
            /// <summary>
            /// 调出仓库名称
            /// </summary>
            public string KFullname { get; set; }
            /// <summary>
            /// 摇货员编号
            /// </summary>
            public string InputNO { get; set; }
            /// <summary>
            /// 摇货员名称
            /// </summary>
            public string InputName { get; set; }

            /// <summary>
            /// 调入仓库编号
            /// </summary>
            public string KtypeID2 { get; set; }
            /// <summary>
            /// 调入仓库名称
            /// </summary>
            public string KFullname2 { get; set; }

            /// <summary>
            /// 合计数量
            /// </summary>
            public string Qty { get; set; }

            /// <summary>
            /// 摇货金额
            /// </summary>
            public string Total { get; set; }

            /// <summary>
            /// 备注说明
            /// </summary>
            public string COMMENT { get; set; }

            /// <summary>
            /// 备注说明
            /// </summary>
            public string Summary { get; set; }
            /// <summary>
            /// 往来部门
            /// </summary>
            public string STypeID_ { get; set; }
            /// <summary>
            /// 往来部门
            /// </summary>
            public string STypeName { get; set; }
            /// <summary>
            ///单据保存日期
            /// </summary>
            public string SaveDate { get; set; }
            /// <summary>
            /// 单据来源
            /// </summary>
            public string BillSource { get; set; }
        }
        /// <summary>
        /// One bill line built by GetFZFZGetBillCourseDetail, with every value as trimmed text.
        /// SumQty and SumRetailTotal are copied into each line from query columns of the same
        /// names, and they are empty strings when the query does not return those columns.
        /// </summary>
        public class yaohuodetailSaleDetailReport
        {
            /// <summary>
            /// 录入
            /// </summary>
            public string DlyOrder { get; set; }
            /// <summary>
            /// 单号
            /// </summary>
            public string Vchcode { get; set; }
            /// <summary>
            /// 商品ID
            /// </summary>
            public string PtypeID_ { get; set; }
            /// <summary>
            /// 商品货号
            /// </summary>
            public string PUserCode { get; set; }
            /// <summary>
            /// 商品名称
            /// </summary>
            public string Pfullname { get; set; }
            /// <summary>
            /// 商品颜色ID
            /// </summary>
            public string ColorId { get; set; }
            /// <summary>
            /// 商品颜色
            /// </summary>
            public string colorname { get; set; }
            /// <summary>
            /// 商品尺码ID
            /// </summary>
            public string SizeID { get; set; }
            /// <summary>
            /// 商品尺码
            /// </summary>
            public string sizename { get; set; }
            /// <summary>
            /// 数量
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 单价
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 零售价
            /// </summary>
            public string RetailPrice { get; set; }
            /// <summary>
            /// 零售金额
            /// </summary>
            public string RetailTotal { get; set; }
            /// <summary>
            /// 金额
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 备注说明
            /// </summary>
            public string Comment { get; set; }
            /// <summary>
            /// 合计零售金额
            /// </summary>
            public string SumRetailTotal { get; set; }
            /// <summary>
            /// 合计数量
            /// </summary>
            public string SumQty { get; set; }

        }


        /// <summary>
        /// Builds a product's sales history. Every row of the main table becomes one body line, and
        /// the first row of the totals table supplies SumQty and SumTotal. No page window is
        /// applied, and values are not trimmed, unlike in the other methods of this class.
        /// </summary>
        public PTypeHistorySaleReportData GetPTypeHistorySaleReport(GetPTypeHistorySaleReport json)
        {
            PTypeHistorySaleReportData modelData = new PTypeHistorySaleReportData();
            // Rewrites STypeID_ in place before json reaches the interface, turning it into text
            // shaped as a SQL condition. A null or empty value becomes like '%', which matches any
            // non-null value. A comma list becomes an In list, with each embedded quote doubled.
            // Example: 01,O'K becomes In('01','O''K'). Spaces next to commas are kept, so 01, 02
            // yields ' 02' as the second value. Because the caller's object changes, passing it
            // again rewrites the already-built text a second time.
            json.STypeID_ = string.IsNullOrEmpty(json.STypeID_) ? " like '%' " : " In('" + json.STypeID_.Replace("'", "''").Replace(",", "','") + "')";
            DBUtility.PhoneInterface.BasePhoneInterface phoneinterface = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(json.EditionName);
            // Starts empty and goes to the interface by ref. After the call it must hold at least
            // one row with SumQty and SumTotal columns.
            DataTable dtSum = new DataTable();
            // The returned table supplies the body lines, and dtSum supplies the totals, so both
            // come from the same request object.
            DataTable dt = phoneinterface.PTypeHistorySaleReportData(json, ref dtSum);
            List<PTypeHistorySaleReportDataBody> bodyList = new List<PTypeHistorySaleReportDataBody>();
            // Every row becomes a line, in the order the table returns them. The PTypeID column,
            // without the underscore, feeds PTypeID_. A table with no rows leaves BodyList as an
            // empty list, never null.
            foreach (DataRow item in dt.Rows)
            {
                PTypeHistorySaleReportDataBody body = new PTypeHistorySaleReportDataBody()
                {
                    BillDate = item["BillDate"].ToString(),
                    PTypeID_ = item["PTypeID"].ToString(),
                    PTypeCode = item["PTypeCode"].ToString(),
                    PTypeName = item["PTypeName"].ToString(),
                    Qty = item["Qty"].ToString(),
                    Price = item["Price"].ToString(),
                    RetailPrice = item["RetailPrice"].ToString(),
                    Total = item["Total"].ToString()
                };
                bodyList.Add(body);
            }
            // Reads only the first row of the totals table, and an empty totals table makes
            // Rows[0] throw IndexOutOfRangeException. A DBNull cell gives an empty string.
            modelData.SumQty = dtSum.Rows[0]["SumQty"].ToString();
            modelData.SumTotal = dtSum.Rows[0]["SumTotal"].ToString();
            // BodyList is set last, after both totals, so a failure in reading the totals leaves
            // no partly built result to return.
            modelData.BodyList = bodyList;
            return modelData;
        }
        /// <summary>
        /// Result of GetPTypeHistorySaleReport: the two totals plus the body lines, all kept as
        /// untrimmed text exactly as ToString renders each cell.
        /// </summary>
        public class PTypeHistorySaleReportData
        {
            /// <summary>
            /// Text of the SumQty cell in the first totals row; empty when that cell is DBNull.
            /// </summary>
            public string SumQty { get; set; }
            /// <summary>
            /// Text of the SumTotal cell in the first totals row; empty when that cell is DBNull.
            /// </summary>
            public string SumTotal { get; set; }
            /// <summary>
            /// One entry per main-table row, in table order; empty but not null when the history
            /// has no rows.
            /// </summary>
            public List<PTypeHistorySaleReportDataBody> BodyList { get; set; }


        }
        /// <summary>
        /// One line of a product's sales history. PTypeID_ is read from the PTypeID column, and
        /// RetailPrice is copied alongside Price and Total as untrimmed text.
        /// </summary>
        public class PTypeHistorySaleReportDataBody
        {
            /// <summary>
            /// 单据日期
            /// </summary>
            public string BillDate { get; set; }
            /// <summary>
            /// 货号编号。
            /// </summary>
            public string PTypeID_ { get; set; }
            /// <summary>
            /// 货号，没有条码时填写货号
            /// </summary>
            public string PTypeCode { get; set; }
            /// <summary>
            /// 货品名称。
            /// </summary>
            public string PTypeName { get; set; }
            /// <summary>
            /// 数量。
            /// </summary>
            public string Qty { get; set; }
            /// <summary>
            /// 单价。
            /// </summary>
            public string Price { get; set; }
            /// <summary>
            /// 合计金额。
            /// </summary>
            public string Total { get; set; }
            /// <summary>
            /// 零售价。
            /// </summary>
            public string RetailPrice { get; set; }
        }
    }
}
