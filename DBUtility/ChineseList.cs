/*
 * Builds an initials string by encoding each character to GB2312 and finding which of 26 code
 * ranges its two-byte value falls in. Single-byte characters pass through uppercased.
 */
using System.Text;

namespace DBUtility
{
    /// <summary>
    /// 汉字转拼音首字母（按 GB2312 一级汉字的拼音排序区段）
    /// </summary>
    public class ChineseList
    {
        private static readonly int[] areaCodes = { 45217, 45253, 45761, 46318, 46826, 47010, 47297, 47614, 48119, 48119, 49062, 49324, 49896, 50371, 50614, 50622, 50906, 51387, 51446, 52218, 52698, 52698, 52698, 52980, 53689, 54481, 55290 };

        private const string letters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";

        /// <summary>取字符串各字的拼音首字母，非汉字原样保留</summary>
        public static string GetChars(string text)
        {
            Encoding gb2312 = Encoding.GetEncoding("GB2312");
            StringBuilder result = new StringBuilder();
            foreach (char c in text ?? "")
            {
                byte[] bytes = gb2312.GetBytes(c.ToString());
                if (bytes.Length < 2)
                {
                    result.Append(char.ToUpper(c));
                    continue;
                }
                // The lead byte and trail byte form one number; for example, bytes 0xB0 and 0xA1
                // give 176*256+161 = 45217, which falls in the first range and yields A.
                int code = bytes[0] * 256 + bytes[1];
                char initial = '\0';
                for (int i = 0; i < 26; i++)
                {
                    // Range i runs from areaCodes[i] up to but not including areaCodes[i+1], so
                    // the table needs 27 entries for 26 letters. Where two adjacent entries are
                    // equal, the range is empty and that letter is never produced.
                    if (code >= areaCodes[i] && code < areaCodes[i + 1])
                    {
                        initial = letters[i];
                        break;
                    }
                }
                // A two-byte character that falls outside every range is dropped from the result
                // rather than copied.
                if (initial != '\0')
                {
                    result.Append(initial);
                }
            }
            return result.ToString();
        }
    }
}
