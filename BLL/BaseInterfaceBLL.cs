namespace BLL
{
    /// <summary>
    /// 手机接口报表类的基类
    /// </summary>
    public class BaseInterfaceBLL
    {
    }
}
