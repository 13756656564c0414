/*
 * Covers account-set lookup in the system database, version rows and login in Test001, and
 * LoginController's input filter. The static constructor seeds three account sets: T01 plain, T02
 * with virtual name shop, T03 with State 3. It also seeds two users, of whom bob is marked
 * deleted.
 */
using System.Data;
using System.Linq;
using DBUtility.PhoneInterface;
using DBUtility.WEBEditionName;
using WLTGJ.Controllers;
using Xunit;

namespace Tests
{
    public class LoginTests
    {
        static LoginTests()
        {
            Databases.Sql("RalmevelSystemData", "INSERT INTO Belrator_ZT (ZTCode, ZTName, EditionName, SqlDatatBase, State, Virtual) VALUES ('T01', 'a', 'FZNetII64', 'Test001', '0', ''), ('T02', 'b', 'FZNetII64', 'Test001', '0', 'shop'), ('T03', 'c', 'FZNetII64', 'Test001', '3', '')");
            Databases.Sql("Test001", "INSERT INTO Belrator_Sysdata (TypeName, TypeValues) VALUES ('SerVer', 'v9'), ('SerEdition', 'E1')");
            Databases.Sql("Test001", "INSERT INTO Belrator_User (LoginID, LoginName, PassWord, SysType, Deleted, IsStop) VALUES ('L1', 'ann', 'pw', '2', 0, 0), ('L2', 'bob', 'pw', '1', 1, 0)");
        }

        [Fact]
        public void S3_account_sets_are_found_by_code_and_virtual_name()
        {
            TestZT zt = new TestZT();
            Assert.True(zt.GetList("T01"));
            // An account set with State 3 is not found.
            Assert.False(zt.GetList("T03"));
            Assert.True(zt.GetListvirytual("T02", "shop"));
            // The virtual lookup needs both the code and its virtual name to match.
            Assert.False(zt.GetListvirytual("T01", "shop"));
            Assert.Equal("T02", zt.GetListvirtualData("shop").Rows[0]["ZTCode"]);
            DataTable plain = zt.GetListData();
            Assert.Contains(plain.Rows.Cast<DataRow>(), r => (string)r["ZTCode"] == "T01");
            // The plain list leaves out both virtual and State 3 account sets.
            Assert.DoesNotContain(plain.Rows.Cast<DataRow>(), r => (string)r["ZTCode"] == "T02" || (string)r["ZTCode"] == "T03");
        }

        [Fact]
        public void S4_server_version_rows()
        {
            DataTable dt = new TestVersion().GetList("Test001");
            // The rows come back in SerVer, SerEdition order.
            Assert.Equal(new[] { "v9", "E1" }, new[] { dt.Rows[0][0], dt.Rows[1][0] });
        }

        [Fact]
        public void Login_returns_the_user_only_for_the_right_password()
        {
            BaseWEBEditionName edition = WEBEditionNameManger.GetPhoneInterfaceVersion("FZNetII64");
            DataTable user = edition.Login("ann", "pw", "Test001");
            Assert.Equal("L1", user.Rows[0]["LoginID"]);
            Assert.Equal("2", user.Rows[0]["SysType"]);
            // A wrong password or a deleted user gives an empty table, not null.
            Assert.Equal(0, edition.Login("ann", "wrong", "Test001").Rows.Count);
            Assert.Equal(0, edition.Login("bob", "pw", "Test001").Rows.Count);
        }

        [Fact]
        public void FilterVal_removes_quotes_and_comments_and_widens_sql_characters()
        {
            // The quote and the trailing -- are dropped, and =, ;, @ and + become their full-width
            // forms.
            Assert.Equal("a＝b；c＠d＋e", LoginController.FilterVal("a'=b;c@d+e--"));
            // Angle brackets and the ampersand are HTML-escaped.
            Assert.Equal("&lt;x&gt;&amp;", LoginController.FilterVal("<x>&"));
        }
    }
}
