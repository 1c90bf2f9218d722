/*
 * Authenticates POS users against a remote login service when online, or against the DAL login
 * service when offline, and reports the outcome as a string dictionary. Login chooses the path.
 * Online, it hands off to ServerLogin, whose proxy callback confirms the server's answer against
 * the local user table and then calls the caller's LoginedMethod. Offline, it reads the local
 * table directly. Both paths end in CheckLimit, which sets the final LoginMsg from draft-bill
 * checks, while GetLimit, LoginMaster, LoginSwitch and ExitLogin are separate single checks. Every
 * method shares the one static loginService built by the DAL factory.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Calmebex.AppUtils;
using Calmebex.AppUtils.Logging;
using Calmebex.PosDAL;
using LitJson;
using System.Data;
using Calmebex.PosModel;
using Calmebex.PosDAL.DALFactory;
using Calmebex.PosDAL.IDAL;

namespace Calmebex.PosBLL
{
    /// <summary>
    /// All members are static, and the only shared state is the loginService field, so callers
    /// never create an instance.
    /// </summary>
    public class LoginUserManager
    {
        ///<summary>
        /// 登录回调委托
        ///</summary>
        public delegate void LoginedMethod(Dictionary<string, string> User);
        /// <summary>
        /// 登录验证服务端服务器
        /// longin服务
        /// </summary>
        /// <param name="UserCode">员工</param>
        /// <param name="PassWord">密码</param>
        /// <param name="database">数据库</param>
        /// <param name="method">登录回调</param>
        /// <param name="type">0正常登录，1从单机转到联机为登录</param>
        public static void ServerLogin(Form form,string UserCode, string PassWord, string database, LoginedMethod method, int type)
        {
            ServiceRequestParams serviceRequestParams = new ServiceRequestParams();
            // ServiceUrl is joined directly to the fixed path with no separator added, so it must
            // already end with the path separator.
            serviceRequestParams.Address = string.Format("{0}{1}", MasterFormManager.ServiceUrl, "GalbeniaServer/GalbeniaServer.Pos.PosLoginService.ajax/PosLogin");
            JsonData methodParams = new JsonData();
            methodParams["UserCode"] = UserCode;
            // The server receives the MD5 of the password, while the local table check below
            // receives the plain password.
            methodParams["PassWord"] = AppUtil.GetMd5(PassWord);
            methodParams["database"] = database;
            methodParams["kid"] = PosConfigInfo.KID;
            methodParams["posid"] = MasterFormManager.PosId;
            methodParams["macaddress"] = ComputerInfo.GetMacAddress();

            serviceRequestParams.MethodParams = methodParams;
            serviceRequestParams.KeepAlive = true;

            // The request is tied to the owning form, and the lambda below runs when the response
            // arrives, so the caller's callback fires from there rather than before ServerLogin
            // returns.
            WebServiceProxy<string, string> webServiceProxy = new WebServiceProxy<string, string>();
            webServiceProxy.OwningForm = form;
            webServiceProxy.ServiceRequest(serviceRequestParams, reslut =>
            {
                Dictionary<string, string> User = new Dictionary<string, string>();
                if (reslut.Status)
                {
                    Log.Info("登陆日志：发生在LoginUserManager 位置：49 ");
                    JsonData resultJson = JsonMapper.ToObject(reslut.Value);
                    User["LoginMsg"] = resultJson["Msg"].ToString();
                    //判断是不是登陆成功，成功再检测帐套权限，否则不检测权限，不允许登陆
                    if (type == 0 && User["LoginMsg"] == "登录成功！")
                    {
                        // The local table is queried only when type is 0 and the server text
                        // exactly equals the success message. For type 1 or any other server text,
                        // User carries just the server's Msg.
                        DataTable dt = loginService.Login(UserCode, PassWord);
                        // A null table yields the wrong-user message, while a table with no rows
                        // yields the wrong-password message.
                        if (dt == null)
                            User["LoginMsg"] = "请输入正确的用户名";
                        else
                            if (dt.Rows.Count == 0)
                            {
                                User["LoginMsg"] = "密码错误，请重新输入密码！";
                            }
                            else
                            {
                                // Only the first row is read, so each of these columns must exist
                                // in the returned table.
                                User["FullName"] = dt.Rows[0]["fullname"].ToString();
                                User["Eid"] = dt.Rows[0]["eid"].ToString();
                                User["Lim"] = dt.Rows[0]["lim"].ToString();
                                User["Etypeid"] = dt.Rows[0]["etypeid"].ToString();
                                User["UserCode"] = dt.Rows[0]["usercode"].ToString();
                                User["PassWord"] = PassWord;
                                User["maxpre"] = dt.Rows[0]["maxpre"].ToString();
                                User["saleminvalue"] = dt.Rows[0]["saleminvalue"].ToString();
                                // CheckLimit replaces LoginMsg, so the server's success text is
                                // not the final verdict.
                                CheckLimit(UserCode, database, User);
                                Log.Info("登陆日志：登陆成功 发生在LoginUserManager 位置：62 ");
                            }
                    }
                }
                else
                {
                    Log.Info("登陆日志：登陆失败 发生在LoginUserManager 位置：67 ");
                    Log.Error(reslut.ErrMsg);
                    // On a failed request, User holds only LoginMsg, so callers must not expect
                    // the other keys.
                    User["LoginMsg"] = "连接服务器失败！";
                }


                // The callback is invoked exactly once in every branch, with whatever keys were
                // filled.
                method.Invoke(User);
            });
        }

        /// <summary>
        /// 登陆时检测切换登陆状态，如果不成功 选择离线登陆
        /// </summary>
        /// <param name="UserCode">员工编码</param>
        /// <param name="database">帐套</param>
        /// <returns></returns>
        public static bool LoginSwitch(string UserCode, string database)
        {
            // Any exception, whether from the request or from parsing, collapses to false.
            try
            {
                JsonData loginParams = new JsonData();
                loginParams["UserCode"] = UserCode;
                loginParams["database"] = database;
                string param = loginParams.ToJson();
                string loginRes = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, @"PosLoginService.ajax/PosLoginSwitch", param);
                // Surrounding quotes are stripped before parsing: a reply of "true" in quotes
                // becomes true. Text that is not a boolean makes Convert.ToBoolean throw, which
                // the catch turns into false.
                return Convert.ToBoolean(loginRes.Replace("\"", ""));
            }
            catch
            {
                Log.Error("单机切换到联机时，服务器端登陆异常，loginUserManager.cs  87行 ");
                return false;
            }
        }
        public static void Login(Form form, string UserCode, string PassWord, string database, bool isconnected, LoginedMethod method)
        {
            // This dictionary is used only on the offline path, because ServerLogin builds its
            // own.
            Dictionary<string, string> User = new Dictionary<string, string>();
            if (isconnected)
            {
                // Online, method is called later from ServerLogin's response callback, not before
                // Login returns.
                ServerLogin(form, UserCode, PassWord, database, method, 0);
            }
            else
            {
                DataTable dt = loginService.Login(UserCode, PassWord);
                if (dt == null)
                    User["LoginMsg"] = "请输入正确的用户名";
                else
                    if (dt.Rows.Count == 0)
                    {
                        User["LoginMsg"] = "密码错误，请重新输入密码！";
                    }
                    else
                    {
                        User["FullName"] = dt.Rows[0]["fullname"].ToString();
                        User["Eid"] = dt.Rows[0]["eid"].ToString();
                        User["Lim"] = dt.Rows[0]["lim"].ToString();
                        User["Etypeid"] = dt.Rows[0]["etypeid"].ToString();
                        User["UserCode"] = dt.Rows[0]["usercode"].ToString();
                        User["PassWord"] = PassWord;
                        User["maxpre"] = dt.Rows[0]["maxpre"].ToString();
                        User["saleminvalue"] = dt.Rows[0]["saleminvalue"].ToString();
                        CheckLimit(UserCode, database, User);
                    }
                // Offline, the callback runs synchronously before Login returns, whether login
                // succeeded or not.
                method.Invoke(User);
            }
        }
        /// <summary>
        /// 帐套权限检测
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="database"></param>
        /// <param name="LoginUser"></param>
        /// <returns></returns>
        private static void CheckLimit(string UserCode, string database, Dictionary<string, string> LoginUser)
        {
            // When Etypeid is 00001 the value is forced to "1". Otherwise Lim must be at least
            // 2633 characters long, or Substring throws ArgumentOutOfRangeException. The single
            // character at index 2632 is compared with "1".
            string isdraftbill = (LoginUser["Etypeid"] == "00001") ? "1" : LoginUser["Lim"].ToString().Substring(2632, 1);//是否检测挂单
            if (isdraftbill == "1")
            {
                // When the value is "1", other draft bills are deleted for this Eid and login
                // succeeds unconditionally.
                loginService.DeleteOtherDraftBill(LoginUser["Eid"]);
                LoginUser["LoginMsg"] = "登录成功！";
            }
            else
            {
                // Otherwise login succeeds only when CheckNotSelfDarftBill returns false. A true
                // result leaves the blocking message in LoginMsg.
                bool isHaveBill = loginService.CheckNotSelfDarftBill(LoginUser["Eid"]);
                if (!isHaveBill)
                    LoginUser["LoginMsg"] = "登录成功！";
                else
                    LoginUser["LoginMsg"] = "系统中存在有挂单，不能登录！";
            }
            
        }
        /// <summary>
        /// 授权人权限验证
        /// </summary>
        /// <param name="UserCode"></param>
        /// <returns></returns>
        public static Dictionary<string, string> GetLimit(string UserCode, string PassWord, string database)
        {
            // The result always has Msg, and Lim is added only when Msg is the success text.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // 如果联网状态， 访问服务器断判断授权人是否正确
            if (NetWork.IsNetWorking)
            {
                JsonData limitParams = new JsonData();
                limitParams["UserCode"] = UserCode;
                limitParams["PassWord"] = AppUtil.GetMd5(PassWord);
                limitParams["database"] = database;
                string param = limitParams.ToJson();
                // The request itself sits outside the try below, so only reading the reply is
                // guarded.
                string limitRes = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, @"PosLoginService.ajax/GetLimit", param);
                try
                {
                    JsonData resultJson = JsonMapper.ToObject(limitRes);
                    dic["Msg"] = resultJson["Msg"].ToString();
                    // Any server Msg other than the exact success text is replaced by the generic
                    // wrong-code-or-password message.
                    if (dic["Msg"] == "验证成功！")
                    {
                        dic["Lim"] = resultJson["Lim"].ToString();
                    }
                    else
                    {
                        dic["Msg"] = "请输入正确的授权人编号或密码！";
                    }
                }
                catch (Exception)
                {
                    // A reply that is not JSON or lacks Msg is reported as a connection failure,
                    // and the raw reply is logged.
                    dic["Msg"] = "连接服务器失败，请检查网络是否正常！";
                    Log.Error(limitRes);
                    return dic;
                }
            }
            else
            {
                // Offline, a null table and an empty table are treated alike, unlike in Login,
                // which gives them different messages.
                DataTable dt = loginService.Login(UserCode, PassWord);
                if (dt == null || dt.Rows.Count == 0)
                {
                    dic["Msg"] = "请输入正确的授权人编号或密码！";
                }
                else
                {
                    dic["Msg"] = "验证成功！";
                    dic["Lim"] = dt.Rows[0]["lim"].ToString();
                }
            }
            return dic;
        }
        /// <summary>
        /// 退出登陆
        /// </summary>
        /// <param name="UserCode"></param>
        /// <param name="database"></param>
        public static bool ExitLogin(string UserCode, string database)
        {
            try
            {
                JsonData loginParams = new JsonData();
                loginParams["UserCode"] = UserCode;
                loginParams["database"] = database;
                string param = loginParams.ToJson();
                string loginRes = InvokeService.WebServiceRequest(MasterFormManager.ServiceUrl, @"PosLoginService.ajax/ExitLogin", param);
                // The reply is parsed the same way as in LoginSwitch, and any exception yields
                // false.
                return Convert.ToBoolean(loginRes.Replace("\"", ""));
            }
            catch
            {
                Log.Error("服务器端退出登陆异常，loginUserManager.cs  210行 ");
                return false;
            }
         }
        /// <summary>
        /// 登录退出时删除草稿
        /// </summary>
        public static void DeleteDraftBill()
        {
            loginService.DeleteDraftBill();
        }
        /// <summary>
        /// 监事主任登陆
        /// </summary>
        /// <param name="FullName"></param>
        /// <param name="PassWord"></param>
        /// <returns>0 用户名错误</returns>
        /// <returns>1 密码错误</returns>
        /// <returns>2 成功</returns>
        public static Dictionary<string, string> LoginMaster(string FullName, string PassWord)
        {
            // A null row means the name was not found. A row whose Msg column is "1" means a wrong
            // password.
            DataRow dt = loginService.LoginMaster(FullName, PassWord);
            Dictionary<string, string> LoginUser = new Dictionary<string, string>();
            if (dt == null)
                LoginUser["Msg"] = "0";
            else
                if (dt["Msg"].ToString() == "1")
                    LoginUser["Msg"] = "1";
                else
                {
                    // Code "2" is success, and Lim is taken from the power column rather than a
                    // lim column.
                    LoginUser["Msg"] = "2";
                    LoginUser["FullName"] = dt["fullname"].ToString();
                    LoginUser["Lim"] = dt["power"].ToString();
                    LoginUser["Eid"] = dt["id"].ToString();
                }
            return LoginUser;
        }

        /// <summary>
        /// This field is created by the factory once, when the class's static fields are
        /// initialized, and every method above calls through it.
        /// </summary>
        private static ILoginService loginService = AbstractDALFactory<ILoginService>.ChooseFactory();
    }
}
