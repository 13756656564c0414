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
            Databases.Sql("Test001", "INSERT INTO StockPDState (KTypeID, PDdate, State) VALUES ('K1', '2026-12-01', '0'), ('K2', '2026-12-01', '1')");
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
