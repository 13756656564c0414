/*
 * Result of an Ajax call: a numeric code, a success flag and message text.
 */
namespace Model
{
    /// <summary>
    /// Ajax 请求的返回结果
    /// </summary>
    public class AjaxResult
    {
        public int Code { get; set; }

        public bool Result { get; set; }

        public string Message { get; set; }
    }
}
