/*
 * Signs a user in from request values and issues a forms-authentication cookie before redirecting.
 * Login filters the account code, login name and password through LoginController.FilterVal, looks
 * up the account row to get its edition and database name, then asks the edition-specific
 * interface returned by GetPhoneInterfaceVersion to check the credentials. When no user row comes
 * back it sends the browser to the login page. Otherwise FormsAuthen writes the cookie and the
 * action redirects to the action named by the ViewUrl request value.
 */
using BLL;
using DBUtility.WEBEditionName;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Mvc;
using System.Web.Profile;
using System.Web.Security;
using System.Web.UI.HtmlControls;
using Newtonsoft.Json;
using System.Security;

namespace WLTGJ.Controllers
{
    public class IPADController : Controller
    {
        #region 用户登录
        /// <summary>
        /// 用户登录
        /// </summary>
        /// <returns></returns>
        public ActionResult Login()
        {
            string ztcode = LoginController.FilterVal(Request["ZtCode"] ?? string.Empty);
            string name = LoginController.FilterVal(Request["LoginName"] ?? string.Empty);
            string pwd = LoginController.FilterVal(Request["PassWord"] ?? string.Empty);
            string editionName = string.Empty, dBName = string.Empty;

            DataTable dtZt = new NewLoginBLL().GetZTInfoWithZTCode(ztcode);
            // Only the first row whose trimmed code equals the trimmed input is used; if none
            // matches, editionName and dBName stay empty and are still passed on to the version
            // lookup and Login.
            foreach (DataRow row in dtZt.Rows)
            {
                if (row["ZTCode"].ToString().Trim() == ztcode.Trim())
                {
                    editionName = LoginController.FilterVal(row["EditionName"].ToString().Trim());
                    dBName = LoginController.FilterVal(row["SqlDatatBase"].ToString().Trim());
                    break;
                }
            }

            DataTable dtUserInfo = WEBEditionNameManger.GetPhoneInterfaceVersion(editionName).Login(name, pwd, dBName);
            // An empty result table means the credentials were rejected.
            if (dtUserInfo.Rows.Count == 0)
            {
                return RedirectToAction("Default", "Login");
            }

            //增加cookie   
            FormsAuthen(dtUserInfo.Rows[0]["LoginID"].ToString(), name, editionName, dBName, ztcode, pwd, dtUserInfo.Rows[0]["SysType"].ToString());
            return RedirectToAction(Request["ViewUrl"]);
        }
        #endregion

        #region 跳转
        /// <summary>
        /// 设置验证cookie
        /// </summary>
        private void FormsAuthen(string id, string name, string editionName, string dBName, string ztcode, string pwd, string systype)
        {
            // A non-persistent ticket gives a session cookie that the browser drops when it
            // closes.
            bool isPersistent = false;
            //设置FormsAuthenticationTicket对象的用户信息（密码位留空，不写入票据）
            HttpCookie authCook = FormsAuthentication.GetAuthCookie(name + "," + editionName + "," + dBName + "," + ztcode + ",," + systype, isPersistent);

            // The cookie just built is decrypted so its version, name, dates and persistence can
            // be copied into a new ticket whose user data is the login id.
            FormsAuthenticationTicket authTicket = FormsAuthentication.Decrypt(authCook.Value);
           
            //生成新票，加入用户信息
            FormsAuthenticationTicket newTicket = new FormsAuthenticationTicket(authTicket.Version, authTicket.Name, authTicket.IssueDate, authTicket.Expiration, authTicket.IsPersistent, id);

            ////加密
            authCook.Value = FormsAuthentication.Encrypt(newTicket);
            ////存入cookie
            Response.Cookies.Add(authCook);
        }
        #endregion
    }
}
