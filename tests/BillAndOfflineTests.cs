/*
 * Exercises bill submission, posting and the export to the phone's SQLite database against the
 * shared Test001 account set. Each test seeds rows with Databases.Sql, calls SubmitBill or
 * SQLiteFill, then reads the results back through SQLDBManger.getDbHelper, with State and Stock
 * building the read-back queries. Because every test in the run works on the same Test001, the
 * bill, store and product IDs here do not overlap with those of other test classes. Later asserts
 * in a test rely on the rows left by its earlier steps, so the order of calls matters.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using DBUtility;
using DBUtility.DBManager;
using DBUtility.PhoneInterface;
using Model.JsonClass;
using Xunit;

namespace Tests
{
    /// <summary>S1 bill submission and posting, S2 the phone's offline SQLite database.</summary>
    public class BillAndOfflineTests
    {
        /// <summary>
        /// Account-set database created by Databases; RalmevelSystemData, the system database, is
        /// used below as the wrong target on which submission and posting return false.
        /// </summary>
        private const string Db = "Test001";
        private static readonly SubmitBill submit = new SubmitBill();

        /// <summary>
        /// Returns a bill index row's State as text; it reads Rows[0], so asking for a bill that
        /// does not exist throws instead of returning empty.
        /// </summary>
        private static string State(string bill)
        {
            return SQLDBManger.getDbHelper(Db).Query("SELECT State FROM Belrator_BillIndex WHERE BillNumberID='" + bill + "'").Tables[0].Rows[0][0].ToString();
        }

        [Fact]
        public void S1_bills_of_each_type_are_submitted_given_a_voucher_and_posted()
        {
            // Seeds seven bills that have no voucher yet, so GerVchcodeById gives an empty string
            // before submission.
            Databases.Sql(Db, "INSERT INTO Belrator_BillIndex (BillNumberID, BillType) VALUES ('SB1', 'Sale'), ('SB2', 'CusStockQty'), ('SB3', 'StockCheck'), ('SB4', 'Sale'), ('SB5', 'SendOrder'), ('SB6', 'Buy'), ('SB7', 'PickBill')");
            Assert.Equal("", submit.GerVchcodeById(Db, "SB1"));
            Assert.True(submit.IsSubmitBill(Db, "SB1", "Sale", "FZNetII64"));
            Assert.True(submit.IsSubmitBill(Db, "SB6", "Buy", "FZNetII64"));
            // Sale and Buy submissions draw vouchers from one counter: the Buy submitted right
            // after the Sale gets the next integer, e.g. 41 then 42.
            string first = submit.GerVchcodeById(Db, "SB1");
            Assert.NotEqual("", first);
            Assert.Equal((int.Parse(first) + 1).ToString(), submit.GerVchcodeById(Db, "SB6"));
            // A CusStockQty bill is completed without a voucher, so its code stays empty.
            Assert.True(submit.IsSubmitBill(Db, "SB2", "CusStockQty", "FZNetII64"));
            Assert.Equal("", submit.GerVchcodeById(Db, "SB2"));
            Assert.True(submit.IsSubmitBill(Db, "SB3", "StockCheck", "FZNetII64"));
            // SB4 is stored as Sale but submitted as SaleCheck.
            Assert.True(submit.IsSubmitBill(Db, "SB4", "SaleCheck", "FZNetII64"));
            Assert.True(submit.IsSubmitBill(Db, "SB7", "PickBill", "FZNetII64"));
            // CusStockQty, StockCheck and SaleCheck submissions set State to 3, while PickBill
            // leaves State empty.
            Assert.Equal(new[] { "3", "3", "3", "" }, new[] { "SB2", "SB3", "SB4", "SB7" }.Select(State));
            // The same call against the system database returns false rather than throwing.
            Assert.False(submit.IsSubmitBill("RalmevelSystemData", "SB1", "Sale", "FZNetII64"));

            // With edition FZNetII64 the last argument selects the bill and the other arguments
            // may be empty; posting sets that bill's State to 3.
            Assert.True(submit.FZPosting(Db, "", "", "", "", "FZNetII64", "SB5"));
            Assert.Equal("3", State("SB5"));
            // With edition FZSIIV30 the earlier arguments are filled and the bill ID is left
            // empty, and the call still reports success.
            Assert.True(submit.FZPosting(Db, "B1", first, "U1", "E1", "FZSIIV30", ""));
            Assert.False(submit.FZPosting("RalmevelSystemData", "", "", "", "", "FZNetII64", "SB5"));
            // Posting maps the temporary voucher to the final one: it returns the single index row
            // that held the old code, and afterwards that bill's code reads 900.
            Assert.Equal("SB1", submit.Posting(Db, first, "900").Rows.Cast<DataRow>().Single()["BillNumberID"]);
            Assert.Equal("900", submit.GerVchcodeById(Db, "SB1"));

            // FzGetDaata is true only for a store whose count row has a date; a NULL date (K8) or
            // no row at all (K9) gives false.
            Databases.Sql(Db, "INSERT INTO StockPDState (KTypeID, PDdate, State) VALUES ('K7', '2026-12-01', '0'), ('K8', NULL, '0')");
            Assert.True(submit.FzGetDaata(Db, "K7"));
            Assert.False(submit.FzGetDaata(Db, "K8"));
            Assert.False(submit.FzGetDaata(Db, "K9"));
            // A send-check bill whose comment holds an apostrophe and whose quantities are decimal
            // strings.
            ReqJsonSubmitSendBillCheck check = new ReqJsonSubmitSendBillCheck
            {
                DbName = Db,
                BillIndex = new ReqJsonSubmitSendBillCheck_BillIndex { BillID = "YS1", BillType = "SendCheck", SourceBillID = "SB5", BillDate = "2026-12-06", Comment = "O'K" },
                BillBody = new List<ReqJsonSubmitSendBillCheck_BillBody>
                {
                    new ReqJsonSubmitSendBillCheck_BillBody { PTypeID = "P1", SourceQty = "12.5", CheckQty = "12" },
                    new ReqJsonSubmitSendBillCheck_BillBody { PTypeID = "P2", SourceQty = "3", CheckQty = "2.25" }
                }
            };
            Assert.True(submit.InsertSendCheckBill(check));
            // The apostrophe is stored unchanged.
            Assert.Equal("O'K", SQLDBManger.getDbHelper(Db).GetSingle("SELECT Comment FROM Belrator_SendCheckBillIndex WHERE BillID='YS1'"));
            // Check quantities are stored as numbers: 12 + 2.25 = 14.25.
            Assert.Equal(14.25m, System.Convert.ToDecimal(SQLDBManger.getDbHelper(Db).GetSingle("SELECT SUM(CheckQty) FROM Belrator_SendCheckBillBody WHERE BillID='YS1'")));
            // A non-numeric quantity makes the insert throw FormatException instead of returning
            // false.
            check.BillBody[0].CheckQty = "many";
            Assert.Throws<System.FormatException>(() => submit.InsertSendCheckBill(check));
        }

        /// <summary>
        /// Formats store SK1's stock of a product as "Qty/Total" with at most two decimals, e.g. 10
        /// and 50 give "10/50"; a missing row throws.
        /// </summary>
        private static string Stock(string product)
        {
            DataRow row = SQLDBManger.getDbHelper(Db).Query("SELECT Qty, Total FROM GoodsStocks WHERE KTypeID='SK1' AND PTypeID='" + product + "'").Tables[0].Rows[0];
            return System.Convert.ToDecimal(row[0]).ToString("0.##") + "/" + System.Convert.ToDecimal(row[1]).ToString("0.##");
        }

        [Fact]
        public void S1_posting_writes_the_bill_and_its_lines_into_the_erp_and_moves_the_stock_which_a_stock_check_sets()
        {
            // Starting stock: SP1 has 10 units worth 50 (unit cost 5), SP2 has 2 worth 6 (unit
            // cost 3).
            Databases.Sql(Db, "INSERT INTO GoodsStocks (KTypeID, PTypeID, Qty, Total) VALUES ('SK1', 'SP1', 10, 50), ('SK1', 'SP2', 2, 6)");
            Databases.Sql(Db, "INSERT INTO Belrator_BillIndex (BillNumberID, BillType, BillDate, BTypeID, KTypeID, ETypeID) VALUES ('SH1', 'Sale', '2027-01-12 10:00:00', 'SB1', 'SK1', 'SE1'), ('PH1', 'Buy', '2027-01-13 10:00:00', 'SB2', 'SK1', 'SE1'), ('SC1', 'StockCheck', '2027-01-14', '', 'SK1', 'SE1')");
            Databases.Sql(Db, "INSERT INTO Belrator_BillIndex_List (BillNumberID, PTypeID, PdaQty, PdaPrice) VALUES ('SH1', 'SP1', 4, 8), ('SH1', 'SP2', 1, 7), ('PH1', 'SP1', 5, 6), ('PH1', 'SP3', 2, 4), ('SC1', 'SP1', 9, 0)");
            Assert.True(submit.IsSubmitBill(Db, "SH1", "Sale", "FZNetII64"));
            // Posting with final voucher 7001 returns the one posted row, which carries that
            // voucher.
            Assert.Equal("7001", submit.Posting(Db, submit.GerVchcodeById(Db, "SH1"), "7001").Rows.Cast<DataRow>().Single()["VchCode"].ToString());
            DataRow bill = SQLDBManger.getDbHelper(Db).Query("SELECT VchType, Date, Number, BTypeID, KTypeID, ETypeID, Total FROM DlyNdx WHERE VchCode=7001").Tables[0].Rows.Cast<DataRow>().Single();
            // The header total is quantity times price over the lines: 4×8 + 1×7 = 39.
            Assert.Equal("11 2027-01-12 SH1 SB1 SK1 SE1 39", string.Join(" ", bill.ItemArray.Select(v => v is decimal ? ((decimal)v).ToString("0.##") : v.ToString())));
            // Line totals are 4×8=32 and 1×7=7; cost totals use the average stock cost, 4×5=20 and
            // 1×3=3.
            Assert.Equal(new[] { "SP1 4 32 20", "SP2 1 7 3" }, SQLDBManger.getDbHelper(Db).Query("SELECT PTypeID, Qty, Total, CostTotal FROM Dly WHERE VchCode=7001 ORDER BY PTypeID").Tables[0].Rows.Cast<DataRow>()
                .Select(r => r[0] + " " + System.Convert.ToDecimal(r[1]).ToString("0.##") + " " + System.Convert.ToDecimal(r[2]).ToString("0.##") + " " + System.Convert.ToDecimal(r[3]).ToString("0.##")));
            // The sale removes those costs from stock: SP1 goes from 10/50 to 6/30, SP2 from 2/6
            // to 1/3.
            Assert.Equal(new[] { "6/30", "1/3" }, new[] { Stock("SP1"), Stock("SP2") });

            Assert.True(submit.IsSubmitBill(Db, "PH1", "Buy", "FZNetII64"));
            submit.Posting(Db, submit.GerVchcodeById(Db, "PH1"), "7002");
            Assert.Equal("34", SQLDBManger.getDbHelper(Db).GetSingle("SELECT VchType FROM DlyNdx WHERE VchCode=7002").ToString());
            // The purchase adds at its own price: SP1 gains 5×6=30 to reach 11/60, and SP3, not
            // stocked before, gets a new row 2/8.
            Assert.Equal(new[] { "11/60", "2/8" }, new[] { Stock("SP1"), Stock("SP3") });

            Assert.True(submit.IsSubmitBill(Db, "SC1", "StockCheck", "FZNetII64"));
            // Submitting the stock check alone sets SP1's quantity to 9 at the average cost 60/11,
            // so 9×60/11 ≈ 49.09; SP2, not on the check, keeps 1/3.
            Assert.Equal(new[] { "9/49.09", "1/3" }, new[] { Stock("SP1"), Stock("SP2") });
        }

        [Fact]
        public void S2_a_phone_database_is_filled_from_several_tables_images_as_base64()
        {
            // Builds an empty phone database from Phone.sqlite.sql in the test folder before any
            // fill.
            string file = Path.Combine(Databases.Folder, "phone.db");
            string phone = "Data Source=" + file;
            using (SQLiteConnection connection = new SQLiteConnection(phone))
            {
                connection.Open();
                new SQLiteCommand(File.ReadAllText(Databases.Script("Phone.sqlite.sql")), connection).ExecuteNonQuery();
            }
            // The images are written as raw bytes through Write, so the fills must turn binary
            // columns into text.
            Databases.Sql(Db, "INSERT INTO Belrator_ERight (ETypeID, RightID, RState) VALUES ('S2', 'E1', '1'), ('S2', 'E2', '0')");
            Databases.Sql(Db, "INSERT INTO Belrator_PtypeImage (PtypeID_, NubCount, ImageUrl) VALUES ('S2P', '1', 'u')");
            SQLDBManger.getDbHelper(Db).Write("UPDATE Belrator_PtypeImage SET Image=@image WHERE PtypeID_='S2P'", new byte[] { 1, 2, 3 });
            Databases.Sql(Db, "INSERT INTO Belrator_Sysdata (TypeClass, SysValues, TypeName, FullName, TypeValues, Say, XiWaMaxTime) VALUES ('Print', '1', 'S2Logo', N'标志', 'v', 's', '2026-12-01')");
            SQLDBManger.getDbHelper(Db).Write("UPDATE Belrator_Sysdata SET TypeImage=@image WHERE TypeName='S2Logo'", new byte[] { 4, 5, 6 });
            DbHelperSQL server = SQLDBManger.getDbHelper(Db);

            // The queries rename server columns to the phone table's names and add empty image
            // columns, which the final asserts show end up holding the base64 text of the binary
            // column.
            Assert.True(SQLiteFill.SQLiteDataFill(server, "SELECT ETypeID Etypeid, RightID, RState, '' xiwamaxtime FROM Belrator_ERight WHERE ETypeID='S2'", "Belrator_ERight", phone, "FZNetII64"));
            Assert.True(SQLiteFill.SQLiteDataFill(server, "SELECT Nub, PtypeID_, NubCount, Image ImagesAddress, '' Image FROM Belrator_PtypeImage WHERE PtypeID_='S2P'", "Belrator_PtypeImage", phone, "FZNetII64"));
            Assert.True(SQLiteFill.SQLiteDataFill(server, "SELECT SysID, TypeClass, SysValues, TypeName, FullName, TypeValues, Comment, Say, XiWaMaxTime xiwamaxtime, TypeImage, '' image FROM Belrator_Sysdata WHERE TypeName='S2Logo'", "Belrator_Sysdata", phone, "FZNetII64"));
            // The picture fill adds a second image row for the same product, so two S2P rows are
            // expected below.
            Assert.True(SQLiteFill.SQLitePicDataFill(server, "SELECT Nub, PtypeID_, NubCount, Image ImagesAddress, '' Image, '2026-12-01' xiwamaxtime, '' tag FROM Belrator_PtypeImage WHERE PtypeID_='S2P'", "Belrator_PtypeImage", phone));
            DataTable stocks = new DataTable();
            stocks.Columns.Add("KTypeID_");
            stocks.Columns.Add("Qty", typeof(decimal));
            stocks.Rows.Add("K1", 4.5m);
            stocks.AcceptChanges();
            // The DataTable overload fills the phone table straight from rows built in memory.
            Assert.True(SQLiteFill.SQLiteDataFill(stocks, "GoodsStocks", phone));
            // An unknown target table, or a query lacking the columns the picture fill reads,
            // makes the calls return false rather than throw.
            Assert.False(SQLiteFill.SQLiteDataFill(server, "SELECT RightID FROM Belrator_ERight", "NoSuchTable", phone, "FZNetII64"));
            Assert.False(SQLiteFill.SQLitePicDataFill(server, "SELECT RightID FROM Belrator_ERight", "Belrator_ERight", phone));

            using (SQLiteConnection connection = new SQLiteConnection(phone))
            {
                connection.Open();
                // Both ERight rows arrive, including the one with RState 0.
                Assert.Equal(2L, new SQLiteCommand("SELECT COUNT(*) FROM Belrator_ERight WHERE Etypeid='S2'", connection).ExecuteScalar());
                Assert.Equal(new object[] { "AQID", "AQID" }, new SQLiteCommand("SELECT Image FROM Belrator_PtypeImage WHERE PtypeID_='S2P'", connection).ExecuteReader().Cast<System.Data.Common.DbDataRecord>().Select(r => r[0]).ToArray());
                Assert.Equal(4.5, System.Convert.ToDouble(new SQLiteCommand("SELECT Qty FROM GoodsStocks WHERE KTypeID_='K1'", connection).ExecuteScalar()));
                // Unicode text passes through unchanged and the image column holds the base64 text
                // of bytes 4, 5, 6.
                Assert.Equal("标志 BAUG", new SQLiteCommand("SELECT FullName || ' ' || image FROM Belrator_Sysdata WHERE TypeName='S2Logo'", connection).ExecuteScalar());
            }
        }
    }
}
