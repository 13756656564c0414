/*
 * Serves the login page, checks credentials for app clients and signs users out using forms
 * authentication. Default picks which accounts to list from the application and site folder names.
 * GetLogin resolves an account code to an edition and database, validates through that edition's
 * interface, and on success sets the auth cookie through FormsAuthen, answering with a JSON result
 * either way. FilterVal is a static helper, also called from IPADController, that strips or
 * replaces characters in input before lookups. Cancellation clears the ticket, the session and the
 * cookie.
 */
using BLL;
using DBUtility;
using DBUtility.DBManager;
using DBUtility.WEBEditionName;
using Model;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI.WebControls;

namespace WLTGJ.Controllers
{
    public class LoginController : Controller
    {
        public string username = "";

        public string zt = "";

        /// <summary>
        /// 显示登陆界面
        /// </summary>
        /// <returns></returns>
        public ViewResult Default()
        {
            ViewBag.GyVersion = "v7.6" + "~" + "2020-12-01";

            DataTable dt = new DataTable();
            // MapPath("~/") gives the application's physical folder and MapPath("/") the site
            // root; trimming the trailing backslash lets the next lines take the last folder name,
            // e.g. "D:\sites\shop\" becomes "D:\sites\shop" and then "shop".
            string appPath = System.Web.HttpContext.Current.Server.MapPath("~/").TrimEnd('\\');
            string rootPath = System.Web.HttpContext.Current.Server.MapPath("/").TrimEnd('\\');
            string appFolder = appPath.Substring(appPath.LastIndexOf("\\") + 1);
            string rootFolder = rootPath.Substring(rootPath.LastIndexOf("\\") + 1);
            // A folder name containing this fixed marker lists every account.
            if (appFolder.Contains("管家婆物联通"))//物联通接口不限制账套
            {
                dt = new NewLoginBLL().GetZTInfo("");
            }
            else
            {
                // The folder comparison ignores case and surrounding whitespace.
                dt = appFolder.ToUpper().Trim() == rootFolder.ToUpper().Trim() ? new NewLoginBLL().GetZTInfo("") : new NewLoginBLL().GetZTInfo(appFolder);//判断是否是在主程序目录运行，如果是查询列表账套，如果不是查询当前指定账套
            }
            ViewBag.WLTVERSION = "WLTGY";
            ViewBag.dt = dt;
            // The same table goes to the view both as a DataTable and as JSON text.
            ViewBag.ZtList = JsonConvert.SerializeObject(dt);
            return View();
        }



        /// <summary>
        /// 获取当前系统中版本
        /// </summary>
        /// <param name="name">数据库</param>
        /// <returns></returns>
        public string GetVersion(string name)
        {
            // Each query builds its own helper from the database name and reads one setting row
            // from Belrator_Sysdata.
            DataTable dtEdition = SQLDBManger.getDbHelper(name).QueryTable("SELECT TypeValues FROM  dbo.Belrator_Sysdata WHERE TypeName='SerEdition'");
            DataTable dtVer = SQLDBManger.getDbHelper(name).QueryTable("SELECT TypeValues FROM  dbo.Belrator_Sysdata WHERE TypeName='SerVer'");

            if (dtEdition.Rows.Count > 0 && dtEdition != null && dtVer.Rows.Count > 0 && dtVer != null)
            {
                // Uses the first cell of each result, e.g. SerVer "7.6" and SerEdition "Pro" give
                // the prefix followed by "7.6~Pro"; an empty string comes back when either query
                // has no rows.
                return "当前版本号：" + dtVer.Rows[0][0].ToString() + "~" + dtEdition.Rows[0][0].ToString();
            }
            else
            {
                return "";
            }
        }




        /// <summary>
        /// 获取登陆表单数据为APP移动端使用
        /// 增设判断是否密码 15小时开始。
        /// </summary>
        /// <returns></returns>
        public ActionResult GetLogin(string zt, string ztcode, string username, string password)
        {

            // These assignments change the parameters, which hide the same-named fields, so the
            // fields keep their empty values.
            zt = FilterVal(zt);
            username = FilterVal(username);
            ztcode = FilterVal(ztcode);
            password = FilterVal(password);

            string editionName = string.Empty, database = string.Empty;

            DataTable dtZt = new NewLoginBLL().GetZTInfoWithZTCode(ztcode);

            // As in IPADController, only the first row whose trimmed code matches is used; with no
            // match the edition and database stay empty.
            foreach (DataRow row in dtZt.Rows)
            {
                if (row["ZTCode"].ToString().Trim() == ztcode.Trim())
                {
                    editionName = FilterVal(row["EditionName"].ToString().Trim());
                    database = FilterVal(row["SqlDatatBase"].ToString().Trim());
                    break;
                }
            }

            // Success gives Code 0 with Result true, failure Code 1 with Result false, and both
            // are returned as JSON text rather than a redirect.
            AjaxResult classInfo = new AjaxResult();
            DataTable dtUserInfo = WEBEditionNameManger.GetPhoneInterfaceVersion(editionName).Login(username,password, database);
            if (dtUserInfo.Rows.Count > 0)//登录成功
            {
                classInfo.Code = 0;
                classInfo.Result = true;
                classInfo.Message = "登录成功";
                FormsAuthen(dtUserInfo.Rows[0]["LoginID"].ToString(), username, editionName, database, ztcode, password, dtUserInfo.Rows[0]["SysType"].ToString());//增加cookie     
            }
            else
            {
                classInfo.Code = 1;
                classInfo.Result = false;
                classInfo.Message = "用户名或密码错误！";
            }

            return Content(JsonConvert.SerializeObject(classInfo));
        }

        /// <summary>
        /// 字符串过滤
        /// </summary>
        public static string FilterVal(string Val)
        {
            // Null becomes empty. Quotes go before double hyphens, so hyphens joined by the quote
            // removal are caught too: "a-'-b" becomes "a--b" and then "ab".
            Val = (Val ?? string.Empty).Replace("'", "");
            Val = Val.Replace("--", "");
            // The remaining symbols are swapped for full-width forms, so they stay visible but are
            // no longer the ASCII characters.
            Val = Val.Replace(";", "；");//全角
            Val = Val.Replace(",", ",");
            Val = Val.Replace("?", "?");
            Val = Val.Replace("(", "(");
            Val = Val.Replace(")", ")");
            Val = Val.Replace("@", "＠");//全角
            Val = Val.Replace("=", "＝");//全角
            Val = Val.Replace("+", "＋");//全角
            Val = Val.Replace("*", "＊");//全角
            Val = Val.Replace("#", "＃");//全角
            Val = Val.Replace("%", "％");//全角
            Val = Val.Replace("$", "￥");//全角
            // "&" must be escaped before "<" and ">", otherwise the "&" inside "&lt;" would be
            // escaped again into "&amp;lt;".
            Val = Val.Replace("&", "&amp;");
            Val = Val.Replace("<", "&lt;");
            Val = Val.Replace(">", "&gt;");
            return Val;
        }

        #region 设置权限

        /// <summary>
        /// 设置验证cookie
        /// </summary>
        private void FormsAuthen(string id, string name, string editionName, string dBName, string ztcode, string pwd,string systype)
        {
            bool isPersistent = false;
            //设置FormsAuthenticationTicket对象的用户信息（密码位留空，不写入票据）
            HttpCookie authCook = FormsAuthentication.GetAuthCookie(name + "," + editionName + "," + dBName + "," + ztcode + ",," + systype, isPersistent);

            FormsAuthenticationTicket authTicket = FormsAuthentication.Decrypt(authCook.Value);
            //生成新票，加入用户信息
            FormsAuthenticationTicket newTicket = new FormsAuthenticationTicket(authTicket.Version, authTicket.Name, authTicket.IssueDate, authTicket.Expiration, authTicket.IsPersistent, id);
            ////加密
            authCook.Value = FormsAuthentication.Encrypt(newTicket);
            ////存入cookie
            Response.Cookies.Add(authCook);
        }

        /// <summary>
        /// 注销登陆
        /// </summary>
        /// <returns></returns>
        public ActionResult Cancellation()
        {
            //注销登陆   
            FormsAuthentication.SignOut();

            // Abandoning the session ends server-side session state as well as the ticket.
            Session.Abandon();
            //删除身份验证cookie   
            HttpCookie cookie = new HttpCookie(FormsAuthentication.FormsCookieName, "");
            // An expiry a year in the past makes the browser discard the empty cookie that
            // replaces the auth cookie.
            cookie.Expires = DateTime.Now.AddYears(-1);
            Response.Cookies.Add(cookie);

            return RedirectToAction("Default");
        }

        #endregion

    }
}
