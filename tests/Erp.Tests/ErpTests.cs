/*
 * Tests that call the ERP stub through InvokeService.ServiceRequest the way the till does, with
 * one ErpFixture server shared by the whole class. Call builds each address from ServiceUrl, the
 * GalbeniaServer.Pos prefix and a service path. The bill test checks that a bill stored with
 * SaveBill is afterwards reported by ValidateUploadBill.
 */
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

        /// <summary>
        /// The 30-second timeout applies to each request; the result carries Value, Status and
        /// ErrMsg.
        /// </summary>
        private HttpRequestResult<string, string> Call(string service, JsonData param)
        {
            return InvokeService.ServiceRequest<string>(new ServiceRequestParams
            {
                Address = erp.ServiceUrl + "GalbeniaServer/GalbeniaServer.Pos." + service,
                MethodParams = param,
                Timeout = 30000
            });
        }

        [Fact]
        public void BaseAddress_AnswersTheSplashOnlineCheckWith200()
        {
            Assert.Equal(200, NetWork.HttpRequestState(erp.ServiceUrl, 30000));
        }

        [Fact]
        public void SaveBill_ThenValidateUploadBill_ReturnsTheTillsBillNumber()
        {
            // PosSaleBillManager.UploadData: ValidateUploadBill per bill, SaveBill, ValidateUploadBill for the ids to mark.
            var bill = new BillIndex { PosBillNumberID = 42, BillType = 305, BillCode = "POS001-0042", POSID = 1, KID = 1, Guid = Guid.NewGuid().ToString() };
            bill.details.Add(new BillDetail { PID = 1, Qty = 2, UnitRate = 1, Total = 7 });
            // guids is a list of single-quoted Guid values, here just one.
            string guids = "'" + bill.Guid + "'";
            JsonData validate = new JsonData();
            validate["posid"] = "1";
            validate["guids"] = guids;
            validate["database"] = "demo";
            // Before the save the stub knows no bill with this Guid and answers an empty string;
            // quotes are stripped from the returned value before comparing.
            Assert.Equal("", Call("PosBillSaveService.ajax/ValidateUploadBill", validate).Value.Replace("\"", ""));

            JsonData save = new JsonData();
            // The bill travels as JSON text inside the billstring parameter, as a one-element
            // list.
            save["billstring"] = JsonMapper.ToJson(new List<BillIndex> { bill });
            save["database"] = "demo";
            var saved = Call("PosBillSaveService.ajax/SaveBill", save);
            // ErrMsg serves as the assertion message, so a failed save shows the server's reason.
            Assert.True(Convert.ToBoolean(saved.Value), saved.ErrMsg);

            // Once saved, the same check returns the bill's PosBillNumberID as text. A new Guid
            // per run keeps this test independent of earlier saves on the shared server.
            Assert.Equal("42", Call("PosBillSaveService.ajax/ValidateUploadBill", validate).Value.Replace("\"", ""));
        }
    }
}
