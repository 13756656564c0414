/*
 * Checks the edition-specific user helpers from WEBEditionNameManger on account set Test001. One
 * test covers how a login's branch type maps to a user tag; the other covers adding, renaming and
 * stopping picture types. The static constructor links users through employees to branches of
 * types 4, 7, 3 and 1 before any test runs.
 */
using System.Data;
using System.Linq;
using DBUtility.WEBEditionName;
using Xunit;

namespace Tests
{
    public class WebEditionTests
    {
        static WebEditionTests()
        {
            Databases.Sql("Test001", "INSERT INTO Branch (BranchID, BranchType) VALUES ('B4', 4), ('B7', 7), ('B3', 3), ('B1', 1)");
            Databases.Sql("Test001", "INSERT INTO Employee (TypeId, BranchId) VALUES ('E4', 'B4'), ('E7', 'B7'), ('E3', 'B3'), ('E1', 'B1')");
            Databases.Sql("Test001", "INSERT INTO Belrator_ImageType (TypelId, Typeusercode, Typename, deleted, isstop) VALUES ('00001', 'MT', N'门头', 0, 0)");
            // 'U''1' is a login id containing a single quote, written with SQL quote doubling, and
            // linked to E4 just like U4.
            Databases.Sql("Test001", "INSERT INTO Belrator_User (LoginID, LoginName, PassWord, SysType, TypeID_) VALUES ('U4', 'u4', 'p', '1', 'E4'), ('U7', 'u7', 'p', '1', 'E7'), ('U3', 'u3', 'p', '1', 'E3'), ('U1', 'u1', 'p', '1', 'E1'), ('U''1', 'u''1', 'p', '1', 'E4')");
        }

        [Fact]
        public void E1_user_type_by_branch_type_for_each_edition()
        {
            // FZNetII64 maps branch type 4 to JoinShopTag and 7 to HeadquartersTag. FZSIIV30 maps
            // 7 to SelfShopTag, 3 to ShoppeTag and 1 to HeadquartersTag, so the same branch type
            // gives different tags per edition.
            BaseWEBEditionName net = WEBEditionNameManger.GetPhoneInterfaceVersion("FZNetII64");
            BaseWEBEditionName s = WEBEditionNameManger.GetPhoneInterfaceVersion("FZSIIV30");
            Assert.Equal("JoinShopTag", net.GetUserGrapBranchType("U4", "Test001"));
            Assert.Equal("HeadquartersTag", net.GetUserGrapBranchType("U7", "Test001"));
            Assert.Equal("SelfShopTag", s.GetUserGrapBranchType("U7", "Test001"));
            Assert.Equal("ShoppeTag", s.GetUserGrapBranchType("U3", "Test001"));
            Assert.Equal("HeadquartersTag", s.GetUserGrapBranchType("U1", "Test001"));
            // An unknown login gives NotType, and the login with a quote resolves through E4 to
            // JoinShopTag.
            Assert.Equal("NotType", net.GetUserGrapBranchType("nobody", "Test001"));
            Assert.Equal("JoinShopTag", net.GetUserGrapBranchType("U'1", "Test001"));
            Assert.Equal(0, net.OpenMessageRights("U1", "Test001"));
        }
    
        [Fact]
        public void E14_picture_types_are_added_with_the_next_id_and_pinyin_code_then_renamed_and_stopped()
        {
            BaseWEBEditionName net = WEBEditionNameManger.GetPhoneInterfaceVersion("FZNetII64");
            // The expected id is the highest TypelId plus one, padded to five digits; with only
            // the seeded 00001 it would be 00002.
            string next = (net.ImageType("Test001").Rows.Cast<DataRow>().Max(r => int.Parse((string)r["TypelId"])) + 1).ToString("00000");
            Assert.False(net.IsImgType("外勤", "Test001"));
            Assert.True(net.AddImgType("外勤", "Test001"));
            Assert.True(net.IsImgType("外勤", "Test001"));
            DataRow added = net.ImageType("Test001").Select("Typename='外勤'")[0];
            Assert.Equal(next, added["TypelId"]);
            // Typeusercode is the pinyin initials of the new name.
            Assert.Equal("WQ", added["Typeusercode"]);
            Assert.True(net.UpdataTypeName("陈列", added["Num"].ToString(), "Test001"));
            // The row is stopped by its user code WQ, which the rename left unchanged.
            Assert.True(net.UpdateImgType("1", "WQ", "Test001"));
            DataRow renamed = net.ImageType("Test001").Select("Num=" + added["Num"])[0];
            Assert.Equal("陈列", renamed["Typename"]);
            Assert.Equal(1, renamed["isstop"]);
            // GetImgType returns as many rows as ImageType, including the row just stopped.
            Assert.Equal(net.ImageType("Test001").Rows.Count, net.GetImgType("Test001").Rows.Count);
        }
    }
}
