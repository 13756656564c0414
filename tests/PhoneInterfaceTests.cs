using DBUtility.PhoneInterface;
using Xunit;

namespace Tests
{
    public class PhoneInterfaceTests
    {
        private static readonly BasePhoneInterface phone = PhoneInterfaceManger.getPhoneInterfaceVersion("FZNetII64");

        static PhoneInterfaceTests()
        {
            Databases.Sql("Test001", "INSERT INTO Belrator_Sysdata (TypeName, TypeValues) VALUES ('ZtUnique', 'Z-42')");
            Databases.Sql("Test001", "INSERT INTO Belrator_ManageNotice (NoticeTitle, Content, Time, EmployeeName) VALUES ('old', 'x', '2026-01-01', 'e'), ('new', 'y', '2026-06-01', 'e')");
            Databases.Sql("Test001", "INSERT INTO Belrator_ManagePromotion (ContentTitle, Content, Time, Priority) VALUES ('low', 'x', '2026-01-01', 1), ('high', 'y', '2026-01-01', 5)");
            Databases.Sql("Test001", "INSERT INTO Belrator_ManageRecommended (FullName, Price, Time, Priority) VALUES ('pen', 2.5, '2026-01-01', 3), ('ink', 7, '2026-01-01', 9)");
            Databases.Sql("Test001", "INSERT INTO StockPDState (KTypeID, PDdate, State) VALUES ('K1', '2026-12-01', '0'), ('K2', '2026-12-01', '1')");
        }

        [Fact]
        public void P6_notices_newest_first_promotions_and_recommendations_by_priority()
        {
            Assert.Equal("new", phone.ManageNoticeGetList("Test001", "").Rows[0]["NoticeTitle"]);
            Assert.Equal(1, phone.ManageNoticeGetList("Test001", "NoticeTitle='old'").Rows.Count);
            Assert.Equal("high", phone.ManagePromotionGetList("Test001", "").Rows[0]["ContentTitle"]);
            System.Data.DataRow first = phone.ManageRecommendedGetList("Test001", "").Rows[0];
            Assert.Equal("ink", first["FullName"]);
            Assert.Equal(7m, first["Price"]);
        }

        [Fact]
        public void P9_account_set_id_and_stocktaking_state()
        {
            Assert.Equal("Z-42", phone.ZtUnique("Test001"));
            Assert.True(phone.StockPDState("Test001", "K1", "2026-12-01"));
            Assert.False(phone.StockPDState("Test001", "K2", "2026-12-01"));
            Assert.False(phone.StockPDState("Test001", "K1", "2026-12-02"));
        }
    }
}
