/*
 * Continues the back-office checks on the same Test001 rows as BackOfficeTests. Its static
 * constructor first forces that class's seed to run, then adds limit templates, a limit group, an
 * image type and one uploaded site-photo bill with two pictures. Each test drives one area through
 * net, and through s where the editions should differ: limits and rights copying, product groups,
 * users and phones, pickers, attendance and photos, registration, and photo browsing. Outcomes are
 * checked by return values or by reading tables with Rows. Several queries also run on eight tasks
 * at once, and each task must return the same rows.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using DBUtility.DBManager;
using DBUtility.WEBEditionName;
using Model.WebModels;
using Xunit;

namespace Tests
{
    /// <summary>Jobs E9-E16 of the web back office; the products, partners, stores, branches and employees of BackOfficeTests.</summary>
    public class BackOfficeUserTests
    {
        /// <summary>
        /// The "FZNetII64" edition, used for most calls.
        /// </summary>
        private static readonly BaseWEBEditionName net = WEBEditionNameManger.GetPhoneInterfaceVersion("FZNetII64");
        /// <summary>
        /// The "FZSIIV30" edition, called where its results should differ from net's.
        /// </summary>
        private static readonly BaseWEBEditionName s = WEBEditionNameManger.GetPhoneInterfaceVersion("FZSIIV30");
        /// <summary>
        /// Same account set as BackOfficeTests, so the products, employees and users seeded there
        /// are visible here.
        /// </summary>
        private const string Db = "Test001";

        static BackOfficeUserTests()
        {
            // Forces BackOfficeTests' static constructor to run whichever class xUnit starts
            // first, so its rows exist before the inserts below. A static constructor runs at most
            // once, so nothing is inserted twice.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(BackOfficeTests).TypeHandle);
            // L1 has only HeadquartersTag set, while L2 has both tags. E9 and E11 expect s to keep
            // L2 and drop L1, and net to keep both.
            Databases.Sql(Db, "INSERT INTO Belrator_UserLimitModel (LimitID, HeadquartersTag, SelfShopTag) VALUES ('L1', 1, 0), ('L2', 1, 1)");
            // RU1 owns both templates and is the source user for the copies in E9.
            Databases.Sql(Db, "INSERT INTO Belrator_UserLimitMain (LoginID, LimitID, LimitName) VALUES ('RU1', 'L1', 'a'), ('RU1', 'L2', 'b')");
            // T1 and T2 have value 1 and T3 has 0. E9 expects the group to list two entries before
            // anything changes.
            Databases.Sql(Db, "INSERT INTO Belrator_LimitGroupSet (LimitId, LimitName, Sort, LimitType, LimitValue) VALUES ('LG1', 'n1', '1', 'T1', '1'), ('LG1', 'n2', '2', 'T2', '1'), ('LG1', 'n3', '3', 'T3', '0')");
            Databases.Sql(Db, "INSERT INTO Belrator_ImageType (TypelId, Typeusercode, Typename, deleted, isstop) VALUES ('00000', 'XC', N'现场', 0, 0)");
            // Bill B16 of RU2 at branch 0000100002; E16 browses it by customer, employee, image
            // type and date.
            Databases.Sql(Db, "INSERT INTO Belrator_UpLoadImage (BillId, BillDate, BtypeID, ETypeID, StoreID, GPS, Address, DeviceID) VALUES ('B16', '2026-11-05 09:00:00', 'BT16', 'RU2', '0000100002', 'g', N'东街', 'd1')");
            // Picture paths contain a backslash. E16 expects it kept, behind "./", in detail
            // models, and turned into "/" in image lists.
            Databases.Sql(Db, "INSERT INTO Belrator_UpLoadImage_list (BillId, ImgIn, ImageTypeID, Comment, Times) VALUES ('B16', 'p\\1.jpg', '00000', 'c', '2026-11-05 09:01:00'), ('B16', 'p\\2.jpg', '00000', 'c', '2026-11-05 09:02:00')");
        }

        /// <summary>
        /// db defaults to the account set; E15 passes the system database to read registration
        /// tables.
        /// </summary>
        private static DataTable Rows(string sql, string db = Db)
        {
            return SQLDBManger.getDbHelper(db).Query(sql).Tables[0];
        }

        /// <summary>
        /// Reads one column as strings. A DBNull or any non-string value becomes null through as.
        /// </summary>
        private static IEnumerable<string> Column(DataTable table, string name)
        {
            return table.Rows.Cast<DataRow>().Select(r => r[name] as string);
        }

        [Fact]
        public void E9_limits_are_copied_by_the_user_type_of_each_edition_and_base_rights_copied()
        {
            // Copies RU1's two limits to RU2 and returns 2.
            Assert.Equal(2, net.DeleteRALMEVELRights("RU2", "RU1", Db));
            // A login id containing a quote still copies both limits.
            Assert.Equal(2, net.DeleteRALMEVELRights("R'U9", "RU1", Db));
            Assert.Equal(new[] { "L1", "L2" }, Column(Rows("SELECT LimitID FROM Belrator_UserLimitMain WHERE LoginID='RU2'"), "LimitID"));
            // After s copies, RU2 holds only L2, the template whose SelfShopTag is 1. net's copy
            // below restores both.
            s.DeleteWLTRights("RU2", "RU1", Db);
            Assert.Equal(new[] { "L2" }, Column(Rows("SELECT LimitID FROM Belrator_UserLimitMain WHERE LoginID='RU2'"), "LimitID"));
            net.DeleteWLTRights("RU2", "RU1", Db);
            Assert.Equal(2, Rows("SELECT LimitID FROM Belrator_UserLimitMain WHERE LoginID='RU2'").Rows.Count);

            // C2 starts with an old PRight row. After the copy, C2's PRight table holds only C1's
            // row with RState "2", and its KRight table holds C1's right.
            Databases.Sql(Db, "INSERT INTO Belrator_KRight (ETypeID, RightID, RState) VALUES ('C1', '00001', '1'); INSERT INTO Belrator_PRight (ETypeID, RightID, RState) VALUES ('C1', '00000', '2'), ('C2', 'old', '1')");
            net.CopyRALMEVELBasicRights("C2", "C1", Db);
            Assert.Equal("2", Rows("SELECT RState FROM Belrator_PRight WHERE ETypeID='C2'").Rows.Cast<DataRow>().Single()[0]);
            Assert.Equal("00001", Rows("SELECT RightID FROM Belrator_KRight WHERE ETypeID='C2'").Rows[0][0]);
            // The filter is a raw SQL condition appended by the call, hence the leading " and".
            Assert.Equal("张三", net.GetRALMEVELCopyRightsList(" and A.LoginID='RU1'", Db).Rows[0]["FullName"]);

            int count = 0;
            // Page size 10, start 0; only the two entries with value 1 are listed.
            Assert.Equal(2, net.GetLimitGroupSet(10, 0, "LG1", ref count, Db).Rows.Count);
            // Setting T1 to "0" leaves only n2 listed.
            Assert.True(net.UpdateLimitGroupSet("0", "LG1", "1", "T1", Db));
            Assert.Equal(new[] { "n2" }, Column(net.GetLimitGroupSet(10, 0, "LG1", ref count, Db), "LimitName"));
            // The list form sets T1 and T3 to "1", so all three are listed. A page of size 1
            // starting at 2 holds n3, and count reports 3.
            Assert.True(net.UpdateLimitGroupSetList("1", "LG1", "T1,T3", Db));
            Assert.Equal("n3", net.GetLimitGroupSet(1, 2, "LG1", ref count, Db).Rows.Cast<DataRow>().Single()["LimitName"]);
            Assert.Equal(3, count);
            // n4 is flagged Deleted, yet it is listed and counted, raising both to 4.
            Databases.Sql(Db, "INSERT INTO Belrator_LimitGroupSet (LimitId, LimitName, Sort, LimitType, LimitValue, Deleted) VALUES ('LG1', 'n4', '4', 'T4', '1', 1)");
            Assert.Equal(4, net.GetLimitGroupSet(10, 0, "LG1", ref count, Db).Rows.Count);
            Assert.Equal(4, count);

            Assert.Equal("0", net.IsUserPower(Db));
            // A page of 100 covers every user, so the row count equals the reported count.
            DataTable users = net.GetRALMEVELUserRightsList(0, 100, ref count, Db);
            Assert.Equal(count, users.Rows.Count);
            Assert.Equal("张三", users.Select("LID='RU1'")[0]["FULLNAME"]);
        }

        [Fact]
        public void E10_product_groups_are_checked_for_repeats_and_given_products_once()
        {
            // The check gives false while neither code nor name is taken. After G10 is added, it
            // gives true for another code with the same name.
            Assert.False(net.InsertCheckPtypeCode("G10", "组10", Db));
            Assert.True(net.AddPtypeGroup("G10", "组10", "c", Db));
            Assert.True(net.InsertCheckPtypeCode("X", "组10", Db));
            int count = 0;
            string id = (string)net.GetPtypeGroup(100, 0, ref count, Db).Select("PtypeCode='G10'")[0]["Id"];
            // Editing group id with its own code and name is not reported as a repeat.
            Assert.False(net.EditCheckPtypeCode(id, "G10", "组10", Db));
            Assert.True(net.EditPtypeGroup(id, "G11", "组11", "c2", Db));
            // Class 00001 in the set adds both of its products, so two rows are listed. Adding the
            // class again is refused.
            Assert.True(net.AddPtypeGroupSet(id, "00001,1", Db));
            Assert.False(net.AddPtypeGroupSet(id, "00001,1", Db));
            Assert.Equal(2, net.GetPtypeGroupSet(id, 10, 0, ref count, Db).Rows.Count);
            // Removing product 0000100001 leaves only 0000100002 in the set. Adding the class
            // again then succeeds and restores the removed product.
            Assert.True(net.DelPtypeGroupSet(id, "0000100001", Db));
            Assert.Equal("0000100002", net.GetPtypeGroupSet(id, 10, 0, ref count, Db).Rows.Cast<DataRow>().Single()["TypeId"]);
            Assert.True(net.AddPtypeGroupSet(id, "00001,1", Db));
            // A raw row naming class 00002, whose PType row is marked Deleted.
            Databases.Sql(Db, "INSERT INTO Belrator_PtypeGroupSet (PtypeId, TypeId) VALUES ('" + id + "', '00002')");
            // A page of size 1 starting at 1 holds one row. count stays 2 although three rows now
            // name the group, so the row for 00002 is not counted.
            Assert.Equal(2, net.GetPtypeGroupSet(id, 1, 1, ref count, Db).Rows.Count + 1);
            Assert.Equal(2, count);
            Assert.True(net.DelPtypeGroup(id, Db));
            Assert.Empty(net.GetPtypeGroup(100, 0, ref count, Db).Select("PtypeCode='G11'"));
        }

        [Fact]
        public void E11_users_are_created_stopped_bound_to_a_phone_updated_and_deleted()
        {
            Assert.Equal(0, net.RepeatLoginID("N11", Db));
            // "new" makes a user with a fresh LoginID and returns 2. The id is then read back by
            // LoginCode, along with Num for the delete at the end.
            Assert.Equal(2, net.NewOrUpdateUser("new", "N11", "", "新用户", "pw", "0000100001,张三", "1", "c", Db, "08:00-18:00", "2", "1"));
            Assert.Equal(1, net.RepeatLoginID("N11", Db));
            DataRow user = Rows("SELECT LoginID, Num FROM Belrator_User WHERE LoginCode='N11'").Rows[0];
            string id = (string)user["LoginID"];
            Assert.Equal(1, Rows("SELECT * FROM Belrator_UserRight WHERE RightID='" + id + "'").Rows.Count);
            // "0" hides the user from the login-user list and "1" brings it back. The
            // "OnlineVerification" mode with "1" leaves loginset at "0".
            net.OnlineVerificationAndRevOrStop("0", id, "RevOrStop", Db);
            Assert.Empty(net.GetLoginUserList(Db).Select("TypeID_='" + id + "'"));
            net.OnlineVerificationAndRevOrStop("1", id, "RevOrStop", Db);
            Assert.Single(net.GetLoginUserList(Db).Select("TypeID_='" + id + "'"));
            net.OnlineVerificationAndRevOrStop("1", id, "OnlineVerification", Db);
            Assert.Equal("0", Rows("SELECT loginset FROM Belrator_User WHERE LoginID='" + id + "'").Rows[0][0]);

            Databases.Sql(Db, "INSERT INTO Belrator_RegisterUser (Guid, Imie, UsePeople, Virtual, Deleted) VALUES ('G11', 'IMEI11', 'u', '', 0)");
            // Binding copies the IMEI of registered phone G11 into the user, and it shows as
            // BINDINGPNONEMODE.
            Assert.True(net.updateBindingPnoneMode(id, "G11", Db));
            Assert.Equal("IMEI11", net.GetisstopUserRegister(id, "", Db).Select("GUID='G11'")[0]["BINDINGPNONEMODE"]);
            Assert.True(net.delBindingPnoneMode(id, Db));

            // L1 is a seeded template, while LX names none.
            Databases.Sql(Db, "INSERT INTO Belrator_UserLimitMain (LoginID, LimitID) VALUES ('" + id + "', 'L1'), ('" + id + "', 'LX')");
            // net's update moves the user to the second employee and keeps only L1 of its two
            // limits.
            net.NewOrUpdateUser("update", "N11", id, "改名", "pw2", "0000100002,李四", "1", "c", Db, "", "0", "0");
            Assert.Equal("0000100002", net.GetUserListMore("1", "改名", "", Db).Rows.Cast<DataRow>().Single()["TypeID_"]);
            Assert.Equal(new[] { "L1" }, Column(Rows("SELECT LimitID FROM Belrator_UserLimitMain WHERE LoginID='" + id + "'"), "LimitID"));
            // The same update through s drops L1 as well, leaving the user no limits.
            s.NewOrUpdateUser("update", "N11", id, "改名", "pw2", "0000100002,李四", "1", "c", Db, "", "0", "0");
            Assert.Empty(Rows("SELECT LimitID FROM Belrator_UserLimitMain WHERE LoginID='" + id + "'").Rows);
            // Login names containing a quote are created by both editions. DataTable.Select needs
            // the quote doubled to find them.
            Assert.Equal(2, s.NewOrUpdateUser("new", "N12", "", "O'Neil", "pw", "0000100001,张三", "1", "", Db, "", "0", "0"));
            Assert.Single(net.GetUserDataTable(Db).Select("LoginName='O''Neil'"));
            Assert.Equal(2, net.NewOrUpdateUser("new", "N13", "", "D'Arcy", "pw", "0000100001,张三", "1", "", Db, "", "0", "0"));
            Assert.Single(net.GetUserDataTable(Db).Select("LoginName='D''Arcy'"));
            // The list is sorted before comparing, so the test does not depend on the order the
            // call returns.
            Assert.Equal(new[] { "0000100001", "0000100002" }, net.GetUserList(Db).Rows.Cast<DataRow>().Select(r => (string)r["TypeID"]).OrderBy(t => t));

            // The user is removed by LoginID and Num, after which its LoginCode is free again.
            Assert.True(net.DeleteUserRights(id, (int)user["Num"], Db) > 0);
            Assert.Equal(0, net.RepeatLoginID("N11", Db));
            // Two ids made one after the other through the two generators differ; CreateNewID is
            // reached by casting net to FZNetII64.
            Assert.NotEqual(net.GenerateId(), ((FZNetII64)net).CreateNewID());
        }

        [Fact]
        public void E12_pickers_page_and_count_partners_stores_branches_and_employees()
        {
            // A partner marked Deleted; every count below expects it left out.
            Databases.Sql(Db, "INSERT INTO BType (TypeID, ParID, SonNum, UserCode, FullName, Deleted) VALUES ('00009', '00000', 0, 'K09', N'删商行', 1)");
            // The fourth argument is a row offset, not a page number: size 2 from 0 gives 00001
            // and 00002, and size 2 from 2 gives 00003.
            Assert.Equal(new[] { "00001", "00002" }, Column(net.GetcustomerSelect("", "", 2, 0, "", Db), "TypeID_"));
            Assert.Equal(new[] { "00003" }, Column(net.GetcustomerSelect("", "", 2, 2, "", Db), "TypeID_"));
            // Search kind "2" matches by name, and the row carries its area's name.
            Assert.Equal("东区", net.GetcustomerSelect("2", "乙", 10, 0, "", Db).Rows.Cast<DataRow>().Single()["Area"]);
            Assert.Equal(3, net.GetcustomerSelect("", "", "", Db));
            Assert.Equal(1, net.GetcustomerSelect("2", "乙", "", Db));
            // Size 10 from offset 2 gives 00003 alone, while the count overload reports all three
            // partners.
            Assert.Equal(new[] { "00003" }, Column(net.GetBackcustomerSelect(10, 2, "00002", Db), "TypeID_"));
            Assert.Equal(3, net.GetBackcustomerSelect("00002", Db));

            // From offset 1, stores 00002 and 99999 remain, and search kind "1" with S02 finds
            // that store by code.
            Assert.Equal(new[] { "00002", "99999" }, Column(net.GetStore("", "", 10, 1, "", Db), "typeId"));
            Assert.Equal("00002", net.GetStore("1", "S02", 10, 0, "", Db).Rows.Cast<DataRow>().Single()["typeId"]);
            Assert.Equal(3, net.GetStoreCount("", "", "", Db));
            Assert.Equal(1, net.GetStoreCount("2", "总", "", Db));
            Assert.Equal(new[] { "00002" }, Column(net.GetStoreBack(1, 1, "00001", Db), "typeId"));
            Assert.Equal(3, net.GetStoreCountBack("00001", Db));

            // Size 1 from offset 1 holds the second branch, 0000100002.
            Assert.Equal(new[] { "0000100002" }, Column(net.GetBranch("", "", 1, 1, "", Db), "typeId"));
            Assert.Equal(2, net.GetBranchCount("", "", "", Db));
            Assert.Equal(1, net.GetBranchCount("2", "一", "", Db));
            Assert.Equal(2, net.GetBranchBack(10, 0, "0000100001", Db).Rows.Count);
            Assert.Equal(2, net.GetBranchCountBack("0000100001", Db));

            // Group 00001 lists its two employees; kind "1" with a name part finds the first one's
            // code, Y01.
            Assert.Equal(2, net.GetEmployeeList("", "", "00001", Db).Rows.Count);
            Assert.Equal("Y01", net.GetEmployeeList("1", "张", "", Db).Rows.Cast<DataRow>().Single()["UserCode"]);
            Assert.Equal("0000100002", net.GetOriginatorSList("1", "李", Db).Rows.Cast<DataRow>().Single()["TYPEID"]);
        }

        [Fact]
        public void E13_attendance_stay_photo_queries_sign_images_holidays_and_company_place()
        {
            // Store id 00001 names the store seeded in BackOfficeTests.
            Databases.Sql(Db, "INSERT INTO Belrator_UserSignData (LoginID, StoreID, SignTime, SignOutTime, Longitude, Latitude) VALUES ('RU1', '00001', '2026-12-01 08:00:50', '2026-12-01 09:30:10', '120.1', '30.2')");
            DataRow sign = net.GetAttendanceStatLat("RU1", "2026-12-01", Db).Rows.Cast<DataRow>().Single();
            // The sign-in lasts from 08:00:50 to 09:30:10, 89 minutes 20 seconds, yet 90 is
            // expected. BtypeName holds the name of store 00001.
            Assert.Equal(90, System.Convert.ToInt32(sign["Residence"]));
            Assert.Equal("总仓", sign["BtypeName"]);
            // StoreID here is branch 0000100001; the list below shows that branch's name as
            // CusName.
            Databases.Sql(Db, "INSERT INTO Belrator_UpLoadImage (BillId, BillDate, BtypeID, ETypeID, StoreID) VALUES ('B13', '2026-10-03 09:00:00', 'BT13', 'RU1', '0000100001')");
            Databases.Sql(Db, "INSERT INTO Belrator_UpLoadImage_list (BillId, ImgIn, ImageTypeID) VALUES ('B13', 'a.jpg', '00000'), ('B13', 'b.jpg', '00000')");
            // A range covering the bill with RU1, BT13 and type 00000 gives its two pictures. A
            // later start date with no other filter gives none.
            Assert.Equal(2, net.GetPhotoQueryUrl("2026-10-01", "2026-10-31", "RU1", "BT13", "00000", "", Db).Rows.Count);
            Assert.Empty(net.GetPhotoQueryUrl("2026-12-01", "", "", "", "", "", Db).Rows);
            int count = 0;
            // The bill comes back as one row with Num "2", its picture count, and count reports 1.
            DataRow photo = net.GetPhotoQueryList("2026-10-01", "2026-10-31", "RU1", "0000100001", "", "", 10, 0, ref count, Db).Rows.Cast<DataRow>().Single();
            Assert.Equal(1, count);
            Assert.Equal("2", photo["Num"]);
            Assert.Equal("总部", photo["CusName"]);
            Assert.Equal("现场", photo["Typename"]);
            // Eight tasks run the same query at once, each with its own count, and every one must
            // find the single bill.
            Assert.All(Enumerable.Range(0, 8).Select(i => Task.Run(() => { int n = 0; return net.GetPhotoQueryList("2026-10-01", "2026-10-31", "RU1", "0000100001", "", "", 10, 0, ref n, Db).Rows.Count; })).ToArray(), t => Assert.Equal(1, t.Result));

            // Image2 is empty.
            Databases.Sql(Db, "INSERT INTO Belrator_UserKaoqin (LoginID, SignType, Date, Image1, Image2, Image3) VALUES ('RU1', '1', '2026-12-01', 'i1', '', 'i3')");
            DataTable images = net.GetInOutImg("RU1", "2026-12-01", "1", Db);
            // Only non-empty images come back, Image3 before Image1, and each is labelled by its
            // SignType.
            Assert.Equal(new[] { "i3", "i1" }, Column(images, "src"));
            Assert.Equal("签到", images.Rows[0]["alt"]);
            // A row of defaults gets a new Num. Taking the maximum Num finds that row, and the
            // delete reports one row.
            Databases.Sql(Db, "INSERT INTO Belrator_UserKaoqinDate DEFAULT VALUES");
            Assert.Equal(1, net.DelHolidayData(Rows("SELECT MAX(Num) FROM Belrator_UserKaoqinDate").Rows[0][0].ToString(), Db));
            // Saving the place twice keeps a single settings row holding the last value.
            Assert.True(net.UpdateLatitudeLongitude(Db, "120.1,30.2"));
            Assert.True(net.UpdateLatitudeLongitude(Db, "121.5,31.2"));
            Assert.Equal("121.5,31.2", Rows("SELECT KaoqinCompanyLat FROM Belrator_UserKaoqinSet").Rows.Cast<DataRow>().Single()[0]);
        }

        [Fact]
        public void E15_registration_records_are_read_and_kept_and_a_trial_stays_a_trial()
        {
            // Registration rows live in this separate system database, not in the account set.
            const string system = "RalmevelSystemData";
            // With no Belrator_Data row the status is empty; after one is added it reads as the
            // trial text.
            Assert.Equal("", net.GetIfRegister(Db));
            Databases.Sql(system, "INSERT INTO Belrator_Data (PCHardWareInfo, FirstStartTime, IsStop, Virtual) VALUES ('PC1', '2026-12-01', '0', '')");
            Assert.Equal("试用期", net.GetIfRegister(Db));
            Assert.True(net.GetRegister(Db));
            Assert.Equal("PC1", net.GetDataBy("", Db).Rows[0][0]);
            Assert.Equal("PC1", net.GetRegisteList("", Db).Rows[0]["PCHardWareInfo"]);
            // Setting a user count of 5 leaves RegisterEndTime null, and the status stays the
            // trial text.
            Assert.True(net.UpdateWltdata(new Model.Belrator_Register { Pchardware = "PC1", RegisterUsercount = "5", IsStop = "0" }, "", Db));
            Assert.Equal("5", net.GetRegisteList("", Db).Rows[0]["RegisterUsercount"]);
            Assert.Equal(System.DBNull.Value, net.GetUserLife("", Db).Rows[0]["RegisterEndTime"]);
            Assert.Equal("试用期", net.GetIfRegister(Db));

            Assert.Equal("", net.GetTijiao(Db));
            // The same registration is sent twice, yet one ImieInfo row is expected, so the second
            // call changes that row.
            Assert.True(net.UpdateRegisterData("1", "U-1", "PC1", "C1", "公司", "省", "市", "人", "tel", "5", "pay", "v7", "", Db));
            Assert.True(net.UpdateRegisterData("1", "U-1", "PC1", "C1", "公司", "省", "市", "人", "tel", "5", "pay", "v7", "", Db));
            Assert.Equal(1, Rows("SELECT * FROM Belrator_ImieInfo", system).Rows.Count);
            // GetTijiao reads "" with no record, "0" after submitting, "1" after DelImieInfo, and
            // "0" again after Updatep. The status stays the trial text throughout.
            Assert.Equal("0", net.GetTijiao(Db));
            Assert.Equal("U-1", net.GetRegisterIDIstop("", Db).Rows[0][0]);
            Assert.True(net.UpdateGetRegisterID("C1", "新公司", "省", "市", "1", "人", "tel", "5", "pay", "v7", "U-1", "", Db));
            Assert.Equal("新公司", net.GetAllRegisterInfo("", Db).Rows[0]["company"]);
            Assert.True(net.SaveRegSoftware("C1", "又一公司", "省", "市", "1", "人", "tel", "5", "pay", "v7", "U-1", "", Db));
            Assert.True(net.DelImieInfo("PC1", "U-1", "", Db));
            Assert.Equal("1", net.GetTijiao(Db));
            Assert.True(net.Updatep("1", "U-1", "PC1", "C1", "公司", "省", "市", "人", "tel", "5", "pay", "v7", "", Db));
            Assert.Equal("0", net.GetTijiao(Db));
            Assert.Equal("试用期", net.GetIfRegister(Db));

            int before = net.GetUserRegisterCount("", Db);
            // Device G15 counts as registered once user RU2 is bound to its IMEI.
            Databases.Sql(Db, "INSERT INTO Belrator_RegisterUser (Guid, Imie, UserName, PhoneType, Virtual, Deleted) VALUES ('G15', 'IMEI15', N'王五', 'P40', '', 0)");
            Databases.Sql(Db, "UPDATE Belrator_User SET BindingPnoneMode='IMEI15' WHERE LoginID='RU2'");
            Assert.Equal(before + 1, net.GetUserRegisterCount("", Db));
            // "1" takes the device out of the count, and the lookup by name part and a P4
            // phone-type prefix still finds it. "0" restores it.
            Assert.True(net.LeavingorRestong("G15", "1", "", Db));
            Assert.Equal(before, net.GetUserRegisterCount("", Db));
            DataRow device = net.GetLoginData("", "王", "P4", "", "", Db).Rows.Cast<DataRow>().Single();
            Assert.Equal("恢复", device["deleted1"]);
            Assert.True(net.LeavingorRestong("G15", "0", "", Db));
            Assert.True(net.UpdateUserUpID("G15", "UP1", "", Db));
            Assert.Equal("UP1", net.GetLoginData("IMEI15", "", "", "", "", Db).Rows[0]["UpID"]);
            // Unbinding by IMEI removes the device and clears RU2's BindingPnoneMode to an empty
            // string.
            Assert.True(net.UpdateOne("IMEI15", "", Db));
            Assert.Empty(net.GetLoginData("IMEI15", "", "", "", "", Db).Rows);
            Assert.Equal("", Rows("SELECT BindingPnoneMode FROM Belrator_User WHERE LoginID='RU2'").Rows[0][0]);
            // The first call finds devices to delete; the second finds none and returns false.
            Assert.True(net.DelAllRegisterUser("", Db));
            Assert.False(net.DelAllRegisterUser("", Db));
        }

        [Fact]
        public void E16_site_photos_are_browsed_by_customer_employee_type_and_date_by_day_or_month()
        {
            // Each filter is raw SQL on the query's own aliases. FullName holds the branch name,
            // then the user's LoginName (ru2), then the image type name, then the bill's day.
            Assert.Single(net.GetDataByCus(" and list.StoreID='0000100002'", Db).Select("FullName='一店'"));
            Assert.Equal("ru2", net.GetDataByEmp(" and u.etypeid='RU2'", Db).Rows[0]["FullName"]);
            Assert.Equal("现场", net.GetDataByImgType(" and u.ImageTypeID='00000'", Db).Rows[0]["FullName"]);
            Assert.Equal("2026-11-05", net.GetDataByDate(" and u.BillId='B16'", Db).Rows[0]["FullName"]);

            // "today" groups by day and "month" by year-month, as billdate shows. Detail paths
            // keep the backslash behind "./".
            Belrator_UpimageModel day = net.GetDataByCusDetail("0000100002", "today", "stockname", Db).Single();
            Assert.Equal("2026-11-05", day.billdate);
            Assert.Equal(new[] { "./p\\1.jpg", "./p\\2.jpg" }, day.Lupimage.Select(d => d.ImgIn));
            Assert.Equal("2026-11", net.GetDataByEmpDetail("RU2", "month", "emporename", Db).Single().billdate);
            Assert.Equal("现场", net.GetDataByTypeDetail("00000", "week", "ptypetype", Db).Single().Lupimage[0].typename);
            List<Belrator_UpimageDetaModel> byDate = net.GetDataByDateDetail("2026-11-05", "today", "imagetime", Db).Single().Lupimage;
            Assert.Equal(2, byDate.Count);
            // Eight tasks read the same detail at once and each must see both pictures.
            Assert.All(Enumerable.Range(0, 8).Select(i => Task.Run(() => net.GetDataByDateDetail("2026-11-05", "today", "imagetime", Db).Single().Lupimage.Count)).ToArray(), t => Assert.Equal(2, t.Result));
            // Picture times are given to the minute.
            Assert.Equal("现场 ru2 2026-11-05 09:01 东街", byDate[0].typename + " " + byDate[0].loginname + " " + byDate[0].times + " " + byDate[0].address);

            // Image lists drop "./" and turn the backslash into "/".
            Assert.Equal(new[] { "p/1.jpg", "p/2.jpg" }, Column(net.GetImageByCusDETAIL("BT16", "today", Db), "src"));
            Assert.Equal("2026-11", net.GetImageByEmpDetail("RU2", "month", Db).Rows[0]["billdate"]);
            Assert.Equal(2, net.GetImageByDateDetail("2026-11-05", "today", Db).Rows.Count);
            // Each pair is a key and its grouping kind; every one reaches the two pictures of B16.
            foreach (string[] page in new[] { new[] { "0000100002", "stockname" }, new[] { "RU2", "emporename" }, new[] { "00000", "ptypetype" }, new[] { "2026-11-05", "imagetime" } })
            {
                Assert.Equal(2, net.GetPhotoDetailDataUrl(page[0], "today", page[1], Db).Rows.Count);
            }
            // Picture numbers come from RefreshImage. Deleting picture num of type 00000 leaves
            // only p/2.jpg.
            string num = net.RefreshImage(Db).Select("ImageTypeID='00000'")[0]["num"].ToString();
            Assert.Equal(1, net.DeleteImage("00000", num, Db));
            Assert.Equal(new[] { "p/2.jpg" }, Column(net.GetImageByTypeDetail("00000", "today", Db), "src"));
        }
    }
}
