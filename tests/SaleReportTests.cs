/*
 * Drives the sale-side report builders GetSaleDetailReport and GetPTypeSaleReport, plus the phone
 * interface's customer-limited detail report, over a small set of bills that the static
 * constructor seeds. The constructor first forces StockAndArApReportTests to seed its rows, then
 * adds one customer, two branches, bill headers with their lines, account entries and two
 * requested-goods bills. Each test builds a report, formats the fields it checks into strings and
 * compares them, and N turns numeric strings into a canonical form for that. Rows dated outside
 * Begin and End check that the date bounds are applied.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BLL.Interface;
using Model.JsonClass;
using Xunit;

namespace Tests
{
    /// <summary>Reports B3-B9 through their builders; products, warehouses, customers and employees of StockAndArApReportTests.</summary>
    public class SaleReportTests
    {
        private const string Db = "Test001";
        private const string Edition = "FZNetII64";
        /// <summary>
        /// The reporting window; bill 2004 and account entry 3003 lie outside it and must not be
        /// counted.
        /// </summary>
        private const string Begin = "2026-10-01", End = "2026-10-31";

        static SaleReportTests()
        {
            // Runs the other class's static constructor now, at most once per type, so its
            // products, warehouses and employees exist even when this class runs first.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StockAndArApReportTests).TypeHandle);
            Databases.Sql(Db, "INSERT INTO BType (TypeID, ParID, FullName) VALUES ('RB3', 'RC', N'戊客户')");
            Databases.Sql(Db, "INSERT INTO Branch (BranchID, UserCode, FullName) VALUES ('RS1', 'M1', N'东店'), ('RS2', 'M2', N'西店')");
            // Bill 2001 carries DTypeID D1, bill 2003 has no customer and uses branch RS2, and
            // bill 2004 lies before Begin.
            Databases.Sql(Db, "INSERT INTO DlyNdx (VchCode, VchType, Date, Number, BTypeID, ETypeID, STypeID, DTypeID, Total) VALUES (2001, 11, '2026-10-02', 'XS-21', 'RB3', 'RE1', 'RS1', 'D1', 300), (2002, 45, '2026-10-05', 'XT-21', 'RB3', 'RE1', 'RS1', '', 40), (2003, 12, '2026-10-06', 'LS-21', '', 'RE1', 'RS2', '', 50), (2004, 11, '2026-09-01', 'XS-20', 'RB3', 'RE1', 'RS1', '', 100)");
            // Margins are taken from CostTotal; for example, the first line sells 200 against a
            // cost of 100.
            Databases.Sql(Db, "INSERT INTO Dly (VchCode, VchType, Date, BTypeID, KTypeID, STypeID, PTypeID, ColorID, SizeID, Qty, Price, Total, CostTotal) VALUES (2001, 11, '2026-10-02', 'RB3', 'RK1', 'RS1', 'R000100001', '', '', 10, 20, 200, 100), (2001, 11, '2026-10-02', 'RB3', 'RK1', 'RS1', 'R000100002', 'C1', 'S1', 5, 20, 100, 60), (2002, 45, '2026-10-05', 'RB3', 'RK1', 'RS1', 'R000100001', '', '', 2, 20, 40, 20), (2003, 12, '2026-10-06', '', 'RK2', 'RS2', 'R000100002', 'C2', 'S1', 2, 25, 50, 24), (2004, 11, '2026-09-01', 'RB3', 'RK1', 'RS1', 'R000100001', '', '', 5, 20, 100, 50)");
            Databases.Sql(Db, "INSERT INTO ATYPE (TypeID, UserCode, FullName) VALUES ('RA1', 'F1', N'房租'), ('RA2', 'F2', N'水电'), ('RC1', 'Z1', N'现金'), ('RC2', 'Z2', N'银行')");
            // Entries 3001 and 3002 feed the cost reports, 2001, 2003 and 3004 feed the collection
            // report, and 3003 lies after End.
            Databases.Sql(Db, "INSERT INTO DlyA (VchCode, VchType, Date, ATypeID, STypeID, Total) VALUES (3001, 35, '2026-10-03', 'RA1', 'RS1', 500), (3002, 36, '2026-10-04', 'RA2', 'RS2', 80), (3003, 35, '2026-11-01', 'RA1', 'RS1', 999), (2001, 11, '2026-10-02', 'RC1', 'RS1', 300), (2003, 12, '2026-10-06', 'RC2', 'RS2', 50), (3004, 4, '2026-10-07', 'RC2', 'RS1', 70)");
            // Bill 4001 has state '0' with warehouses RK1 and RK2; bill 4002 has state '1' with
            // RK1 and RK3.
            Databases.Sql(Db, "INSERT INTO GetBillNdx (VchCode, VchType, VchName, Date, SaveDate, Number, PhName, State, InputNO1, ETypeID, KTypeID, KTypeID2, STypeID, Qty, Total) VALUES (4001, 150, N'要货单', '2026-10-08', '2026-10-08', 'YH-1', N'手工开单', '0', 'RE1', 'RE1', 'RK1', 'RK2', 'RS2', 6, 60), (4002, 150, N'要货单', '2026-10-09', '2026-10-09', 'YH-2', N'手工开单', '1', 'RE1', 'RE1', 'RK1', 'RK3', 'RS1', 1, 10)");
            // RetailPrice differs from Price, so the detail report's retail totals can be told
            // apart from Total.
            Databases.Sql(Db, "INSERT INTO GetBill (VchCode, DlyOrder, PTypeID, ColorID, SizeID, Qty, Price, RetailPrice, Total) VALUES (4001, 1, 'R000100001', '', '', 4, 10, 15, 40), (4001, 2, 'R000100002', 'C1', 'S1', 2, 10, 20, 20), (4002, 1, 'R000200001', '', '', 1, 10, 3, 10)");
        }

        /// <summary>
        /// Report fields arrive as strings; parsing them to decimal and formatting with 0.## drops
        /// trailing zeros and rounds to two places, so 20.6666 becomes 20.67 and 50.00 becomes 50.
        /// </summary>
        private static string N(string value)
        {
            return decimal.Parse(value).ToString("0.##");
        }

        [Fact]
        public void B3_sale_detail_lines_with_returns_negative_and_their_margins()
        {
            GetSaleDetailReport report = new GetSaleDetailReport();
            // Four lines fall in the window; the return XT-21 comes back with negative qty and
            // total, and bill 2004 is left out.
            List<GetSaleDetailReport.SaleDetailReport> lines = report.GetList(Edition, "", "", Begin, End, "", "", "", "", "1", "U", "1", "1", "1", Db, 0, "");
            Assert.Equal(new[] { "XS-21 R000100001 10 200", "XS-21 R000100002 5 100", "XT-21 R000100001 -2 -40", "LS-21 R000100002 2 50" }, lines.Select(l => l.BillCode + " " + l.PTypeID_ + " " + N(l.Qty) + " " + N(l.Total)));
            Assert.Equal(new[] { "销售出库单", "红", "M", "戊客户", "王五", "东店" }, new[] { lines[1].BillName, lines[1].ColorName, lines[1].SizeName, lines[1].BTypeName, lines[1].EFullname, lines[1].STFullName });
            // The margin of 100 is the total of 200 minus the cost of 100, and the rate of 50 is
            // that margin as a percentage of the total.
            Assert.Equal("100 50", N(lines[0].MTotal) + " " + N(lines[0].MlRate));
            // The last argument D1 keeps only the two lines of bill 2001.
            Assert.Equal(2, report.GetList(Edition, "", "", Begin, End, "", "", "", "", "1", "U", "1", "1", "1", Db, 0, "D1").Count);
            // Filtering on branch, warehouse, product, employee and customer together leaves the
            // sale and the return of R000100001.
            Assert.Equal(new[] { "XS-21", "XT-21" }, report.GetList(Edition, "1", "RS1", Begin, End, "RK1", "R000100001", "RE1", "RB3", "1", "U", "1", "1", "1", Db, 0, "").Select(l => l.BillCode));
            Assert.Empty(report.GetList(Edition, "", "", Begin, End, "", "", "", "", "2", "U", "1", "1", "1", Db, 0, ""));
            Assert.Equal(4, report.GetlxList(Edition, "", "", Begin, End, "", "", "", "", "1", "U", "1", "1", Db).Count);
            GetSaleDetailReport.SaleDetailReport fz = report.GetFZSaleDetailReport(new GetSaleDetailReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", BeginDate = Begin, EndDate = End, PTypeID_ = "R000100002", STypeID_ = "RS2" }, "1", "1", "1").Single();
            // The retail bill has no customer, which is why the expected string ends with a space.
            Assert.Equal("LS-21 2026-10-06 蓝 盒 ", fz.BillCode + " " + fz.BillDate + " " + fz.ColorName + " " + fz.Unit + " " + fz.BTypeID_);
            GetSaleDetailReport.SaleDetailReport fzlx = report.GetFZlxList(Edition, "", "", Begin, End, "", "", "", "RB3", "1", "U", "1", "1", "1", Db)[0];
            // Restricting to customer RB3 puts its name and id on the line.
            Assert.Equal("戊客户 RB3", fzlx.BTypeName + " " + fzlx.BTypeID_);
        }

        [Fact]
        public void B3_a_customer_limit_keeps_the_lines_of_customers_the_user_may_see()
        {
            DBUtility.PhoneInterface.BasePhoneInterface phone = DBUtility.PhoneInterface.PhoneInterfaceManger.getPhoneInterfaceVersion(Edition);
            // SU1 may see only customer RB3; SU2 has no rights rows.
            Databases.Sql(Db, "INSERT INTO Belrator_BRight (ETypeID, RightID, RState) VALUES ('SU1', 'RB3', '1')");
            // With "1" in the twelfth argument all four lines return; with "0" the limit applies,
            // so only the three RB3 lines remain and the retail line without a customer drops out,
            // while SU2 sees none.
            Assert.Equal(4, phone.GetSaleDetailReport(Db, "", "", Begin, End, "", "", "", "", "SU1", "1", "1", "1", 0, "").Rows.Count);
            Assert.Equal(3, phone.GetSaleDetailReport(Db, "", "", Begin, End, "", "", "", "", "SU1", "1", "0", "1", 0, "").Rows.Count);
            Assert.Empty(phone.GetSaleDetailReport(Db, "", "", Begin, End, "", "", "", "", "SU2", "1", "0", "1", 0, "").Rows);
        }

        [Fact]
        public void B4_requested_goods_bills_by_state_and_their_lines_with_bill_totals()
        {
            GetSaleDetailReport report = new GetSaleDetailReport();
            // State "0" selects YH-1 only, and its BillSource repeats the bill number.
            GetSaleDetailReport.yaohuoSaleDetailReport bill = report.GetFZFZGetBillCourse(Edition, Begin, End, "0", "", "", "", "", "", "", "", "1", "00000", "", Db).Single();
            Assert.Equal("YH-1 要货单 一号仓 二号仓 王五 西店 YH-1", bill.BillCode + " " + bill.BillTypeName + " " + bill.KFullname + " " + bill.KFullname2 + " " + bill.InputName1 + " " + bill.STypeName + " " + bill.BillSource);
            // The number prefix YH with warehouse RK1 matches both bills, with the later-dated
            // YH-2 first.
            Assert.Equal(new[] { "YH-2", "YH-1" }, report.GetFZFZGetBillCourse(Edition, Begin, End, "", "", "YH", "RK1", "", "", "", "", "1", "00000", "", Db).Select(b => b.BillCode));
            // Without dates, the product prefix R0002 matches only YH-2, the one bill that holds
            // R000200001.
            Assert.Equal("YH-2", report.GetFZFZGetBillCourse(Edition, "", "", "", "", "", "", "", "R0002", "", "", "1", "00000", "", Db).Single().BillCode);
            List<GetSaleDetailReport.yaohuodetailSaleDetailReport> lines = report.GetFZFZGetBillCourseDetail(Edition, "4001", "1", Db);
            // RetailTotal is qty times RetailPrice, 4 × 15 = 60 and 2 × 20 = 40, not the line
            // Total.
            Assert.Equal(new[] { "R000100001 60", "R000100002 40" }, lines.Select(l => l.PtypeID_ + " " + N(l.RetailTotal)));
            // Each line also carries the bill sums: 4 + 2 = 6 and 60 + 40 = 100.
            Assert.Equal("6 100", N(lines[1].SumQty) + " " + N(lines[1].SumRetailTotal));
            Assert.Equal("红", lines[1].colorname);
            // Twenty one-unit lines for the new bill 4003.
            for (int i = 1; i <= 20; i++)
            {
                Databases.Sql(Db, "INSERT INTO GetBill (VchCode, DlyOrder, PTypeID, Qty, RetailPrice) VALUES (4003, " + i + ", 'R000100001', 1, 1)");
            }
            // With "2" only the last two of the twenty lines come back, in DlyOrder order.
            Assert.Equal(new[] { "19", "20" }, report.GetFZFZGetBillCourseDetail(Edition, "4003", "2", Db).Select(l => l.DlyOrder));
        }

        [Fact]
        public void B5_product_sale_history_with_its_totals()
        {
            GetSaleDetailReport.PTypeHistorySaleReportData history = new GetSaleDetailReport().GetPTypeHistorySaleReport(new GetPTypeHistorySaleReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001", BTypeID_ = "RB3", BeginDate = Begin, EndDate = End });
            // Newest first: the return of 2, then the sale of 10 to RB3.
            Assert.Equal(new[] { "2026-10-05 -2", "2026-10-02 10" }, history.BodyList.Select(b => b.BillDate + " " + N(b.Qty)));
            // The sums net the return: 10 − 2 = 8 and 200 − 40 = 160.
            Assert.Equal("8 160", N(history.SumQty) + " " + N(history.SumTotal));
            // Starting a month earlier and filtering on branch RS1 brings in bill 2004: 10 − 2 + 5
            // = 13.
            Assert.Equal("13", N(new GetSaleDetailReport().GetPTypeHistorySaleReport(new GetPTypeHistorySaleReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001", STypeID_ = "RS1", BeginDate = "2026-09-01", EndDate = End }).SumQty));
            // RS2 never sold R000100001, so the sum is 0.
            Assert.Equal("0", N(new GetSaleDetailReport().GetPTypeHistorySaleReport(new GetPTypeHistorySaleReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001", STypeID_ = "RS2", BeginDate = Begin, EndDate = End }).SumQty));
        }

        [Fact]
        public void B6_product_and_warehouse_sales_with_margins_and_rates()
        {
            GetPTypeSaleReport report = new GetPTypeSaleReport();
            // ClassLinear 0 under parent R sums the class R0001: qty 10 + 5 − 2 + 2 = 15, total
            // 200 + 100 − 40 + 50 = 310 and cost 100 + 60 − 20 + 24 = 164. That gives a margin of
            // 146, an average price of 310 / 15 = 20.67 and a rate of 146 / 310 = 47.1 %.
            GetPTypeSaleReport.SumPTypeSaleReport classes = report.GetList(new GetPTypeSaleReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ClassLinear = "0", ParID_ = "R", BeginDate = Begin, EndDate = End }, 5).Single();
            Assert.Equal("R0001 15 310 146 20.67 47.1", string.Join(",", classes.BodyList.Select(r => r.PTypeID_ + " " + N(r.Qty) + " " + N(r.Total) + " " + N(r.MTotal) + " " + N(r.Price) + " " + N(r.MlRate))));
            // ClassLinear 1 under R0001 lists products: R000100001 nets 8 units, 160, cost 80,
            // margin 80 and rate 50; R000100002 has 7 units, 150, cost 84, margin 66 and rate 44.
            GetPTypeSaleReport.SumPTypeSaleReport products = report.GetList(new GetPTypeSaleReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ClassLinear = "1", ParID_ = "R0001", BeginDate = Begin, EndDate = End }, 5).Single();
            Assert.Equal(new[] { "R000100001 8 160 80 50", "R000100002 7 150 66 44" }, products.BodyList.Select(r => r.PTypeID_ + " " + N(r.Qty) + " " + N(r.Total) + " " + N(r.MTotal) + " " + N(r.MlRate)));
            Assert.Equal("146", N(products.SumMTotal));
            // Parent 00000 with ClassLinear 1 still reaches the product R000100002.
            Assert.Contains(report.GetList(new GetPTypeSaleReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ClassLinear = "1", ParID_ = "00000", BeginDate = Begin, EndDate = End }, 5).Single().BodyList, r => r.PTypeID_ == "R000100002");
            // A window with no sales keeps the summary object but leaves its body empty.
            Assert.Empty(report.GetList(new GetPTypeSaleReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ClassLinear = "1", ParID_ = "R0001", BeginDate = "2027-01-01", EndDate = "2027-01-31" }, 5).Single().BodyList);
            GetPTypeSaleReport.SumKTypeSaleReport stocks = report.GetStockList(new GetPTypeSaleReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "", BeginDate = Begin, EndDate = End }, 3).Single();
            // RK1 holds bill 2001 and the return: 13 units, 260, and a margin of 260 − 140 = 120;
            // RK2 holds the retail line: 2 units, 50, and 50 − 24 = 26.
            Assert.Equal(new[] { "RK1 13 260 120", "RK2 2 50 26" }, stocks.BodyList.Select(r => r.KTypeID_ + " " + N(r.Qty) + " " + N(r.Total) + " " + N(r.MTotal)));
        }

        [Fact]
        public void B7_branch_warehouse_and_product_sales_and_one_product_by_color_and_size()
        {
            GetPTypeSaleReport report = new GetPTypeSaleReport();
            GetPTypeSaleReport.StockSaleBranchReportData branches = report.GetStockSaleBranchReport(new GetStockSaleBranchReport { EditionName = Edition, DbName = Db, BeginDate = Begin, EndDate = End }).Single();
            // The branch figures equal the warehouse figures, because in the window RS1 sold only
            // from RK1 and RS2 only from RK2.
            Assert.Equal(new[] { "RS1 东店 13 260 120", "RS2 西店 2 50 26" }, branches.BodyList.Select(r => r.STypeID + " " + r.STypeName + " " + N(r.Qty) + " " + N(r.Total) + " " + N(r.MLTotal)));
            Assert.Equal("15 310 146", N(branches.SumQty) + " " + N(branches.SumTotal) + " " + N(branches.SumMLTotal));
            // Filtering on RS2 leaves its two units.
            Assert.Equal("2", N(report.GetStockSaleBranchReport(new GetStockSaleBranchReport { EditionName = Edition, DbName = Db, BeginDate = Begin, EndDate = End, STypeID_ = "RS2" }).Single().SumQty));
            Assert.Equal(new[] { "RK2 2" }, report.GetStockSaleStockReport(new GetStockSaleStockReport { EditionName = Edition, DbName = Db, BeginDate = Begin, EndDate = End, STypeID_ = "RS2" }).DataList.Cast<GetPTypeSaleReport.StockSaleStockReportData>().Select(r => r.KTypeID + " " + N(r.Qty)));
            List<GetPTypeSaleReport.StockSalePTypeDistrReportData> distr = report.GetStockSalePTypeDistrReport(new GetStockSalePTypeDistrReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100002", BeginDate = Begin, EndDate = End }).DataList.Cast<GetPTypeSaleReport.StockSalePTypeDistrReportData>().ToList();
            // R000100002 splits by warehouse and then by color and size: five units in RK1 and two
            // in RK2.
            Assert.Equal(new[] { "RK1 5 红M5", "RK2 2 蓝M2" }, distr.Select(d => d.KTypeID + " " + N(d.Qty) + " " + string.Join(",", d.BodyList.Select(c => c.ColorName + c.SizeName + N(c.Qty)))));
            // RK3 sold nothing, so there are no entries.
            Assert.Empty(report.GetStockSalePTypeDistrReport(new GetStockSalePTypeDistrReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100002", KTypeID_ = "RK3", BeginDate = Begin, EndDate = End }).DataList);
            GetPTypeSaleReport.StockSalePTypeReportData products = report.GetStockSalePTypeReport(new GetStockSalePTypeReport { EditionName = Edition, DbName = Db, ParID_ = "R0001", KTypeID_ = "RK1", BeginDate = Begin, EndDate = End }).Single();
            // Under class R0001 at RK1 the quantities are 10 − 2 = 8 and 5.
            Assert.Equal(new[] { "R000100001 8", "R000100002 5" }, products.BodyList.Select(r => r.PTypeID + " " + N(r.Qty)));
            Assert.Equal("260 120", N(products.SumTotal) + " " + N(products.SumMLTotal));
            // Parent 00000 still totals RK1's 260.
            Assert.Equal("260", N(report.GetStockSalePTypeReport(new GetStockSalePTypeReport { EditionName = Edition, DbName = Db, ParID_ = "00000", KTypeID_ = "RK1", BeginDate = Begin, EndDate = End }).Single().SumTotal));
        }

        [Fact]
        public void B8_costs_by_branch_and_by_account()
        {
            GetPTypeSaleReport report = new GetPTypeSaleReport();
            GetPTypeSaleReport.CostBranchReportData branches = report.GetCostBranchReport(new GetCostBranchReport { EditionName = Edition, DbName = Db, BeginDate = Begin, EndDate = End });
            // Entries 3001 and 3002 give 500 at RS1 and 80 at RS2; 3003 falls after End.
            Assert.Equal(new[] { "RS1 500", "RS2 80" }, branches.BodyList.Select(r => r.STypeID + " " + N(r.Total)));
            Assert.Equal("580", N(branches.SumTotal));
            // Restricted to RS2, the one account RA2 carries the 80.
            Assert.Equal(new[] { "水电 80" }, report.GetCostATypeReport(new GetCostATypeReport { EditionName = Edition, DbName = Db, BeginDate = Begin, EndDate = End, STypeID_ = "RS2" }).DataList.Cast<GetPTypeSaleReport.CostATypeReportData>().Select(r => r.ATypeName + " " + N(r.Total)));
            // An empty window gives a sum of 0, which N still parses.
            Assert.Equal("0", N(report.GetCostBranchReport(new GetCostBranchReport { EditionName = Edition, DbName = Db, BeginDate = "2027-01-01", EndDate = "2027-01-31" }).SumTotal));
        }

        [Fact]
        public void B9_collections_by_branch_and_account_and_the_sale_bills_of_a_product()
        {
            GetPTypeSaleReport report = new GetPTypeSaleReport();
            ResponseJson collections = report.GetCollectionReport(new ReqJsonGetCollectionReport { EditionName = Edition, DbName = Db, BeginDate = Begin, EndDate = End });
            GetPTypeSaleReport.CollectionReportData data = (GetPTypeSaleReport.CollectionReportData)collections.ResData;
            // 300 + 70 + 50 = 420, from the entries of 2001, 3004 and 2003.
            Assert.Equal("420", N(data.SumTotal));
            // RS1 collects 300 on RC1 and 70 on RC2 for 370; RS2 collects 50 on RC2.
            Assert.Equal(new[] { "RS1 370 现金300,银行70", "RS2 50 银行50" }, data.DataList.Select(i => i.ItemID + " " + N(i.ItemSumTotal) + " " + string.Join(",", i.BodyList.Select(a => a.AccountName + N(a.Total)))));
            ResponseJson bills = report.GetPTypeSaleBillDetailReport(new ReqJsonGetPTypeSaleBillDetailReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001", BeginDate = Begin, EndDate = End });
            // Only the window's bills with R000100001 appear, the sale of 10 and the return of −2;
            // bill 2004 is excluded.
            Assert.Equal(new[] { "XS-21 10", "XT-21 -2" }, ((DataTable)bills.ResData).Rows.Cast<DataRow>().Select(r => r["BillCode"] + " " + N(r["Qty"].ToString())));
        }
    }
}
