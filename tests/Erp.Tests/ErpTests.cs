using System;
using System.Collections.Generic;
using Calmebex.AppUtils;
using Calmebex.PosModel;
using LitJson;
using Xunit;

namespace Erp.Tests
{
    /// <summary>
    /// The till's calls to the ERP server, made as the till makes them (001 InvokeService), against the stub's seed data.
    /// </summary>
    public class ErpTests : IClassFixture<ErpFixture>
    {
        private readonly ErpFixture erp;

        public ErpTests(ErpFixture erp)
        {
            this.erp = erp;
        }

        private HttpRequestResult<string, string> Call(string service, JsonData param)
        {
            return InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = erp.ServiceUrl + "GalbeniaServer/GalbeniaServer.Pos." + service,
                MethodParams = param,
                Timeout = 30000
            });
        }

        private string Login(string user, string password)
        {
            // LoginUserManager.ServerLogin's request
            JsonData p = new JsonData();
            p["UserCode"] = user;
            p["PassWord"] = AppUtil.GetMd5(password);
            p["database"] = "demo";
            p["kid"] = 1;
            p["posid"] = 1;
            p["macaddress"] = "00-11-22-33-44-55";
            var result = Call("PosLoginService.ajax/PosLogin", p);
            Assert.True(result.Status, result.ErrMsg);
            return JsonMapper.ToObject(result.Value)["Msg"].ToString();
        }

        [Fact]
        public void PosLogin_AcceptsSeedUserWithItsPassword()
        {
            Assert.Equal("登录成功！", Login("001", "123"));
        }

        [Fact]
        public void PosLogin_RefusesWrongPasswordWithHttp200()
        {
            Assert.Equal("用户名或密码错误！", Login("001", "321"));
        }

        [Fact]
        public void BaseAddress_AnswersTheSplashOnlineCheckWith200()
        {
            Assert.Equal(200, NetWork.HttpRequestState(erp.ServiceUrl, 30000));
        }

        [Fact]
        public void CheckPosVersion_AnswersTheShippedDatabaseVersion()
        {
            JsonData p = new JsonData();
            p["database"] = "demo";
            var result = Call("PosLoginService.ajax/CheckPosVersion", p);

            Assert.True(result.Status, result.ErrMsg);
            JsonData row = JsonMapper.ToObject(result.Value)[0];
            Assert.Equal("1.0", row["PosVersion"].ToString());
            Assert.Equal("0.94", row["PosVersionSuffix"].ToString());
            Assert.Equal(1, Convert.ToInt32(row["posvernum"].ToString()));
        }

        [Fact]
        public void SaveBill_ThenValidateUploadBill_ReturnsTheTillsBillNumber()
        {
            // PosSaleBillManager.UploadData: ValidateUploadBill per bill, SaveBill, ValidateUploadBill for the ids to mark.
            var bill = new BillIndex { PosBillNumberID = 42, BillType = 305, BillCode = "POS001-0042", POSID = 1, KID = 1, Guid = Guid.NewGuid().ToString() };
            bill.details.Add(new BillDetail { PID = 1, Qty = 2, UnitRate = 1, Total = 7 });
            string guids = "'" + bill.Guid + "'";
            JsonData validate = new JsonData();
            validate["posid"] = "1";
            validate["guids"] = guids;
            validate["database"] = "demo";
            Assert.Equal("", Call("PosBillSaveService.ajax/ValidateUploadBill", validate).Value.Replace("\"", ""));

            JsonData save = new JsonData();
            save["billstring"] = JsonMapper.ToJson(new List<BillIndex> { bill });
            save["database"] = "demo";
            var saved = Call("PosBillSaveService.ajax/SaveBill", save);
            Assert.True(Convert.ToBoolean(saved.Value), saved.ErrMsg);

            Assert.Equal("42", Call("PosBillSaveService.ajax/ValidateUploadBill", validate).Value.Replace("\"", ""));
        }
    }
}
