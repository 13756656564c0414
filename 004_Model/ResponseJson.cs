namespace Model.JsonClass
{
    /// <summary>
    /// 手机接口的返回：Success 为 "1" 时 ResData 为数据，为 "0" 时 MsgType 为出错信息
    /// </summary>
    public class ResponseJson
    {
        public string Success { get; set; }

        public object ResData { get; set; }

        public string MsgType { get; set; }

        /// <summary>成功，返回数据 data</summary>
        public void ToResJsonObj(object data)
        {
            Success = "1";
            ResData = data;
        }

        /// <summary>失败，返回信息 message</summary>
        public void ToResJsonObj(string message)
        {
            Success = "0";
            MsgType = message;
        }
    }
}
