/*
 * Drives back-office calls of two editions, looked up by name through WEBEditionNameManger,
 * against account set Test001. Results are checked through return values and by reading the
 * written tables directly with Rows. The static constructor seeds the price types, products,
 * partners, stores, branches, accounts, employees and users once, before the class is first used.
 * Each test then adds its own rows under keys of its own (PR1, PIC1, T1, G8 and the like), because
 * all tests share the one database Db and see each other's rows.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using DBUtility.DBManager;
using DBUtility.WEBEditionName;
using Model.WebModels;
using Xunit;

namespace Tests
{
    /// <summary>Jobs E2-E13 of the web back office on account set Test001.</summary>
    public class BackOfficeTests
    {
        /// <summary>
        /// The edition for "FZNetII64"; most checks run against it.
        /// </summary>
        private static readonly BaseWEBEditionName net = WEBEditionNameManger.GetPhoneInterfaceVersion("FZNetII64");
        /// <summary>
        /// The edition for "FZSIIV30"; tests call it beside net where the two editions should give
        /// different results.
        /// </summary>
        private static readonly BaseWEBEditionName s = WEBEditionNameManger.GetPhoneInterfaceVersion("FZSIIV30");
        /// <summary>
        /// Account-set name passed to every call and to Databases.Sql. BackOfficeUserTests uses the
        /// same name, so it reads the rows seeded here.
        /// </summary>
        private const string Db = "Test001";

        /// <summary>
        /// A static constructor runs at most once, so these inserts are not repeated when several
        /// tests, or BackOfficeUserTests, use the class.
        /// </summary>
        static BackOfficeTests()
        {
            // LSSJ1 and PFJ1 are of kinds S and B; JJ and ZDSJ are of kinds K and D. E2 expects
            // net to return the first pair in table 0 and the second pair in table 1.
            Databases.Sql(Db, "INSERT INTO PriceType (PriceTypeID, DisplayName, Type, SortLevel) VALUES ('LSSJ1', N'零售价', 'S', 1), ('PFJ1', N'批发价', 'B', 2), ('JJ', N'进价', 'K', 3), ('ZDSJ', N'最低售价', 'D', 4)");
            // Only PFJ1 is entered here. E2 expects s to list LSSJ1 alone in its first table,
            // while net lists both LSSJ1 and PFJ1.
            Databases.Sql(Db, "INSERT INTO Belrator_PriceTypeEnabled (PriceType) VALUES ('PFJ1')");
            // Product class 00001 has the two products P001 and P002. Class 00002 is marked
            // Deleted. E5 expects three rows from each product tree, not four.
            Databases.Sql(Db, "INSERT INTO PType (TypeID, ParID, Leveal, SonNum, SonCount, UserCode, FullName, NamePy, POrder, Deleted) VALUES ('00001', '00000', 1, 2, 2, 'C1', N'饮料', 'YL', 1, 0), ('0000100001', '00001', 2, 0, 0, 'P001', N'可乐', 'KL', 2, 0), ('0000100002', '00001', 2, 0, 0, 'P002', N'雪碧', 'XB', 3, 0), ('00002', '00000', 1, 0, 0, 'X9', N'已删', 'YS', 4, 1)");
            // Three partners, all in area A1. E12 in BackOfficeUserTests pages through them two at
            // a time.
            Databases.Sql(Db, "INSERT INTO BType (TypeID, ParID, Leveal, SonNum, UserCode, FullName, Area, Deleted) VALUES ('00001', '00000', 1, 0, 'K01', N'甲商行', 'A1', 0), ('00002', '00000', 1, 0, 'K02', N'乙商行', 'A1', 0), ('00003', '00000', 1, 0, 'K03', N'丙商行', 'A1', 0)");
            // Gives area A1 a name, so partner pickers can show it; E12 reads it back as the Area
            // column.
            Databases.Sql(Db, "INSERT INTO AreaType (TypeID, FullName) VALUES ('A1', N'东区')");
            // Three stores, 00001, 00002 and 99999. E12 pages over them, and E13 uses 00001 as the
            // store of a sign-in.
            Databases.Sql(Db, "INSERT INTO Stock (TypeID, ParID, Leveal, SonNum, SonCount, UserCode, FullName, Deleted) VALUES ('00001', '00000', 0, 0, 0, 'S01', N'总仓', 0), ('00002', '00000', 0, 0, 0, 'S02', N'分仓', 0), ('99999', '00000', 0, 0, 0, 'S99', N'虚仓', 0)");
            // Branch 0000100001 is of type 1 and 0000100002 of type 7. Photo tests use their ids
            // as store ids.
            Databases.Sql(Db, "INSERT INTO Branch (BranchID, BranchType, ParId, SonNum, UserCode, FullName) VALUES ('0000100001', 1, '00000', 0, 'B01', N'总部'), ('0000100002', 7, '00000', 0, 'B02', N'一店')");
            // Account 0000100003 is the child of account 00001. E8 sets a right on the child and
            // reads it back by asking for the parent 00001.
            Databases.Sql(Db, "INSERT INTO ATYPE (TypeID, ParID, Leveal, SonNum, UserCode, FullName, BranchID) VALUES ('00001', '00000', 0, 1, 'A01', N'现金', '0000100001'), ('0000100003', '00001', 1, 0, 'A02', N'银行', '0000100001')");
            // Group 00001 holds the two employees, who belong to different branches.
            Databases.Sql(Db, "INSERT INTO Employee (TypeId, ParId, Leveal, SonNum, SonCount, UserCode, FullName, Comment, BranchId) VALUES ('00001', '00000', 0, 2, 2, 'G01', N'销售部', '', '0000100001'), ('0000100001', '00001', 1, 0, 0, 'Y01', N'张三', 'c1', '0000100001'), ('0000100002', '00001', 1, 0, 0, 'Y02', N'李四', 'c2', '0000100002')");
            // Both employees get a LoginUser row.
            Databases.Sql(Db, "INSERT INTO LoginUser (ETypeID) VALUES ('0000100001'), ('0000100002')");
            // RU1 and RU2 are bound to the two employees through TypeID_. RX has an empty TypeID_
            // and a LoginName equal to the second employee's name; E7 expects SetProducer to fill
            // it in.
            Databases.Sql(Db, "INSERT INTO Belrator_User (LoginID, LoginCode, LoginName, PassWord, SysType, TypeID_) VALUES ('RU1', 'R1', 'ru1', 'p', '1', '0000100001'), ('RU2', 'R2', 'ru2', 'p', '1', '0000100002'), ('RX', 'RX', N'李四', 'p', '1', '')");
        }

        /// <summary>
        /// Runs raw SQL on Db through the same helper the editions are given, and returns the first
        /// table of the result.
        /// </summary>
        private static DataTable Rows(string sql)
        {
            return SQLDBManger.getDbHelper(Db).Query(sql).Tables[0];
        }

        [Fact]
        public void E2_price_types_and_price_rights_checked_one_by_one_or_all_and_copied()
        {
            // Table 0 of the result holds kinds S and B, and table 1 holds kinds K and D, as
            // seeded.
            DataSet types = net.GetGrapPriceTypes(Db);
            Assert.Equal(new[] { "LSSJ1", "PFJ1" }, types.Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["PriceTypeID"]));
            Assert.Equal(new[] { "JJ", "ZDSJ" }, types.Tables[1].Rows.Cast<DataRow>().Select(r => (string)r["PriceTypeID"]));
            Assert.Equal(new[] { "LSSJ1" }, s.GetGrapPriceTypes(Db).Tables[0].Rows.Cast<DataRow>().Select(r => (string)r["PriceTypeID"]));
            // Before any right is saved for PR1, every listed price type reads IsCheck -1.
            Assert.All(net.GetRALMEVELPriceRightsList("PR1", Db).Rows.Cast<DataRow>(), r => Assert.Equal(-1, r["IsCheck"]));
            // With mode "AllCheck" the list is passed as well; only the plain update that follows
            // decides what the test reads back.
            net.UpdateRALMEVELPriceRights("PR1", new List<ReqUserPriceLimits> { new ReqUserPriceLimits { PriceType = "PFJ1", PriceName = "批发价" } }, "AllCheck", Db);
            // PFJ1 is sent with IsCheck "0". The dictionary below expects it back as -1, the same
            // value as a right never saved.
            net.UpdateRALMEVELPriceRights("PR1", new List<ReqUserPriceLimits> { new ReqUserPriceLimits { PriceType = "RetailPrice", PriceName = "零售价", IsCheck = "1" }, new ReqUserPriceLimits { PriceType = "PFJ1", IsCheck = "0" } }, "", Db);
            Dictionary<string, int> rights = net.GetRALMEVELPriceRightsList("PR1", Db).Rows.Cast<DataRow>().ToDictionary(r => (string)r["PriceType"], r => (int)r["IsCheck"]);
            // 88881 and RetailPrice are listed although neither is a seeded price type, so the
            // keys of this list do not come from the PriceType rows alone.
            Assert.Equal(new Dictionary<string, int> { { "RetailPrice", 1 }, { "PFJ1", -1 }, { "88881", -1 } }, rights);
            // The three-argument overload copies PR1's rights to PR2; the row read first for PR2
            // is RetailPrice.
            net.UpdateRALMEVELPriceRights("PR2", "PR1", Db);
            Assert.Equal("RetailPrice", Rows("SELECT PriceType FROM Belrator_UserPriceLimit WHERE LoginID='PR2'").Rows[0][0]);
        }

        [Fact]
        public void E3_product_pictures_are_added_listed_and_renumbered_when_one_is_deleted()
        {
            // Real files under Databases.Folder, so the test can check that deleting or replacing
            // a picture also removes its file.
            string[] files = Enumerable.Range(1, 4).Select(i => Path.Combine(Databases.Folder, "pic" + i + ".jpg")).ToArray();
            foreach (string file in files) File.WriteAllText(file, "x");
            // Pictures get the numbers 1 to 3 for product PIC1.
            for (int i = 0; i < 3; i++) net.AddPtypeImage("PIC1", (i + 1).ToString(), files[i], Db);
            // The existence check gives 1 for picture 2, which was added, and 0 for picture 9,
            // which was not.
            Assert.Equal(new[] { 1, 0 }, new[] { net.IfCommoditiesImagesExists("PIC1", "2", Db), net.IfCommoditiesImagesExists("PIC1", "9", Db) });
            // Replaces the stored bytes of picture 1 and reports one row changed.
            Assert.Equal(1, net.UpdateCommoditiesImages("PIC1", "1", new byte[] { 1, 2, 3 }, Db));
            Assert.Equal(new byte[] { 1, 2, 3 }, Rows("SELECT Image FROM Belrator_PtypeImage WHERE PtypeID_='PIC1' AND NubCount='1'").Rows[0][0]);
            Assert.Equal(files[1], net.GetPhotosList("2", "PIC1", Db).Rows[0]["ImageUrl"]);
            // Deleting picture 1 removes its file and renumbers the rest: the wall then shows
            // numbers 1 and 2 for files[1] and files[2].
            Assert.True(net.DeleteCommoditiesPhotoes("PIC1", "1", Db));
            Assert.False(File.Exists(files[0]));
            DataTable wall = net.GetPhotosWallList("PIC1", Db);
            Assert.Equal(new[] { "1", "2" }, wall.Rows.Cast<DataRow>().Select(r => (string)r["NubCount"]));
            Assert.Equal(new[] { files[1], files[2] }, wall.Rows.Cast<DataRow>().Select(r => (string)r["ImageUrl"]));
            // After the new picture is added, the wall still holds two pictures: files[1], then
            // numbered 1, is gone from the table and from disk, and files[3] follows files[2].
            Assert.True(net.NewCommoditiesPhotoes("PIC1", files[3], Db) > 0);
            Assert.False(File.Exists(files[1]));
            Assert.Equal(new[] { files[2], files[3] }, net.GetPhotosWallList("PIC1", Db).Rows.Cast<DataRow>().Select(r => (string)r["ImageUrl"]));
        }

        [Fact]
        public void E4_seal_pictures_fill_the_next_free_place()
        {
            // Only "UploadMainImage" exists before the first call.
            Databases.Sql(Db, "INSERT INTO Belrator_DealersSysdata (TypeName, FullName) VALUES ('UploadMainImage', 'main')");
            // Place 1 writes to a row named "UploadMainImage1", while place 2 below writes to the
            // seeded "UploadMainImage". Each call reports one row.
            Assert.Equal(1, net.UpdateSeal(new byte[] { 7 }, "1", 1, Db));
            Assert.Equal(new byte[] { 7 }, Rows("SELECT TypeImage FROM Belrator_DealersSysdata WHERE TypeName='UploadMainImage1'").Rows[0][0]);
            Assert.Equal(1, net.UpdateSeal(new byte[] { 8 }, "1", 2, Db));
            Assert.Equal(new byte[] { 8 }, Rows("SELECT TypeImage FROM Belrator_DealersSysdata WHERE TypeName='UploadMainImage'").Rows[0][0]);
            // UpdateImage3 adds the third row; three rows are expected in all.
            Assert.Equal(1, net.UpdateImage3(new byte[] { 9 }, Db));
            Assert.Equal(3, Rows("SELECT TypeName FROM Belrator_DealersSysdata").Rows.Count);
        }

        [Fact]
        public void E5_products_are_paged_searched_and_given_units_and_stock_standards()
        {
            int count = 0;
            // Page 0 of size 1 in class 00001 holds the first product, and count reports both
            // products of the class.
            DataTable page = net.GetCommoditiesInfo(0, 1, ref count, "00001", "00001", "", "", Db);
            Assert.Equal(2, count);
            Assert.Equal("0000100001", Assert.Single(page.Rows.Cast<DataRow>())["TYPEID_"]);
            Assert.Equal("0000100002", net.GetCommoditiesInfo(1, 1, ref count, "00001", "00001", "", "", Db).Rows[0]["TYPEID_"]);
            // The search text matches the product name, giving code P002.
            Assert.Equal("P002", net.GetCommoditiesInfo(0, 10, ref count, "", "", "", "雪", Db).Rows[0]["USERCODE"]);
            Assert.Equal(3, net.GetRALMEVELCommoditiesTreeList(Db).Rows.Count);
            Assert.Equal(3, s.GetWLTCommoditiesTreeList(Db).Rows.Count);
            Assert.Equal(3, net.GetWLTCommoditiesTreeList(Db).Rows.Count);
            // With "2" and "XB", the second product is the one found; XB is its NamePy.
            Assert.Equal("0000100002", Assert.Single(net.GetPtypeList("2", "XB", "", Db).Rows.Cast<DataRow>())["typeId"]);
            Assert.Single(net.GetPtypeList("", "", "", Db).Rows.Cast<DataRow>());
            Databases.Sql(Db, "INSERT INTO Belrator_PTypeUnits (PTypeID_, UnitID_, UnitName) VALUES ('0000100001', '1', N'瓶')");
            Assert.Equal("瓶", net.GetUnitName("0000100001", Db).Rows[0]["UnitName"]);
            net.SaveStockStandard("10", "2", "0000100001", Db);
            // A second save for the same product changes the existing standard instead of adding
            // one: MaxQty reads "20" afterwards, and the call returns 2.
            Assert.Equal(2, net.SaveStockStandard("20", "5", "0000100001", Db));
            Assert.Equal("20", Rows("SELECT MaxQty FROM Belrator_PtypeStockStandards WHERE PtypeID='0000100001'").Rows[0][0]);
            Assert.Equal("", net.IsStockStandards(Db));
        }

        [Fact]
        public void E6_tags_are_named_related_to_products_and_deleted()
        {
            // The check gives 0 before a tag with that name exists and 1 after.
            Assert.Equal(0, net.TagsIsExitsts("热销", Db));
            net.UpdateTags("new", "T1", "热销", "c", Db);
            net.UpdateTags("new", "T2", "新品", "c", Db);
            Assert.Equal(1, net.TagsIsExitsts("热销", Db));
            // "edit" renames T1 in place and reports one row changed.
            Assert.Equal(1, net.UpdateTags("edit", "T1", "爆款", "c2", Db));
            net.NewRelationship("R1", "0000100001", "T1", Db);
            net.NewRelationship("R2", "0000100001", "T2", Db);
            Assert.Equal(1, net.ExistsRelationship("0000100001", "T1", Db));
            // The names of a product's tags come back in one string, joined with a full-width
            // comma, T1's new name first.
            Assert.Equal("爆款，新品", net.GetTagsName("0000100001", Db));
            int count = 0;
            // count reports both tags, while this call's page holds only T2.
            Assert.Equal("T2", Assert.Single(net.GetTagsList(1, 5, ref count, "", Db).Rows.Cast<DataRow>())["NUB"]);
            Assert.Equal(2, count);
            // Deleting tag T2 also drops it from the product's names. Deleting the relationships
            // then leaves an empty string, not null.
            net.DeleteTags("T2", Db);
            Assert.Equal("爆款", net.GetTagsName("0000100001", Db));
            net.DeleteRelationship("0000100001", Db);
            Assert.Equal("", net.GetTagsName("0000100001", Db));
        }

        [Fact]
        public void E7_producer_is_set_on_users_without_one_and_employees_are_imported_once()
        {
            // RX, whose TypeID_ was empty, gets the employee id of the matching name.
            Assert.True(net.SetProducer("0000100002", "李四", Db) >= 1);
            Assert.Equal("0000100002", Rows("SELECT TypeID_ FROM Belrator_User WHERE LoginID='RX'").Rows[0][0]);
            string repeated = "";
            // Of the two employees in group 00001, only the first is imported. The second is
            // reported in repeated, because a user with that name (RX) already exists.
            Assert.Equal(1, net.PLImportEmploee(Db, ref repeated, "00001,销售部"));
            Assert.Equal("李四", repeated);
            // The imported user's LoginID is the employee id itself, and one UserRight row is made
            // for it.
            Assert.Equal("张三", Rows("SELECT LoginName FROM Belrator_User WHERE LoginID='0000100001'").Rows[0][0]);
            Assert.Equal(1, Rows("SELECT * FROM Belrator_UserRight WHERE RightID='0000100001'").Rows.Count);
            Assert.Empty(Rows("SELECT * FROM Belrator_User WHERE LoginID='0000100002'").Rows);
        }

        [Fact]
        public void E8_base_data_rights_are_set_and_read_back_for_each_kind()
        {
            // A right set on one product gives PZT "1" for that product; its sibling stays null.
            Assert.Equal(1, net.UpdateRALMEVELCommoditiesRights("FZNetII64", "0000100001", "1", "RU1", Db));
            Dictionary<string, string> products = net.GetRALMEVELCommoditiesRightsList("", "", "00001", "RU1", Db).Rows.Cast<DataRow>().ToDictionary(r => (string)r["PCode"], r => r["PZT"] as string);
            Assert.Equal(new Dictionary<string, string> { { "0000100001", "1" }, { "0000100002", null } }, products);
            // Setting "2" on root 00000 reaches every product under class 00001.
            net.UpdateRALMEVELCommoditiesRights("FZNetII64", "00000", "2", "RU1", Db);
            Assert.All(net.GetRALMEVELCommoditiesRightsList("", "", "00001", "RU1", Db).Rows.Cast<DataRow>(), r => Assert.Equal("2", r["PZT"]));
            // Asking with 00000 in the login argument also reads "2".
            Assert.Equal("2", net.GetRALMEVELCommoditiesRightsList("", "", "00001", "00000", Db).Rows[0]["PZT"]);

            net.UpdateRALMEVELCompaniesRights("FZNetII64", "00002", "1", "RU1", Db);
            Assert.Equal("1", net.GetWTCompaniesRights("", "", "", "RU1", Db).Select("PCode='00002'")[0]["PZT"]);
            net.UpdateRALMEVELWarehousesRights("FZNetII64", "00001", "1", "RU1", Db);
            DataTable stocks = net.GetRALMEVELWarehousesRights("", "", "", "RU1", Db);
            // Two warehouse rows come back: the one whose right was set reads "1", the other null.
            Assert.Equal(new[] { "1", null }, stocks.Rows.Cast<DataRow>().Select(r => r["PZT"] as string));
            net.UpdateRALMEVELBankRights("FZNetII64", "0000100003", "1", "RU1", Db);
            // The right was set on account 0000100003 but is read by asking for its parent 00001.
            // Both editions' bank lists agree with it.
            Assert.Equal("1", net.GetRALMEVELBankRights("00001", "RU1", "", "", Db).Rows[0]["SZT"]);
            Assert.Equal("1", net.GetWLTBankRights("00001", "RU1", "", "", Db).Rows[0]["SZT"]);
            Assert.Equal("1", s.GetWLTBankRights("00001", "RU1", "", "", Db).Rows[0]["SZT"]);
            net.UpdateRALMEVELStaffMemberRights("FZNetII64", "0000100002", "0", "RU1", Db);
            Assert.Equal("0", net.GetRALMEVELStaffMemberRights("00001", "RU1", Db).Select("PCode='0000100002'")[0]["PZT"]);
            // Setting "0" on root 00000 for branches reads back as an empty PZT on every branch.
            net.UpdateRALMEVELBranchRights("FZNetII64", "00000", "0", "RU1", Db);
            Assert.All(net.GetRALMEVELBranchList("", "", "", "RU1", Db).Rows.Cast<DataRow>(), r => Assert.Equal("", r["PZT"]));
        }

        [Fact]
        public void E8_quick_product_groups_list_their_products()
        {
            // Product groups are found by their code G8; the Id used by later calls is read from
            // the fast-set list.
            Assert.True(net.AddPtypeGroup("G8", "快设", "", Db));
            string id = (string)net.GetFastSetCommoditiesRights(Db).Select("PtypeCode='G8'")[0]["Id"];
            // Here the set names a single product, so exactly one product is listed. E10 names
            // class 00001 instead and gets both of its products.
            net.AddPtypeGroupSet(id, "0000100001,1", Db);
            Assert.Equal("0000100001", Assert.Single(net.GetCommoditiesByGroup(id, Db).Rows.Cast<DataRow>())["TypeId"]);
        }
    }
}
