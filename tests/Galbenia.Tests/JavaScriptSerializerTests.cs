/*
 * Checks that JavaScriptSerializer carries a print bill through a serialize-and-deserialize round
 * trip with its master fields, detail fields and a detail item list of string dictionaries intact.
 */
using System.Collections.Generic;
using Calmebex.PosUI.NewPrint;
using Galbenia.Web.Ajax;
using Xunit;

namespace Galbenia.Tests
{
    // The print bill as 006 NewPrint/Print builds it (ReportField.cs is compiled in from 006).
    public class DetailField : ReportField
    {
        /// <summary>
        /// Passes both arguments straight to ReportField; the round trip reads dataField back from
        /// it.
        /// </summary>
        public DetailField(string name, string dataField) : base(name, dataField) { }
    }

    public class BillData
    {
        public MasterField[] masterFields;
        public DetailField[] detailFields;
        public DetailData detailData;
    }

    public class JavaScriptSerializerTests
    {
        [Fact]
        public void PrintData_RoundTrips()
        {
            // The second master field has an empty dataField and a numeric-looking value, which
            // must come back as the string "12.50".
            var bill = new BillData
            {
                masterFields = new[] { new MasterField("POS机名称", "jsr", "一号机"), new MasterField("现金收款", "", "12.50") },
                detailFields = new[] { new DetailField("商品编码", "goodscode") },
                detailData = new DetailData
                {
                    itemCount = 1,
                    itemList = new List<IDictionary<string, string>> { new Dictionary<string, string> { { "goodscode", "0001" } } }
                }
            };
            var serializer = JavaScriptSerializer.CreateInstance();

            // Deserialize<BillData> gets only the serialized text, so the assertions see just what
            // that text form carries.
            BillData back = serializer.Deserialize<BillData>(serializer.Serialize(bill));

            Assert.Equal("jsr", back.masterFields[0].dataField);
            Assert.Equal("12.50", back.masterFields[1].value);
            Assert.Equal("goodscode", back.detailFields[0].dataField);
            Assert.Equal(1, back.detailData.itemCount);
            Assert.Equal("0001", back.detailData.itemList[0]["goodscode"]);
        }
    }
}
