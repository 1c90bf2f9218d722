/*
 * Tests for the member-card reader helper and the electronic scale helper against file-backed
 * devices. Each card test points MWRF32_CARD at its own temp file, fills it with card bytes and
 * checks what VipCardReadHelper reads or writes. The scale test runs scale.py under python3, which
 * creates a port file and reports a weight, and then reads that weight through ElecScaleHelper.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Calmebex.Peripheral;
using Xunit;

namespace Devices.Tests
{
    /// <summary>
    /// The member card on the reader stand-in (stubs/mwrf32): a 1024-byte file of 64 blocks, named by MWRF32_CARD.
    /// </summary>
    public class VipCardTests : IDisposable
    {
        private readonly string card = Path.GetTempFileName();

        public VipCardTests()
        {
            Environment.SetEnvironmentVariable("MWRF32_CARD", card);
        }

        public void Dispose()
        {
            File.Delete(card);
        }

        [Fact]
        public void A_member_number_written_to_a_card_is_read_back()
        {
            // An empty file counts as a blank card: Init must succeed, and the write must leave
            // data the following read returns.
            File.WriteAllBytes(card, new byte[0]); // a blank card on the reader
            var helper = new VipCardReadHelper(EVipCardType.爱码威读卡器, 0, 9600);
            Assert.True(helper.VipCardReaderInit(0));

            string err;
            // err is passed as the assertion message, so a failed write reports its reason.
            Assert.True(helper.VipCardReaderWrite("10086", out err), err);
            Assert.Equal("10086", helper.VipCardReaderRead(false));
        }

        [Fact]
        public void A_card_whose_sector_key_is_not_the_readers_is_refused()
        {
            byte[] blocks = new byte[1024];
            // Block 13 (offset 208) already holds a valid member number, so only the sector check
            // can make the read fail.
            System.Text.Encoding.ASCII.GetBytes("10086").CopyTo(blocks, 13 * 16);
            // Block 15 receives a fixed 16-byte trailer, and with it the read returns the text
            // "wrong" instead of the number.
            new byte[] { 0xA0, 0xA1, 0xA2, 0xA3, 0xA4, 0xA5, 0xFF, 0x07, 0x80, 0x69, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF }.CopyTo(blocks, 15 * 16);
            File.WriteAllBytes(card, blocks);
            var helper = new VipCardReadHelper(EVipCardType.爱码威读卡器, 0, 9600);
            Assert.True(helper.VipCardReaderInit(0));

            Assert.Equal("wrong", helper.VipCardReaderRead(false));
        }
    }

    public class ElecScaleTests
    {
        [Fact]
        public void The_weight_on_the_scale_is_read_from_its_frames()
        {
            string dir = Path.Combine(Path.GetTempPath(), "scale-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string port = Path.Combine(dir, "COM1");
            var scale = Process.Start(new ProcessStartInfo("python3",
                "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "scale.py") + "\" \"" + port + "\" 1.234") { UseShellExecute = false });
            try
            {
                // This polls up to 100 times at 50 ms, about five seconds, for the script to
                // create the port file.
                for (int i = 0; i < 100 && !File.Exists(port); i++) Thread.Sleep(50);
                var helper = new ElecScaleHelper(ElecScaleType.Dingjian, port, 9600);
                Assert.True(helper.IsInitSuc);
                Assert.Equal(1.234m, helper.GetWeight());
            }
            finally
            {
                // The process is killed and awaited so that it has ended before its folder is
                // deleted.
                scale.Kill();
                scale.WaitForExit();
                Directory.Delete(dir, true);
            }
        }
    }
}
