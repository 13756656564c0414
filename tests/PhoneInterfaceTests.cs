/*
 * Exercises the phone-facing data layer that PhoneInterfaceManger returns for the FZNetII64
 * edition, running it against the Test001 database. The tests cover customer edits, sign-ins and
 * distances, location sign-ins, photo uploads, product images, bill download state, user powers
 * and limit clauses, WeChat report access, the day report, notices and stocktaking state. A static
 * constructor seeds shared rows once. The tests then call methods on one shared interface object
 * and check results from the returned tables or read them back directly through Rows. Several
 * tests insert more rows as they go, so their expectations rest on the seeded data plus their own
 * inserts.
 */
using System;
using System.Data;
using System.Linq;
using DBUtility.DBManager;
using DBUtility.PhoneInterface;
using Model;
using Model.JsonClass;
using Xunit;

namespace Tests
{
    public class PhoneInterfaceTests
    {
        /// <summary>
        /// One instance serves all tests in the class, so values that GetUserPower stores on it,
        /// such as BNum, carry over from one call to the next.
        /// </summary>
        private static readonly BasePhoneInterface phone = PhoneInterfaceManger.getPhoneInterfaceVersion("FZNetII64");

        /// <summary>
        /// Runs once before the class is first used, so the seeded customers, branch, products,
        /// users and reference rows exist for every test and are not reinserted per test.
        /// </summary>
        static PhoneInterfaceTests()
        {
            // The ZtUnique value that P9 reads back.
            Databases.Sql("Test001", "INSERT INTO Belrator_Sysdata (TypeName, TypeValues) VALUES ('ZtUnique', 'Z-42')");
            // Two notices with different times let P6 check that the newer one is listed first.
            Databases.Sql("Test001", "INSERT INTO Belrator_ManageNotice (NoticeTitle, Content, Time, EmployeeName) VALUES ('old', 'x', '2026-01-01', 'e'), ('new', 'y', '2026-06-01', 'e')");
            // Priorities 1 and 5 let P6 check that the higher-priority promotion comes first.
            Databases.Sql("Test001", "INSERT INTO Belrator_ManagePromotion (ContentTitle, Content, Time, Priority) VALUES ('low', 'x', '2026-01-01', 1), ('high', 'y', '2026-01-01', 5)");
            // Priorities 3 and 9 put ink ahead of pen in the recommended list.
            Databases.Sql("Test001", "INSERT INTO Belrator_ManageRecommended (FullName, Price, Time, Priority) VALUES ('pen', 2.5, '2026-01-01', 3), ('ink', 7, '2026-01-01', 9)");
            // K1 with state '0' and K2 with state '1' on the same day give P9 one true and one
            // false stocktaking answer.
            Databases.Sql("Test001", "INSERT INTO StockPDState (KTypeID, PDdate, State) VALUES ('K1', '2026-12-01', '0'), ('K2', '2026-12-01', '1')");
            // PB1 and PB2 carry user codes P01 and P02; P1 gives PB1 the code P02, which already
            // belongs to PB2, to provoke the "repeat" result.
            Databases.Sql(Db, "INSERT INTO BType (TypeID, ParID, UserCode, FullName) VALUES ('PB1', 'PB', 'P01', N'客户一'), ('PB2', 'PB', 'P02', N'客户二')");
            Databases.Sql(Db, "INSERT INTO Branch (BranchID, ParId, FullName) VALUES ('PBR1', 'PBR', N'南店')");
            Databases.Sql(Db, "INSERT INTO PType (TypeID, ParID, FullName) VALUES ('PP1', 'PP', N'甲品'), ('PP2', 'PP', N'乙品')");
            // PU1 and PU2 share SysType '1' while PU3 has '8'; the TypeID_ values PE1 to PE3 are
            // what GetTypeidByLid returns and what sign-ins use as EmployeeID.
            Databases.Sql(Db, "INSERT INTO Belrator_User (LoginID, LoginName, PassWord, SysType, TypeID_, Comment) VALUES ('PU1', 'pu1', 'p', '1', 'PE1', 'boss'), ('PU2', 'pu2', 'p', '1', 'PE2', 'staff'), ('PU3', 'pu3', 'p', '8', 'PE3', '')");
            // Gives PU1 a right over PU2, which is why the user lists for PU1 in P3 and P7 contain
            // exactly PU1 and PU2.
            Databases.Sql(Db, "INSERT INTO Belrator_UserRight (LoginID, RightID) VALUES ('PU1', 'PU2')");
            // The image type 00044 that P4 attaches photos to and looks up by id.
            Databases.Sql(Db, "INSERT INTO Belrator_ImageType (TypelId, Typeusercode, Typename, deleted, isstop) VALUES ('00044', 'HJ', N'货架', 0, 0)");
        }

        private const string Db = "Test001";

        /// <summary>
        /// Returns the first table of an ad-hoc query on the test database, so tests can check what
        /// a call wrote without going through the interface.
        /// </summary>
        private static DataTable Rows(string sql)
        {
            return SQLDBManger.getDbHelper(Db).Query(sql).Tables[0];
        }

        [Fact]
        public void P1_customer_changes_are_inserted_then_updated_audited_and_written_to_the_customer()
        {
            // No change row exists for PB1 yet, so the existence check stays false until the first
            // upload below creates one.
            Assert.False(phone.UpdateCustomerifexists(Db, "PB1"));
            Assert.True(phone.UploadData(Db, "PB1", "PU1", "旧址", "新址", "搬迁", "张", "138", "i1", "", "", "120.1", "30.2", "5", "L1", "客户一", "0571", "PFJ1", "LSSJ1"));
            Assert.True(phone.UpdateCustomerifexists(Db, "PB1"));
            // This second upload passes an empty first image and a new second image; the row read
            // back next keeps the stored first image instead of blanking it.
            Assert.True(phone.UploadData(Db, "PB1", "PU1", "旧址", "新址2", "搬迁", "张", "138", "", "i2", "", "120.1", "30.2", "5", "L1", "客户一", "0571", "PFJ1", "LSSJ1"));
            // Single asserts that the upload followed by the update left one image row for PB1,
            // not two.
            DataRow images = phone.GetData(Db, "PB1").Rows.Cast<DataRow>().Single();
            Assert.Equal(new object[] { "i1", "i2", "" }, images.ItemArray);
            Assert.Equal("新址2", Rows("SELECT NewAddress FROM Belrator_UpdateCustomer WHERE Btypeid='PB1'").Rows[0][0]);
            // Records an audited change for PB2 with a final argument of "1"; the Checkzt column
            // read back next is expected to hold that same "1".
            Assert.True(phone.UpdateCustomerinsertdatashenhe(Db, "PFJ1", "PB2", "PU1", "a", "b", "r", "p", "m", "", "", "", "", "", "", "", "PU1", "客户二", "1"));
            Assert.Equal("1", Rows("SELECT Checkzt FROM Belrator_UpdateCustomer WHERE Btypeid='PB2'").Rows[0][0]);

            // The user code P02 already belongs to PB2, so the call is expected to be refused with
            // "repeat" instead of writing PB1.
            Assert.Equal("repeat", phone.fzUploadData(Db, "FZNetII64", "PB1", "PU1", "", "", "", "", "", "", "PFJ1", "P02", "", ""));
            // With PB1's own code P01 the update succeeds and writes the address, contacts, name,
            // NamePY and branch that are read back from BType below.
            Assert.Equal("true", phone.fzUploadData(Db, "FZNetII64", "PB1", "PU1", "东路1号", "王", "139", "客户一号", "0571", "c", "RetailPrice", "P01", "KHYH", "PBR1"));
            // A call that fills only the price type and branch still returns "true", and the
            // read-back below shows that its empty fields did not overwrite the previous call's
            // values.
            Assert.Equal("true", phone.fzUploadData(Db, "FZNetII64", "PB1", "PU1", "", "", "", "", "", "", "PFJ1", "", "", "PBR1"));
            DataRow customer = Rows("SELECT Address, Tel2, Person, Tel1, FullName, NamePY, BranchID, UpdateTag FROM BType WHERE TypeID='PB1'").Rows[0];
            Assert.Equal(new object[] { "东路1号", "139", "王", "0571", "客户一号", "KHYH", "PBR1", 2 }, customer.ItemArray);
            // Single shows that the last call's price type replaced the earlier RetailPrice
            // assignment instead of adding a second distribution row.
            Assert.Equal("PFJ1", Rows("SELECT PriceTypeid FROM BtypeDistribute WHERE BtypeId='PB1'").Rows.Cast<DataRow>().Single()[0]);
            Assert.True(phone.insertnewbtypeid(Db, "PB1", "L1", "PU1"));
            Assert.True(phone.savedata(Db, "PB1", "120.1", "30.2"));
            // Saving empty coordinates after real ones still returns true, yet exactly one
            // Latitude row for PB1 remains.
            Assert.True(phone.savedata(Db, "PB1", "", ""));
            Assert.Equal(1, Rows("SELECT * FROM Belrator_Latitude WHERE Btypeid='PB1'").Rows.Count);
        }

        [Fact]
        public void P2_a_sign_in_is_found_for_its_day_timed_measured_and_counted()
        {
            // This sign-in carries its own mileage of 1.5 and between-time of 30, and those are
            // the values the day totals below add up.
            Belrator_Signing signing = new Belrator_Signing { EmployeeID = "PE1", BtypeId = "PB2", Time = "2026-12-10 08:00:00", latitude = "30.0", longitude = "120.0", QianType = "1", Mileage = "1.5", BetweenTime = "30", LoadTime = "10" };
            // False until the add below stores a sign-in for that day.
            Assert.False(phone.TodayExists(Db, signing));
            Assert.True(phone.BelratorSigningAdd(Db, signing) > 0);
            Assert.True(phone.TodayExists(Db, signing));
            Belrator_Signing later = new Belrator_Signing { EmployeeID = "PE1", BtypeId = "PB2", Time = "2026-12-10 08:30:00", latitude = "30.1", longitude = "120.0" };
            // From the stored 08:00 sign-in to this 08:30 one gives 30 minutes.
            Assert.Equal("30", phone.GetBetweenTime(Db, later));
            // A customer with no earlier sign-in yields "0" instead of the 60 minutes since the
            // PB2 sign-in.
            Assert.Equal("0", phone.GetBetweenTime(Db, new Belrator_Signing { EmployeeID = "PE1", BtypeId = "PB9", Time = "2026-12-10 09:00:00" }));
            Assert.Equal("0", phone.GetLoadTime(Db, later));
            // A different employee's row, timed between the two PE1 sign-ins and a full degree of
            // latitude away, checks that the distance is measured from PE1's own earlier point.
            Databases.Sql(Db, "INSERT INTO Belrator_Signing (EmployeeID, Time, Latitude, Longitude, Mileage) VALUES ('PE9', '2026-12-10 08:20:00', '31.0', '120.0', '9')");
            string[] distance = phone.GetDstance(Db, later);
            // Going from 30.0 to 30.1 degrees of latitude at equal longitude is a tenth of a
            // degree, about 11131.9 metres; measuring from the PE9 row would give roughly 100 km
            // instead.
            Assert.Equal(11131.9, double.Parse(distance[0]), 1);
            // The second value is the first plus the 1.5 mileage stored on the previous sign-in,
            // making it a running total.
            Assert.Equal(double.Parse(distance[0]) + 1.5, double.Parse(distance[1]), 6);
            Assert.False(phone.TodayendtimeExists(Db, later));
            Assert.True(phone.AddBtypeSign(Db, "PE1", "PB2", "29.6", "西路"));
            // After failing for the fixed sign-in day, the end-time check is expected to succeed
            // for a Time taken from DateTime.Now, the day AddBtypeSign ran.
            Assert.True(phone.TodayendtimeExists(Db, new Belrator_Signing { EmployeeID = "PE1", Time = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") }));
            // Rows of the list carry the customer's FullName alongside the sign-in.
            Assert.Equal("客户二", phone.BelratorSigningGetList(Db, "EmployeeID='PE1'").Tables[0].Rows[0]["FullName"]);
            // The one sign-in with mileage is the only row on that day, so the totals equal its
            // own 1.5 and 30.
            DataRow total = phone.GetSignTotalDatadal(Db, "2026-12-10", "2026-12-10", "PE1", "").Rows[0];
            Assert.Equal(1.5m, Convert.ToDecimal(total["Mileage"]));
            Assert.Equal(30m, Convert.ToDecimal(total["BetweenTime"]));

            // obligate holds a clock time here; the update below changes it to 19:00.
            Belrator_SignCount count = new Belrator_SignCount { EmployeeID = "PE1", Time = "2026-12-10", obligate = "18:00" };
            Assert.False(phone.BelratorSignCountExists(Db, count));
            int id = phone.Belrator_SignCountAdd(Db, count);
            Assert.True(phone.BelratorSignCountExists(Db, count));
            // GetMaxId, given the column name Num, is expected to return the same identity that
            // Belrator_SignCountAdd returned.
            Assert.Equal(id, phone.GetMaxId(Db, "PE1", "2026-12-10", "Num"));
            Assert.True(phone.BelratorSignCountUpdate(Db, "PE1", "2026-12-10", "19:00"));
            Assert.Equal("19:00", Rows("SELECT obligate FROM Belrator_SignCount WHERE Num=" + id).Rows[0][0]);
        }

        [Fact]
        public void P2_distance_between_two_points_in_metres()
        {
            // One degree of longitude at the equator; precision 6 requires the returned value to
            // equal 111319.5 to six decimal places, not merely to the metre.
            Assert.Equal(111319.5, BasePhoneInterface.GetDistance(0, 0, 0, 1), 6);
            // Identical points give exactly zero.
            Assert.Equal(0, BasePhoneInterface.GetDistance(30, 120, 30, 120));
        }

        [Fact]
        public void P3_location_sign_ins_are_counted_for_the_day_for_the_user_and_those_under_them()
        {
            // PU2 signs in at branch PBR1, whose name comes back as StoreName in the per-type
            // query below.
            Assert.True(phone.UserSignIn(new UserBaiduSignObject { DbName = Db, LoginID = "PU2", BranchID = "PBR1", DeviceID = "d", Longitude = "120", Latitude = "30", Address = "南街", Comment = "" }));
            // Only PU2's sign-ins for the current day are counted, so the count is one.
            Assert.Equal(1, phone.GetUserSignInToDay(new GetBaiduSignBySignTypeRootObject { DbName = Db, LoginID = "PU2" }).Rows[0]["SignCount"]);
            string today = DateTime.Now.ToString("yyyy-MM-dd");
            // Listing for PU1 with type "2" covers PU1 and the user PU1 has rights over, each with
            // that day's count; OrderBy makes the comparison independent of row order.
            DataTable users = phone.GetUserSignDataUserList(Db, today, "PU1", "2");
            Assert.Equal(new[] { "PU1:0", "PU2:1" }, users.Rows.Cast<DataRow>().Select(r => r["UserID"] + ":" + r["SignCounts"]).OrderBy(x => x));
            // The bounds span the whole current day; Single fails if more than one type "2"
            // sign-in of PU2 matches.
            DataRow sign = phone.GetBaiduSignBySignType(Db, today + " 00:00:00", today + " 23:59:59", "PU2", "2").Rows.Cast<DataRow>().Single();
            Assert.Equal("南店", sign["StoreName"]);
            Assert.Equal("pu2", sign["LoginName"]);
        }

        [Fact]
        public void P4_photos_are_uploaded_listed_by_date_and_type_and_deleted()
        {
            // The bill id is the key for both the header row and its image-list rows.
            Assert.False(phone.UploadImageExists(Db, "PB-1"));
            int id = phone.UploadImageAdd(Db, new UploadImage { BillID = "PB-1", BranchID = "PBR1", BillDate = "2026-12-05 10:00:00", ETypeID = "PU2", GPS = "g", Address = "a", DeviceID = "d", Comment = "", Deleted = "0" });
            Assert.True(id > 0);
            // The next header gets the following identity value; Single below confirms that only
            // PB-1 reaches the photo list.
            Assert.Equal(id + 1, phone.UploadImageAdd(Db, new UploadImage { BillID = "PB-0", Deleted = "1" }));
            Assert.True(phone.UploadImageExists(Db, "PB-1"));
            // The first list insert's return value is not checked; the second must be positive.
            phone.UploadImagelistAdd(Db, new UploadImage_list { BillID = "PB-1", ImgIn = "a.jpg", ImageTypeid = "00044", Times = "2026-12-05 10:00:01", Deleted = "0" });
            Assert.True(phone.UploadImagelistAdd(Db, new UploadImage_list { BillID = "PB-1", ImgIn = "b.jpg", ImageTypeid = "00044", Times = "2026-12-05 10:00:01", Deleted = "0" }) > 0);
            Assert.True(phone.UpLoadImagelistExists(Db, "PB-1"));
            Assert.Equal("货架", phone.GetImageTypeById(Db, "00044").Rows[0]["Typename"]);
            // Both images of PB-1 fold into one row with their names comma-joined in insertion
            // order, plus PBR1's branch name.
            DataRow photo = phone.GetPhotoList("PU1", Db, "2026-12-01", "2026-12-31", "00044", "", "", "0").Rows.Cast<DataRow>().Single();
            Assert.Equal("a.jpg,b.jpg", photo["ImgIn"]);
            Assert.Equal("南店", photo["BranchName"]);
            // A range before the upload date finds nothing.
            Assert.Empty(phone.GetPhotoList("PU1", Db, "2026-11-01", "2026-11-30", "", "", "", "0").Rows);
            // Asked as PU2 with PU1 in the sixth argument, the list is expected to be empty, while
            // PB-1 carries ETypeID PU2.
            Assert.Empty(phone.GetPhotoList("PU2", Db, "2026-12-01", "2026-12-31", "", "PU1", "", "0").Rows);
            // Image rows are removed before their header; deleting the header a second time then
            // reports false because nothing matched.
            Assert.True(phone.UpLoadImagelistDelete(Db, "PB-1"));
            Assert.True(phone.UploadImageDelete(Db, "PB-1"));
            Assert.False(phone.UploadImageExists(Db, "PB-1"));
            Assert.False(phone.UploadImageDelete(Db, "PB-1"));
        }

        [Fact]
        public void P5_product_images_per_product_and_download_state_of_bills()
        {
            // The rows go in reverse NubCount order so the read-back can show sorting by NubCount.
            Databases.Sql(Db, "INSERT INTO Belrator_PtypeImage (PtypeID_, NubCount, ImageUrl, XiWaMaxTime) VALUES ('PP1', '2', 'u2', '2026-12-01'), ('PP1', '1', 'u1', '2026-12-01')");
            // As the assertions below expect, table 1 holds PP1's images and table 2 holds PP2's,
            // in the order of the comma-separated list.
            DataSet images = phone.GetPtypeImageList(new GetPTypeImageList { DbName = Db, PTypeID_ = "PP1,PP2" });
            Assert.Equal(new[] { "u1", "u2" }, images.Tables[1].Rows.Cast<DataRow>().Select(r => (string)r["ImageUrl"]));
            // The column is read as xiwamaxtime; a DataRow lookup by name falls back to a
            // case-insensitive match.
            Assert.Equal("2026-12-01", images.Tables[1].Rows[0]["xiwamaxtime"]);
            // PP2 has no images yet still gets one row, with a null ImageUrl.
            Assert.Equal(DBNull.Value, images.Tables[2].Rows.Cast<DataRow>().Single()["ImageUrl"]);
            Assert.Equal(2, phone.GetPtypeImages(Db, "PP1").Rows.Count);

            GetCheckDownLoadState state = new GetCheckDownLoadState { DbName = Db, BillNumberID = "D1,D2", BillItem = "Sale", BillType = "11", LoginID = "PU1" };
            Assert.True(phone.GetCheckDownLoadState(state));
            // Repeating the identical call must also succeed.
            Assert.True(phone.GetCheckDownLoadState(state));
            // State rows stay at one per bill number across both calls, while the expected 4
            // detail rows equal two bills times two calls.
            Assert.Equal(2, Rows("SELECT * FROM Belrator_BillCheckFillState").Rows.Count);
            Assert.Equal(4, Rows("SELECT * FROM Belrator_BillCheckFillDetail").Rows.Count);
        }

        [Fact]
        public void P7_user_powers_turn_into_limit_clauses_that_filter_rows()
        {
            string p = "", b = "", k = "", a = "", s = "", e = "";
            // Without the UserPower setting, each of the six flags comes back "1".
            phone.GetUserPower(Db, "PU1", ref p, ref b, ref k, ref a, ref s, ref e);
            Assert.Equal("111111", p + b + k + a + s + e);
            // Turns on the UserPower setting, gives PU1 a product right on 00000 with state 2 and
            // a customer right on PB2 with state 1.
            Databases.Sql(Db, "INSERT INTO Belrator_Sysdata (TypeName, TypeValues) VALUES ('UserPower', N'是'); INSERT INTO Belrator_PRight (ETypeID, RightID, RState) VALUES ('PU1', '00000', '2'); INSERT INTO Belrator_BRight (ETypeID, RightID, RState) VALUES ('PU1', 'PB2', '1')");
            // The finally block removes the setting again, because all tests share the one
            // database and later power lookups must see it off.
            try
            {
                phone.GetUserPower(Db, "PU1", ref p, ref b, ref k, ref a, ref s, ref e);
                // Now only the product flag stays "1"; the customer flag turns "0", and the four
                // flags with no rights rows at all also come back "0".
                Assert.Equal("100000", p + b + k + a + s + e);
                // This overload keeps the powers on the shared instance, and the three-argument
                // GetLimitSqlStr calls below read them from there.
                phone.GetUserPower(Db, "PU1");
                // Full product access produces no clause.
                Assert.Equal("", phone.GetLimitSqlStr("t.TypeID", "PNum", "PU1"));
                // The returned clause is appended after the WHERE condition and leaves only PB2 of
                // the PB customers.
                string where = phone.GetLimitSqlStr("t.TypeID", "BNum", "PU1");
                Assert.Equal(new[] { "PB2" }, Rows("SELECT TypeID FROM BType t WHERE TypeID LIKE 'PB%' " + where).Rows.Cast<DataRow>().Select(r => r[0]));
                // Login 00000 gets no restriction.
                Assert.Equal("", phone.GetLimitSqlStr("t.TypeID", "BNum", "00000"));
                // The four-argument form with "0" returns a clause placed right after FROM that
                // again narrows BType to PB2; with "1" it returns nothing.
                string join = phone.GetLimitSqlStr("0", "BNum", "t.TypeID", "PU1");
                Assert.Equal(new[] { "PB2" }, Rows("SELECT t.TypeID FROM BType t " + join).Rows.Cast<DataRow>().Select(r => r[0]));
                Assert.Equal("", phone.GetLimitSqlStr("1", "BNum", "t.TypeID", "PU1"));
                // Loading the powers for 00000 sets BNum on the shared instance back to "1".
                phone.GetUserPower(Db, "00000");
                Assert.Equal("1", phone.BNum);
            }
            finally
            {
                Databases.Sql(Db, "DELETE FROM Belrator_Sysdata WHERE TypeName='UserPower'");
            }
            // Each comma-separated value becomes a LIKE prefix test joined by OR, and a single
            // quote is doubled so that O'R stays one literal.
            Assert.Equal("AND (  t.TypeID LIKE '001%' OR t.TypeID LIKE 'O''R%' ) ", phone.StrConverToWhereLikes("t.TypeID", "001,O'R"));
            // A blank value list yields an empty string.
            Assert.Equal("", phone.StrConverToWhereLikes("OR", "t.TypeID", " "));
            // Values become a quoted IN list with their quotes doubled.
            Assert.Equal(" AND t.TypeID  IN ('a','b''c')", phone.StrConverToWhereIN("t.TypeID", "a,b'c"));

            Databases.Sql(Db, "INSERT INTO Belrator_UserLimitMain (LoginID, LimitID, Main) VALUES ('PU1', 'Sign', 1), ('PU1', 'Photo', 0)");
            // A named limit returns just that row; an empty name returns both rows.
            Assert.Equal(new[] { "Sign" }, phone.GetUserLimits(Db, "PU1", "Sign").Rows.Cast<DataRow>().Select(r => r["LimitType"]));
            Assert.Equal(2, phone.GetUserLimits(Db, "PU1", "").Rows.Count);
            // PU1 sees itself and PU2 through the UserRight row.
            Assert.Equal(new[] { "PU1", "PU2" }, phone.GetJurisdictionalUserList(new ReqBaseJson { DbName = Db, LoginID = "PU1" }).Rows.Cast<DataRow>().Select(r => (string)r["UserID"]).OrderBy(x => x));
            Assert.Equal("PE1", phone.GetTypeidByLid(Db, "PU1"));
            // An unknown login gives an empty string.
            Assert.Equal("", phone.GetTypeidByLid(Db, "nobody"));
            Databases.Sql(Db, "INSERT INTO Belrator_AutoSignSet (LoginID) VALUES ('PU2')");
            // The AutoSignSet row shows up as the signloginid column of the user query.
            Assert.Equal("PU2", phone.GetBelrator_User(Db, "a.LoginID='PU2'").Rows[0]["signloginid"]);
            Databases.Sql(Db, "INSERT INTO Belrator_BillName (BillType, TypeName, Type) VALUES ('Sale', N'销售单', '0'), ('Buy', N'进货单', '1'), ('Other', N'其他', '0')");
            // The third argument picks a set of bill types ("1" gives Sale and Other, "2" gives
            // Sale and Buy), and the fifth filters by TypeName so that only Buy is found; these
            // sequence comparisons also fix the order.
            Assert.Equal(new[] { "Sale", "Other" }, phone.GetBillTypeList(Db, "PU1", "", "1", "").Rows.Cast<DataRow>().Select(r => r["BillType"]));
            Assert.Equal(new[] { "Sale", "Buy" }, phone.GetBillTypeList(Db, "PU1", "", "2", "").Rows.Cast<DataRow>().Select(r => r["BillType"]));
            Assert.Equal("Buy", phone.GetBillTypeList(Db, "PU1", "", "", "进货单").Rows.Cast<DataRow>().Single()["BillType"]);
        }

        [Fact]
        public void P7_audit_bills_are_read_as_their_business_kind()
        {
            // For AuditBill the kind follows from the bill type: an order maps to OrderBill, a
            // notice to NoticeBill and a plain sale to DraftBill.
            Assert.Equal("OrderBill", phone.ConverAuditToIsBusiness("AuditBill", "SaleOrder"));
            Assert.Equal("NoticeBill", phone.ConverAuditToIsBusiness("AuditBill", "BuyBackNotice"));
            Assert.Equal("DraftBill", phone.ConverAuditToIsBusiness("AuditBill", "Sale"));
            // A first argument other than AuditBill, here OrderBill, comes back unchanged.
            Assert.Equal("OrderBill", phone.ConverAuditToIsBusiness("OrderBill", "Sale"));
        }

        [Fact]
        public void P8_wechat_users_see_the_reports_their_limits_open_and_the_day_report()
        {
            // Links WeChat id WX1 to PU1; WX2 stays unlinked.
            Databases.Sql(Db, "INSERT INTO Belrator_UserWeChat (WeChatID, LoginID) VALUES ('WX1', 'PU1')");
            Databases.Sql(Db, "INSERT INTO Belrator_UserLimit (TypeID_, LimitType, LimitValue) VALUES ('PU1', 'TodayData', '1'), ('PU1', 'PTypeStock', '0'), ('PU1', 'Other', '1')");
            Assert.Equal("PU1", phone.GetUserList(Db, "WX1").Rows[0]["LoginID"]);
            // returnvalue is "true" only for a report whose limit value is '1'; a '0' limit or an
            // unlinked WeChat id gives "false".
            Assert.Equal("true", phone.GetListWeChat(Db, "TodayData", "WX1").returnvalue);
            Assert.Equal("false", phone.GetListWeChat(Db, "PTypeStock", "WX1").returnvalue);
            Assert.Equal("false", phone.GetListWeChat(Db, "TodayData", "WX2").returnvalue);
            // Three limit rows are seeded and two rows are expected; an unlinked id returns null,
            // not an empty table.
            Assert.Equal(2, phone.GetALLListWeChat(Db, "WX1").Rows.Count);
            Assert.Null(phone.GetALLListWeChat(Db, "WX2"));

            // S3 lies outside the queried range.
            Databases.Sql(Db, "INSERT INTO Belrator_BillIndex (BillNumberID, BillType, BillDate, LoginID, LoginName, PayMoney) VALUES ('S1', 'Sale', '2026-12-03 10:00:00', 'PU1', 'pu1', 8), ('S2', 'SaleBack', '2026-12-04 10:00:00', 'PU1', 'pu1', 0), ('S3', 'Sale', '2026-11-04 10:00:00', 'PU1', 'pu1', 5)");
            Databases.Sql(Db, "INSERT INTO Belrator_BillIndex_List (BillNumberID, PdaQty, PdaPrice) VALUES ('S1', 2, 5), ('S1', 1, 2.5), ('S2', 1, 3), ('S3', 1, 1)");
            DataTable report = phone.GetToDayReport(Db, "2026-12-01", "2026-12-31");
            // qty counts bills, as the SaleBack row shows: S2 is one bill with one line of 1 × 3.
            // The CollectionBill row has qty 0 and takes its 8 from the PayMoney of S1. The
            // ordinal sort puts upper-case names before saleorsaleorder.
            Assert.Equal(new[] { "CollectionBill:0:8", "SaleBack:1:3", "saleorsaleorder:1:13" }, report.Rows.Cast<DataRow>().Select(r => r["billtype"] + ":" + Convert.ToInt32(r["qty"]) + ":" + Convert.ToInt32(r["total"])).OrderBy(x => x, StringComparer.Ordinal));
        }

        [Fact]
        public void P6_notices_newest_first_promotions_and_recommendations_by_priority()
        {
            // The newest notice comes first; an empty filter lists all notices, while a condition
            // string narrows them.
            Assert.Equal("new", phone.ManageNoticeGetList("Test001", "").Rows[0]["NoticeTitle"]);
            Assert.Equal(1, phone.ManageNoticeGetList("Test001", "NoticeTitle='old'").Rows.Count);
            // Priority 5 ranks above priority 1.
            Assert.Equal("high", phone.ManagePromotionGetList("Test001", "").Rows[0]["ContentTitle"]);
            System.Data.DataRow first = phone.ManageRecommendedGetList("Test001", "").Rows[0];
            // Priority 9 ranks above priority 3, and the price comes back as decimal 7.
            Assert.Equal("ink", first["FullName"]);
            Assert.Equal(7m, first["Price"]);
        }

        [Fact]
        public void P9_account_set_id_and_stocktaking_state()
        {
            Assert.Equal("Z-42", phone.ZtUnique("Test001"));
            // State '0' on that day gives true; state '1' gives false, and so does a day with no
            // row.
            Assert.True(phone.StockPDState("Test001", "K1", "2026-12-01"));
            Assert.False(phone.StockPDState("Test001", "K2", "2026-12-01"));
            Assert.False(phone.StockPDState("Test001", "K1", "2026-12-02"));
        }
    }
}
