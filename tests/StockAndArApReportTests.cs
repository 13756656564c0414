/*
 * Seeds account set Test001 once with a small product tree, three warehouses, stock lines and
 * bills. It then checks the stock, receivable/payable and price-tracking reports against totals
 * worked out by hand from those rows. Only the B2 test adds rows of its own, forty bills for
 * partners no other test reads. Report values come back as strings, so assertions parse them with
 * decimal.Parse and format them with "0.##" or "0.####" to compare without trailing zeros. Field
 * reads properties of ResData objects by reflection, where the tests hold them only as object.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BLL.Interface;
using Model.JsonClass;
using Xunit;

namespace Tests
{
    /// <summary>Reports B1, B2, B10 and B11 through their builders, on stock and bills of account set Test001.</summary>
    public class StockAndArApReportTests
    {
        /// <summary>
        /// Account set used by every report call and by Databases.Sql; this class writes its seed
        /// rows there and does not remove them.
        /// </summary>
        private const string Db = "Test001";
        /// <summary>
        /// Edition name sent with every request alongside Db.
        /// </summary>
        private const string Edition = "FZNetII64";

        /// <summary>
        /// Runs once, before the first test uses this type, so the rows exist for all tests; an
        /// exception here fails every test in the class.
        /// </summary>
        static StockAndArApReportTests()
        {
            // Two classes under root R: R0001 has two leaf products (SonNum 2) and R0002 has one.
            // Each leaf id is its parent id plus five digits, and RetailPrice feeds the retail
            // total checked in B1.
            Databases.Sql(Db, "INSERT INTO PType (TypeID, ParID, SonNum, UserCode, FullName, Unit1, RetailPrice) VALUES ('R0001', 'R', 2, 'T', N'茶', '', 0), ('R000100001', 'R0001', 0, 'T01', N'红茶', N'盒', 5), ('R000100002', 'R0001', 0, 'T02', N'绿茶', N'盒', 8), ('R0002', 'R', 1, 'W', N'水', '', 0), ('R000200001', 'R0002', 0, 'W01', N'矿泉水', N'瓶', 3)");
            // Each warehouse has its own STypeID, so a filter on RS1 later selects only RK1's
            // stock, and a filter on RS2 only RK2's.
            Databases.Sql(Db, "INSERT INTO Stock (TypeID, UserCode, FullName, STypeID) VALUES ('RK1', 'K1', N'一号仓', 'RS1'), ('RK2', 'K2', N'二号仓', 'RS2'), ('RK3', 'K3', N'三号仓', 'RS3')");
            // Colours C1 (红) and C2 (蓝) and sizes S1 (M) and S2 (L) supply the names the colour
            // and size reports print.
            Databases.Sql(Db, "INSERT INTO Color (ColorID, ColorName) VALUES ('C1', N'红'), ('C2', N'蓝'); INSERT INTO Size (SizeID, SizeName) VALUES ('S1', 'M'), ('S2', 'L')");
            // Red tea: 10 in RK1 and 5 in RK2, at 2. Green tea: split by colour and size, 3 + 1 in
            // RK1 and 2 in RK2, at 4. Water: 7 in RK1, at 1. So the tea class holds quantity 21
            // worth 54, and water 7 worth 7.
            Databases.Sql(Db, "INSERT INTO GoodsStocks (KTypeID, PTypeID, ColorID, SizeID, Qty, Price, Total) VALUES ('RK1', 'R000100001', '', '', 10, 2, 20), ('RK2', 'R000100001', '', '', 5, 2, 10), ('RK1', 'R000100002', 'C1', 'S1', 3, 4, 12), ('RK1', 'R000100002', 'C1', 'S2', 1, 4, 4), ('RK2', 'R000100002', 'C2', 'S1', 2, 4, 8), ('RK1', 'R000200001', '', '', 7, 1, 7)");
            for (int i = 1; i <= 25; i++)
            {
                // Adds 25 products, RP001 to RP025 ({0:000} pads to three digits), each stocked in
                // RK3 with quantity and total equal to its number, so their quantities sum to 325
                // for the paging test.
                Databases.Sql(Db, string.Format("INSERT INTO PType (TypeID, ParID, FullName) VALUES ('RP{0:000}', 'RP', 'p{0}'); INSERT INTO GoodsStocks (KTypeID, PTypeID, Qty, Total) VALUES ('RK3', 'RP{0:000}', {0}, {0})", i));
            }
            // RE1 is the ETypeID on the sale bills and comes back as ETypeName in the AR/AP
            // detail.
            Databases.Sql(Db, "INSERT INTO Employee (TypeId, UserCode, FullName) VALUES ('RE1', 'Y09', N'王五')");
            // RB1 and RB2 are the only BType rows under RB, so the AR/AP total report lists just
            // these two.
            Databases.Sql(Db, "INSERT INTO BType (TypeID, ParID, FullName) VALUES ('RB1', 'RB', N'甲客户'), ('RB2', 'RB', N'丁供应商')");
            // RB1 has a sale of 100 and a receipt of 30 before the report period, which makes an
            // opening receivable of 70. Inside the period it has a sale of 200 (type 11), a return
            // of 20 (type 45) and a receipt of 50 (type 4). RB2 has a purchase of 300 (type 34)
            // and a payment of 120 (type 66).
            Databases.Sql(Db, "INSERT INTO DlyNdx (VchCode, VchType, Date, Number, BTypeID, ETypeID, STypeID, Total) VALUES (1001, 11, '2026-11-20', 'XS-1', 'RB1', 'RE1', 'RS1', 100), (1002, 4, '2026-11-25', 'SK-1', 'RB1', '', 'RS1', 30), (1003, 11, '2026-12-02', 'XS-2', 'RB1', 'RE1', 'RS1', 200), (1004, 45, '2026-12-03', 'XT-1', 'RB1', '', 'RS1', 20), (1005, 4, '2026-12-05', 'SK-2', 'RB1', '', 'RS1', 50), (1006, 34, '2026-12-04', 'JH-1', 'RB2', '', 'RS1', 300), (1007, 66, '2026-12-06', 'FK-1', 'RB2', '', 'RS1', 120)");
            // Two bills for RV1, which has no BType row: a type 4 receipt of 40 with PreTotal 25,
            // and a type 66 bill of 0 with PreTotal 15.
            Databases.Sql(Db, "INSERT INTO DlyNdx (VchCode, VchType, Date, Number, BTypeID, Total, PreTotal) VALUES (1010, 4, '2026-12-08', 'SK-3', 'RV1', 40, 25), (1011, 66, '2026-12-08', 'FK-2', 'RV1', 0, 15)");
            // Lines for product R000100001: two RB1 sales, at 18 and later at 20 with discount
            // 0.9; an RB1 purchase at 12 on bill 1008; an RB2 purchase at 3; and a type 222 line
            // at 15 for RS2 with no BTypeID. B11 picks its latest prices from these lines.
            Databases.Sql(Db, "INSERT INTO Dly (VchCode, VchType, Date, BTypeID, STypeID, PTypeID, UnitID, Qty, Price, Discount, Total) VALUES (1001, 11, '2026-11-20', 'RB1', 'RS1', 'R000100001', 'U1', 5, 18, 1, 90), (1003, 11, '2026-12-02', 'RB1', 'RS1', 'R000100001', 'U1', 10, 20, 0.9, 200), (1006, 34, '2026-12-04', 'RB2', 'RS1', 'R000100001', 'U1', 100, 3, 1, 300), (1008, 34, '2026-12-01', 'RB1', 'RS1', 'R000100001', 'U1', 4, 12, 1, 48), (1009, 222, '2026-12-07', '', 'RS2', 'R000100001', 'U1', 6, 15, 0.95, 90)");
        }

        /// <summary>
        /// Reads a public property by name through reflection. If the property is missing,
        /// GetProperty returns null and the call throws NullReferenceException.
        /// </summary>
        private static object Field(object item, string name)
        {
            return item.GetType().GetProperty(name).GetValue(item);
        }

        [Fact]
        public void B1_stock_by_class_line_warehouse_and_product_with_grand_totals()
        {
            GetStockReport report = new GetStockReport();
            // Page 1 of the class view under R, page size 5. R0001 gets quantity 21, total 54 and
            // price 54 / 21 = 2.5714; R0002 gets 7, 7 and 1.
            GetStockReport.SumStockReport classes = report.GetList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "R" }, 5).Single();
            Assert.Equal(new[] { "R0001:21:54:2.5714", "R0002:7:7:1" }, classes.BodyList.Select(r => r.PTypeID_ + ":" + decimal.Parse(r.Qty).ToString("0.##") + ":" + decimal.Parse(r.Total).ToString("0.##") + ":" + decimal.Parse(r.Price).ToString("0.####")));
            Assert.Equal(28m, decimal.Parse(classes.SumQty));
            Assert.Equal(61m, decimal.Parse(classes.SumTotal));
            // The retail total is quantity times RetailPrice per product: 15 × 5 + 6 × 8 + 7 × 3 =
            // 144.
            Assert.Equal(144m, decimal.Parse(classes.SumRetailTotal));
            // Limited to warehouse RK2, only red tea's 5 and green tea's 2 remain, giving 7.
            Assert.Equal("7", decimal.Parse(report.GetList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "R", KTypeID_ = "RK2" }, 5).Single().SumQty).ToString("0.##"));
            // An unknown parent still yields one page object, with an empty body.
            Assert.Empty(report.GetList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "none" }, 5).Single().BodyList);
            // The linear view with ParID_ "00000" includes leaf products from both R0001 and
            // R0002.
            List<GetStockReport.StockReport> root = report.GetLinearList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "00000" }).Single().BodyList;
            Assert.Contains(root, r => r.PTypeID_ == "R000100001");
            Assert.Contains(root, r => r.PTypeID_ == "R000200001");

            // With the second argument "1", green tea is broken out by warehouse, colour and size,
            // in the order RK1 C1/S1, RK1 C1/S2, RK2 C2/S1.
            List<GetStockReport.StockAreaReport> areas = report.GetStockAreaReport(Edition, "1", "", "R000100002", "", "1", "U", Db, "", "", "");
            Assert.Equal(new[] { "RK1 红 M 3", "RK1 红 L 1", "RK2 蓝 M 2" }, areas.Select(a => a.KTypeID_ + " " + a.ColorName + " " + a.SizeName + " " + decimal.Parse(a.Qty).ToString("0.##")));
            // With "0", the same product collapses to one row: 3 + 1 + 2 = 6.
            Assert.Equal("6", decimal.Parse(report.GetStockAreaReport(Edition, "0", "", "R000100002", "", "1", "U", Db, "", "", "").Single().Qty).ToString("0.##"));
            // Under class R0001 with "T0" and colour C1, only green tea's C1 lines count, 3 + 1 =
            // 4, because red tea's stock has no colour.
            Assert.Equal("4", decimal.Parse(report.GetStockAreaReport(Edition, "0", "", "R0001", "", "1", "U", Db, "T0", "C1", "").Single().Qty).ToString("0.##"));

            // STypeID_ RS1 selects RK1 only, so red tea gives 10 (RK2's 5 is left out) and green
            // tea 3 + 1 = 4. Both product ids go in one comma-separated string.
            IEnumerable<object> quantities = report.GetPTypeStockQty(new GetPTypeStockQty { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001,R000100002", STypeID_ = "RS1" }).DataList;
            Assert.Equal(new[] { "R000100001:10", "R000100002:4" }, quantities.Cast<GetStockReport.PTypeStockQtyData>().Select(q => q.PTypeID + ":" + decimal.Parse(q.StockQty).ToString("0.##")));
            // An empty STypeID_ covers every warehouse: green tea's three colour/size lines,
            // summing to 6.
            GetStockReport.PTypeStockQtyDetailDataList sizes = report.GetPTypeStockQtyDetail(new GetPTypeStockQtyDetail { EditionName = Edition, DbName = Db, PTypeID_ = "R000100002", STypeID_ = "" });
            Assert.Equal(new[] { "红M", "红L", "蓝M" }, sizes.BodyList.Select(d => d.ColorName + d.SizeName));
            Assert.Equal(6m, decimal.Parse(sizes.SumQty));
        }

        [Fact]
        public void B1_line_stock_pages_are_rows_0_to_17_then_20_a_page_totals_over_all_rows()
        {
            GetStockReport report = new GetStockReport();
            // Page 1 holds the first 18 of the 25 RP products, but SumQty covers all of them: 1 +
            // 2 + … + 25 = 325.
            GetStockReport.SumStockReport first = report.GetLinearList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "RP" }).Single();
            Assert.Equal(18, first.BodyList.Count);
            Assert.Equal(325m, decimal.Parse(first.SumQty));
            // Page 2 starts at row 18 and has room for 20, so it holds the 7 products that remain.
            GetStockReport.SumStockReport second = report.GetLinearList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "2", ParID_ = "RP" }).Single();
            Assert.Equal(new[] { "RP019", "RP020", "RP021", "RP022", "RP023", "RP024", "RP025" }, second.BodyList.Select(r => r.PTypeID_));
            // Page 3 would start at row 38, past the 25 rows, so its body is empty.
            Assert.Empty(report.GetLinearList(new GetStockReportRootObject { EditionName = Edition, DbName = Db, CountNub = "3", ParID_ = "RP" }).Single().BodyList);
        }

        [Fact]
        public void B2_receivables_and_payables_run_from_the_opening_balance()
        {
            GetStockReport report = new GetStockReport();
            // RB1's balance before the period is 100 − 30 = 70. Each row's Nystotal carries the
            // balance forward: 70 + 200 = 270, then 270 − 20 = 250 after the return, then 250 − 50
            // = 200 after the receipt.
            GetStockReport.SumBTypeDetailReport receivable = report.GetReceivableListfz(Edition, "", "2026-12-01", "2026-12-31", "RB1", "1", Db).Single();
            Assert.Equal("70", receivable.BeforeData);
            Assert.Equal(new[] { "XS-2 销售出库单 270", "XT-1 销售退货单 250", "SK-2 收款单 200" }, receivable.BodyList.Select(r => r.BillCode + " " + r.BillName + " " + r.Nystotal));
            Assert.Equal(200m, decimal.Parse(receivable.SumTotal));
            // RB2's payable starts at 0: the purchase of 300 and then the payment of 120 leave
            // 180.
            GetStockReport.SumBTypeDetailReport payable = report.GetPayableListfz(Edition, "", "2026-12-01", "2026-12-31", "RB2", "1", Db).Single();
            Assert.Equal(new[] { "JH-1 300", "FK-1 180" }, payable.BodyList.Select(r => r.BillCode + " " + r.Nystotal));
            // A period with no RB1 bills gives an empty body rather than no page.
            Assert.Empty(report.GetReceivableListfz(Edition, "", "2027-01-01", "2027-01-31", "RB1", "1", Db).Single().BodyList);
            // Twenty sales for RB8 and twenty purchases for RB9, at 10 each, so the running
            // balance can be checked across a page break.
            for (int i = 1; i <= 20; i++)
            {
                Databases.Sql(Db, "INSERT INTO DlyNdx (VchCode, VchType, Date, Number, BTypeID, Total) VALUES (" + (1100 + i) + ", 11, '2026-12-10', 'XS', 'RB8', 10), (" + (1200 + i) + ", 34, '2026-12-10', 'JH', 'RB9', 10)");
            }
            // Page 1 takes 18 bills, ending at a balance of 180. The first row of page 2 is the
            // 19th bill at 190, so the balance continues from the earlier page instead of
            // restarting.
            Assert.Equal("190", report.GetReceivableListfz(Edition, "", "2026-12-01", "2026-12-31", "RB8", "2", Db).Single().BodyList[0].Nystotal);
            Assert.Equal("190", report.GetPayableListfz(Edition, "", "2026-12-01", "2026-12-31", "RB9", "2", Db).Single().BodyList[0].Nystotal);

            // RB1 shows a receivable of 200 and RB2 a payable of 180. RB8 and RB9 have bills but
            // no BType row, and they are not in the expected list.
            GetStockReport.SumBTypeAPTotalReport totals = report.GetBTypeAPTotalReport(new GetBTypeAPTotalReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "RB" }, 3).Single();
            Assert.Equal(new[] { "RB1 200 0", "RB2 0 180" }, totals.BodyList.Select(r => r.BTypeID_ + " " + decimal.Parse(r.ARTotal).ToString("0.##") + " " + decimal.Parse(r.APTotal).ToString("0.##")));
            Assert.Equal(200m, decimal.Parse(totals.SumARTotal));
            Assert.Equal(180m, decimal.Parse(report.GetBTypeAPTotalLinerReport(new GetBTypeAPTotalReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "RB" }, 3).Single().SumAPTotal));
            // The linear view with ParID_ "00000" must include at least RB1 and RB2.
            Assert.Superset(new HashSet<string> { "RB1", "RB2" }, new HashSet<string>(report.GetBTypeAPTotalLinerReport(new GetBTypeAPTotalReportRootObject { EditionName = Edition, DbName = Db, CountNub = "1", ParID_ = "00000" }, 3).Single().BodyList.Select(r => r.BTypeID_)));

            // Receivable detail (ArApType "0") for RB1 from the period start. BeforeTotal is 70,
            // as in the receivable report. Sale 1003 appears as an addition carrying its line's
            // product name; return 1004 and receipt 1005 appear as received amounts, with no
            // product.
            GetStockReport.ARAPTotalList detail = report.GetBTypeARAPTotalDetailList(new BTypeARAPTotalDetailList { EditionName = Edition, DbName = Db, ArApType = "0", BTypeID_ = "RB1", BeginDate = "2026-12-01", STypeID_ = "" }).Single();
            Assert.Equal("70", decimal.Parse(detail.BeforeTotal).ToString("0.##"));
            Assert.Equal(new[] { "1003 红茶 200 0", "1004  0 20", "1005  0 50" }, detail.BodyList.Select(r => r.BillID + " " + r.PTypeName + " " + decimal.Parse(r.AddTotal).ToString("0.##") + " " + decimal.Parse(r.RecTotal).ToString("0.##")));
            // The name comes from employee RE1 on bill 1003.
            Assert.Equal("王五", detail.BodyList[0].ETypeName);

            // Without ArApType, RB1's receivable of 200 comes back; ArApType "1" gives RB2's
            // payable of 180.
            Assert.Equal("200", decimal.Parse((string)Field(report.GetBTypeAPARTotal(new ReqJsonGetBTypeAPARTotal { EditionName = Edition, DbName = Db, BTypeID_ = "RB1" }).ResData, "ApArTotal")).ToString("0.##"));
            Assert.Equal("180", decimal.Parse((string)Field(report.GetBTypeAPARTotal(new ReqJsonGetBTypeAPARTotal { EditionName = Edition, DbName = Db, BTypeID_ = "RB2", ArApType = "1" }).ResData, "ApArTotal")).ToString("0.##"));
            // RV1 has only a receipt of 40, so its receivable is −40, and YpYrTotal is that bill's
            // PreTotal of 25.
            object received = report.GetBTypeAPARTotal(new ReqJsonGetBTypeAPARTotal { EditionName = Edition, DbName = Db, BTypeID_ = "RV1" }).ResData;
            Assert.Equal("-40 25", decimal.Parse((string)Field(received, "ApArTotal")).ToString("0.##") + " " + decimal.Parse((string)Field(received, "YpYrTotal")).ToString("0.##"));
            // ArApType "1" uses RV1's type 66 bill, whose PreTotal 15 becomes YpYrTotal.
            Assert.Equal("15", decimal.Parse((string)Field(report.GetBTypeAPARTotal(new ReqJsonGetBTypeAPARTotal { EditionName = Edition, DbName = Db, BTypeID_ = "RV1", ArApType = "1" }).ResData, "YpYrTotal")).ToString("0.##"));
        }

        [Fact]
        public void B10_assist_stock_by_warehouse_and_by_color_and_size()
        {
            GetFZStockReport report = new GetFZStockReport();
            // Class view with CountNub as a number and page size 5. The warehouses that hold tea,
            // RK1 and RK2, are joined with a comma in KTypeIDs.
            GetFZStockReport.SumGetFZStockAreaReport classes = report.GetFZStockAreaReportList(new GetFZStockAreaReportObject { EditionName = Edition, DbName = Db, CountNub = 1, ParID_ = "R" }, 5).Single();
            GetFZStockReport.GetFZStockAreaReport tea = classes.BodyList[0];
            Assert.Equal("RK1,RK2", tea.KTypeIDs);
            Assert.Equal(21, tea.Qty);
            // Tea per warehouse: RK1 has 10 + 3 + 1 = 14 and RK2 has 5 + 2 = 7.
            Assert.Equal(new[] { "RK1:14", "RK2:7" }, tea.Detail.Select(d => d.KTypeID_ + ":" + decimal.Parse(d.Qty).ToString("0.##")));
            Assert.Equal("61", decimal.Parse(classes.SumTotal).ToString("0.##"));
            // Both classes fit on page 1 of size 5, so page 2 is empty.
            Assert.Empty(report.GetFZStockAreaReportList(new GetFZStockAreaReportObject { EditionName = Edition, DbName = Db, CountNub = 2, ParID_ = "R" }, 5).Single().BodyList);

            // One row per product, colour and size under R0001, where Detail has one entry per
            // warehouse holding it. Red tea (in RK1 and RK2) has 2 entries; each green tea
            // combination has 1.
            GetFZStockReport.SumGetFZStockAreaDetailReport sizes = report.GetFZStockAreaDetailReportList(new GetFZStockAreaDetailReportObject { EditionName = Edition, DbName = Db, CountNub = 1, ParID_ = "R0001" }, 10).Single();
            Assert.Equal(new[] { "R000100001:::2", "R000100002:C1:S1:1", "R000100002:C1:S2:1", "R000100002:C2:S1:1" }, sizes.BodyList.Select(r => r.PTypeID_ + ":" + r.ColorID + ":" + r.SizeID + ":" + r.Detail.Count));
            Assert.Equal(6, sizes.BodyList.Where(r => r.PTypeID_ == "R000100002").Sum(r => r.Qty));
            // All tea together: 15 red + 6 green = 21.
            Assert.Equal(21m, decimal.Parse(sizes.SumQty));
        }

        [Fact]
        public void B10_one_product_by_warehouse_with_its_sizes_grouped_by_color()
        {
            // Green tea alone, grouped first by warehouse and then by colour, with each colour's
            // sizes beneath it.
            ResponseJson response = new GetFZStockReport().GetPTypeStockAreaDetailReport(new ReqJsonGetPTypeStockAreaDetailReport { EditionName = Edition, DbName = Db, PTypeID_ = "R000100002" });
            Assert.Equal("1", response.Success);
            // SumQty comes back as a string: 3 + 1 + 2 = 6.
            Assert.Equal("6", Field(response.ResData, "SumQty"));
            List<object> warehouses = ((IEnumerable)Field(response.ResData, "BodyList")).Cast<object>().ToList();
            Assert.Equal(new[] { "RK1:4", "RK2:2" }, warehouses.Select(w => Field(w, "KTypeID") + ":" + Field(w, "Qty")));
            // RK1 holds only colour C1, in sizes M and L, in that order.
            List<GetFZStockReport.GetPTypeStockAreaDetailReportGroup_Temp> colors = (List<GetFZStockReport.GetPTypeStockAreaDetailReportGroup_Temp>)Field(warehouses[0], "Detail");
            Assert.Equal("C1", colors.Single().ColorID);
            Assert.Equal(new[] { "M", "L" }, colors.Single().ColorDatas.Select(d => d.SizeName));
            // An unknown product gives SumQty "0".
            Assert.Equal("0", Field(new GetFZStockReport().GetPTypeStockAreaDetailReport(new ReqJsonGetPTypeStockAreaDetailReport { EditionName = Edition, DbName = Db, PTypeID_ = "none" }).ResData, "SumQty"));
        }

        [Fact]
        public void B11_latest_buy_and_sale_price_for_a_customer_and_latest_branch_delivery()
        {
            GetPriceTrack track = new GetPriceTrack();
            // RB1's only purchase of red tea is bill 1008 at 12. Of RB1's two sales, the later one
            // (20, discount 0.9) is chosen over the earlier one at 18. RB2's purchase at 3 is not
            // counted.
            GetPriceTrack.PriceTrack price = track.GetPriceTrackOnLine(Db, Edition, "R000100001", "RB1", "", "1").Single();
            Assert.Equal("U1", price.UnitID_);
            Assert.Equal("12", decimal.Parse(price.BuyPrice).ToString("0.##"));
            Assert.Equal("20", decimal.Parse(price.SalePrice).ToString("0.##"));
            Assert.Equal("0.9", decimal.Parse(price.SaleDiscount).ToString("0.##"));
            Assert.Equal("2026-12-02", price.SaleDate);
            // Every RB1 line is on RS1, so asking for RS2 returns no row.
            Assert.Empty(track.GetPriceTrackOnLine(Db, Edition, "R000100001", "RB1", "RS2", "1"));

            // The branch price comes from the type 222 line sent to RS2 at 15.
            ResponseJson send = track.GetBranchPriceTrack(new ReqJsonGetBranchPriceTrack { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001", STypeID_ = "RS2" });
            Assert.Equal("2026-12-07", Field(send.ResData, "SendDate"));
            Assert.Equal("15", decimal.Parse((string)Field(send.ResData, "SendPrice")).ToString("0.##"));
            // RS1 has no such line, so ResData is an object with no properties.
            Assert.Empty(track.GetBranchPriceTrack(new ReqJsonGetBranchPriceTrack { EditionName = Edition, DbName = Db, PTypeID_ = "R000100001", STypeID_ = "RS1" }).ResData.GetType().GetProperties());
        }
    }
}
