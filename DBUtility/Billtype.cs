/*
 * Maps an ERP voucher type number to the bill type name used by the phone side through a fixed
 * lookup table.
 */
using System.Collections.Generic;

namespace DBUtility
{
    /// <summary>
    /// ERP 单据类型号（vchtype）与手机端单据类型名的对照
    /// </summary>
    public class Billtype
    {
        private static readonly Dictionary<string, string> names = new Dictionary<string, string>
        {
            { "34", "Buy" }, { "6", "BuyBack" }, { "7", "BuyBuyOrder" }, { "11", "Sale" }, { "45", "SaleBack" },
            { "8", "SaleOrder" }, { "24", "SaleBackChange" }, { "12", "Retail" }
        };

        /// <summary>手机端单据类型名；没有对照的原样返回</summary>
        public static string GetBillType(string EditionName, string vchtype)
        {
            string name;
            // The input is trimmed before the lookup, so " 11 " gives "Sale", while "99" comes
            // back as "99". EditionName and DbName play no part, and a null vchtype throws.
            return names.TryGetValue(vchtype.Trim(), out name) ? name : vchtype.Trim();
        }

        /// <summary>手机端单据类型名；没有对照的原样返回</summary>
        public static string ConverToGYBillName(string vchtype, string DbName)
        {
            return GetBillType("", vchtype);
        }
    }
}
