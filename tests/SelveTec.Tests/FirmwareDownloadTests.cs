using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// Firmware download to the charger, ICM, BMS, tilt controller and VX2 ICM: an Intel HEX image
    /// written here, the Program button clicked, a thread answering as the controller, and the
    /// frames the program sent read back into what each controller's flash received.
    /// </summary>
    [Collection("program")]
    public class FirmwareDownloadTests : IDisposable
    {
        readonly RunningProgram program;
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder and images
        /// never mix; Dispose removes the folder with everything in it.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "selvetec-fw-" + Guid.NewGuid().ToString("N"));

        public FirmwareDownloadTests(RunningProgram program)
        {
            this.program = program;
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// The byte depends on the low address byte (through *7) and on the page (&gt;&gt;8), so a
        /// block written at a wrong address shows up as a mismatch. For address 0x2000 and seed 5,
        /// 0xE000 + 0x20 + 5 truncates to 0x25.
        /// </summary>
        static byte ImageByte(int address, int seed) { return (byte)(address * 7 + (address >> 8) + seed); }

        /// <summary>Writes an image of 16-byte data records from start and returns its path.</summary>
        string WriteHex(string name, int start, int length, int seed = 0)
        {
            var text = new StringBuilder();
            // Each record holds up to 16 bytes and the last one holds the remainder, so start
            // 0x2000 with length 0x81 gives eight full records and a one-byte record at 0x2080.
            // Only a 16-bit address goes into a record and no extended address record is written,
            // so an image must end below 0x10000.
            for (int a = start; a < start + length; a += 16)
            {
                var record = new List<byte> { (byte)Math.Min(16, start + length - a), (byte)(a >> 8), (byte)a, 0 };
                for (int i = 0; i < record[0]; i++)
                    record.Add(ImageByte(a + i, seed));
                // The checksum is the two's complement of the sum of the count, address, type and
                // data bytes, so all bytes of a record add to zero modulo 256.
                record.Add((byte)-record.Sum(b => b));
                text.Append(':').Append(string.Concat(record.Select(b => b.ToString("X2")))).Append('\n');
            }
            string path = Path.Combine(folder, name + ".hex");
            File.WriteAllText(path, text.Append(":00000001FF\n").ToString());
            return path;
        }

        static string DM15(string controller, int status) { return "18D8F9" + controller + " 8 08 " + (status << 1).ToString("X2") + " 00 00 00 00 FF FF"; }

        /// <summary>
        /// Plays the controllers: reads each frame the program writes and appends the answers. A
        /// memory access request gets a DM15 with status 0 (status 4 for the boot loaders that are
        /// pointed at each 8-byte block, which also answer their boot request); a single data
        /// frame, or the last packet of a transport-protocol transfer, gets the DM15 with status 4;
        /// a request to send gets the clear to send, its last packet the end-of-message ack. The
        /// reboot request (command 6) of the 128-byte boot loaders is not answered.
        /// </summary>
        sealed class Controller : IDisposable
        {
            readonly Thread thread;
            volatile bool stop;

            public Controller(RunningProgram program, FileStream tx, bool pointerBootLoader)
            {
                // A boot request is answered only the first time per destination, because
                // HashSet.Add returns false on a repeat.
                var bootAnswered = new HashSet<string>();
                // Holds the packet count of the latest request to send, kept across lines so the
                // matching last transport packet can be recognised later.
                int packets = 0;
                thread = new Thread(() =>
                {
                    long position = 0;
                    string pending = "";
                    while (!stop)
                    {
                        var bytes = new byte[tx.Length - position];
                        tx.Seek(position, SeekOrigin.Begin);
                        int read = tx.Read(bytes, 0, bytes.Length);
                        position += read;
                        pending += Encoding.ASCII.GetString(bytes, 0, read);
                        int end = pending.LastIndexOf('\n');
                        var replies = new List<string>();
                        // Only whole lines are handled; a partial last line waits in pending until
                        // its newline arrives.
                        foreach (string line in end < 0 ? new string[0] : pending.Substring(0, end).Split('\n'))
                        {
                            string[] f = line.Split(' ');
                            // Standard frames are skipped. f[0] is the ID, f[1] the length and
                            // f[2] onward the data bytes, so f[3] is the second data byte.
                            if (f[0].Length != 8)
                                continue;
                            // pf is the second ID byte and da the third, which is the destination
                            // the program addressed.
                            string pf = f[0].Substring(2, 2), da = f[0].Substring(4, 2);
                            // A non-pointer loader leaves an access request whose second data byte
                            // is 1C unanswered, because its command, (0x1C >> 1) & 7 = 6, is the
                            // reboot request.
                            if (pf == "D9" && (pointerBootLoader || f[3] != "1C"))
                                replies.Add(DM15(da, pointerBootLoader ? 4 : 0));
                            else if (pf == "D7")
                                replies.Add(DM15(da, 4));
                            else if (pf == "EF" && pointerBootLoader && f[3] == "42" && bootAnswered.Add(da))
                                replies.Add(DM15(da, 0));
                            else if (pf == "EC" && f[2] == "10")
                            {
                                // The packet count is the fourth data byte of the request to send.
                                // The clear to send echoes it and names packet 1 as next.
                                packets = Convert.ToInt32(f[5], 16);
                                replies.Add("18ECF9" + da + " 8 11 " + f[5] + " 01 FF FF 00 D7 00");
                            }
                            else if (pf == "EB" && Convert.ToInt32(f[2], 16) == packets)
                                replies.AddRange(new[] { "18ECF9" + da + " 8 13 80 00 " + f[5] + " FF 00 D7 00", DM15(da, 4) });
                        }
                        // Keeps the unfinished tail; when no newline has arrived yet (end = -1),
                        // the whole text is kept.
                        pending = pending.Substring(end + 1);
                        if (replies.Count > 0)
                            program.Receive(replies.ToArray());
                        else
                            Thread.Sleep(1);
                    }
                }) { IsBackground = true };
                thread.Start();
            }

            /// <summary>
            /// Stops the loop and waits for the thread, so it no longer reads the stream once
            /// RunDownload closes it.
            /// </summary>
            public void Dispose() { stop = true; thread.Join(); }
        }

        /// <summary>
        /// What each controller (destination address) received, address by address: memory access
        /// requests with command 1 or 2 set the word address, single data frames and the packets
        /// of a transport-protocol transfer carry the bytes written from there on.
        /// </summary>
        static Dictionary<string, SortedDictionary<int, byte>> Flashed(string[] sent)
        {
            var flash = new Dictionary<string, SortedDictionary<int, byte>>();
            // address and left carry over from frame to frame. An access request sets where the
            // following data goes, and each byte written advances it, so consecutive blocks
            // continue without a new request.
            int address = 0, left = 0;
            foreach (string line in sent)
            {
                string[] f = line.Split(' ');
                if (f[0].Length != 8)
                    continue;
                string pf = f[0].Substring(2, 2), da = f[0].Substring(4, 2);
                byte[] d = f.Skip(2).Select(b => Convert.ToByte(b, 16)).ToArray();
                if (!flash.ContainsKey(da))
                    flash[da] = new SortedDictionary<int, byte>();
                // The command is in bits 1 to 3 of the second data byte, and only commands 1 and 2
                // move the address, so the reboot request (1C, command 6) leaves it unchanged. The
                // next three bytes are a little-endian word address doubled to bytes: 00 10 00
                // gives word 0x1000, which is byte address 0x2000.
                if (pf == "D9" && (((d[1] >> 1) & 7) == 1 || ((d[1] >> 1) & 7) == 2))
                    address = 2 * (d[2] | d[3] << 8 | d[4] << 16);
                else if (pf == "EC" && d[0] == 0x10)
                    left = d[1] | d[2] << 8;
                else if (pf == "D7")
                    for (int i = 0; i < 8; i++)
                        flash[da][address++] = d[i];
                else if (pf == "EB")
                    for (int i = 1; i < 8 && left > 0; i++, left--)
                        flash[da][address++] = d[i];
            }
            return flash;
        }

        /// <summary>The controller got exactly the addresses from..to-1, each with the expected byte.</summary>
        static void AssertFlashed(SortedDictionary<int, byte> flash, int from, int to, Func<int, byte> expected)
        {
            // The keys must be exactly the range, with no gap and no extra address;
            // SortedDictionary yields them in order, as Range does.
            Assert.Equal(Enumerable.Range(from, to - from), flash.Keys);
            // Lists up to five wrong addresses in hex, so a failure shows where the image went
            // astray rather than just reporting false.
            Assert.Equal("", string.Join(" ", flash.Where(b => b.Value != expected(b.Key)).Select(b => b.Key.ToString("X")).Take(5)));
        }

        /// <summary>Clicks Program with the controller answering, and waits for the background processes to run again.</summary>
        void RunDownload(string radio, string button, bool pointerBootLoader, int seconds)
        {
            program.Check(radio);
            program.ClearSent();
            // The stream opens and the controller starts before the click, so no frame of the
            // download goes unanswered. The inner using stops the controller before the stream
            // closes.
            using (var tx = new FileStream(program.TxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            using (new Controller(program, tx, pointerBootLoader))
            {
                program.Click(button);
                // The download is done when its thread has ended and CANDatatimer is enabled
                // again; seconds bounds the wait.
                Assert.True(program.WaitFor(() => !program.Get<Thread>("m_threadFirmwareDownload").IsAlive
                    && program.Get<System.Windows.Forms.Timer>("CANDatatimer").Enabled, seconds * 1000));
            }
        }

        [Theory]
        [InlineData("rbVX1NIBikeChoice", "m_strChargerFirmwareFileName", "btnBatteryChargerProgram", "4C", "Transfer Complete to VX1Ni Vehicle Charger")]
        [InlineData("rbVX1LiBikeChoice", "m_strVX1LiChargerFirmwareFileName", "btnLiBatteryChargerProg", "4C", "Transfer Complete to VX1Ni Vehicle Charger")]
        [InlineData("rbVX3LiBikeChoice", "m_strVX3LiChargerFirmwareFileName", "btnVX3LiFWDownloadChargerProg", "4C", "Transfer Complete to VX1Ni Vehicle Charger")]
        [InlineData("rbVX3LiBikeChoice", "m_strVX3LiTiltFirmwareFileName", "btnVX3LiFWDownloadTiltControllerProg", "27", "Transfer Complete to VX3 Vehicle Tilt Controller")]
        public void ChargerAndTiltControllerGetTheWholeImageIn128ByteBlocksFrom0x2000(string radio, string field, string button, string controller, string success)
        {
            // The last byte, alone in its record, is the first of a block: blocks 0x2000 and 0x2080.
            program.Set(field, WriteHex("charger", 0x2000, 0x81, 5));
            RunDownload(radio, button, false, 20);

            Assert.Equal(success, program.Text("tbStatusLine"));
            // The second block is sent whole, so 0x2081 to 0x20FF come out as 0xFF filler.
            AssertFlashed(Flashed(program.Sent())[controller], 0x2000, 0x2100, a => a < 0x2081 ? ImageByte(a, 5) : (byte)0xFF);
            // The boot loader is told to start the application: command 6 at address 0.
            Assert.Contains("18D9" + controller + "F9 8 00 1C 00 00 00 80 00 00", program.Sent());
        }

        [Theory]
        [InlineData("rbVX1NIBikeChoice", "btnICMFirmwareProg")]
        [InlineData("rbVX1LiBikeChoice", "btnVX1LiTiltFWProgram")]
        public void IcmGetsAddresses0x800To0x2000In8ByteBlocks(string radio, string button)
        {
            // Both bikes' buttons read the same ICM file field.
            program.Set("m_strICMFirmwareFileName", WriteHex("icm", 0x800, 0x40, 9));
            RunDownload(radio, button, false, 30);

            string status = program.Text("rtbGlobalStatusDisplay");
            // 0x1FF8 is the last 8-byte block below 0x2000, and 0x1800 is the span from 0x800 to
            // 0x2000.
            Assert.Contains("ICM Firmware Download::Programming Address 0x1FF8 of 0x1800", status);
            Assert.DoesNotContain("Failed", status);
            // The whole range 0x800 to 0x1FFF is written, with 0xFF past the 0x40-byte image.
            AssertFlashed(Flashed(program.Sent())["AA"], 0x800, 0x2000, a => a < 0x840 ? ImageByte(a, 9) : (byte)0xFF);
        }

        [Theory]
        [InlineData("rbVX1LiBikeChoice", "m_strVX1LiBMSFirmwareFileName", "m_strVX3LiBMSFirmwareFileName", "btnVX1LiBMSFWFileProgram")]
        [InlineData("rbVX3LiBikeChoice", "m_strVX3LiBMSFirmwareFileName", "m_strVX1LiBMSFirmwareFileName", "btnVX3LiFWDownloadBMSProg")]
        public void BmsBoardsEachGetTheirModelsImageFrom0x700To0x2000(string radio, string field, string otherModelsField, string button)
        {
            program.Set(field, WriteHex("bms", 0x700, 0x100, 1));
            // The other model's image uses another seed, so if that file were sent instead the
            // bytes would not match.
            program.Set(otherModelsField, WriteHex("other-bms", 0x700, 0x100, 2));
            // BMS boards are played with the pointer boot loader behaviour.
            RunDownload(radio, button, true, 60);

            Assert.Contains("Bms Firmware Download: complete run BMS command", program.Text("rtbGlobalStatusDisplay"));
            Assert.DoesNotContain("Failed", program.Text("rtbGlobalStatusDisplay"));
            var flash = Flashed(program.Sent());
            // The same image must reach all four boards.
            foreach (string board in new[] { "40", "41", "42", "43" })
                AssertFlashed(flash[board], 0x700, 0x2000, a => a < 0x800 ? ImageByte(a, 1) : (byte)0xFF);
        }

        [Fact]
        public void Vx2IcmGetsAddresses0To0x3000BehindItsBootLoaderJump()
        {
            program.Set("m_strVX2ICMFirmwareFileName", WriteHex("vx2icm", 0, 0x80, 3));
            RunDownload("rbVX2BikeChoice", "btnVX2FWDownloadICMProg", true, 60);

            Assert.Contains("VX2 ICM Firmware Download: complete run ICM command", program.Text("rtbGlobalStatusDisplay"));
            Assert.DoesNotContain("Failed", program.Text("rtbGlobalStatusDisplay"));
            // The first eight addresses hold these fixed bytes in place of the image, and the
            // image itself is checked from address 8 on.
            byte[] jump = { 0x0A, 0x16, 0x8A, 0x15, 0x00, 0x28, 0xFF, 0x03 };
            AssertFlashed(Flashed(program.Sent())["AA"], 0, 0x3000, a => a < 8 ? jump[a] : a < 0x80 ? ImageByte(a, 3) : (byte)0xFF);
        }

        [Fact]
        public void ChargerThatNeverAnswersEndsInTheTransferFailedMessage()
        {
            program.Check("rbVX1NIBikeChoice");
            program.Set("m_strChargerFirmwareFileName", WriteHex("silent", 0x2000, 0x80));
            program.ClearSent();
            // No Controller runs here, so every request the program sends goes unanswered.
            program.Click("btnBatteryChargerProgram");
            Assert.True(program.WaitFor(() => !program.Get<Thread>("m_threadFirmwareDownload").IsAlive
                && program.Get<System.Windows.Forms.Timer>("CANDatatimer").Enabled, 45000));

            Assert.Equal("Transfer Failed to VX1Ni Vehicle Charger", program.Text("tbStatusLine"));
            Assert.Contains("Unable to receive a dm_15 response for access to address: 0x2000", program.Text("rtbGlobalStatusDisplay"));
            // No transport-protocol packet went to the charger: the download stops at the
            // unanswered access request.
            Assert.DoesNotContain(program.Sent(), l => l.StartsWith("18EB4CF9"));
        }

        [Fact]
        public void FirmwarePathsComeBackFromTheSettingsFileAfterARestart()
        {
            // Each field, as its Browse button leaves it, with the text box that shows it at start.
            string[,] targets =
            {
                { "m_strChargerFirmwareFileName", "VX1NiChargerFirmwareFileName", "tbChargerHexFile" },
                { "m_strVX1LiChargerFirmwareFileName", "VX1LiChargerFirmwareFileName", "tbLiBatteryChargerHexFile" },
                { "m_strVX3LiChargerFirmwareFileName", "VX3LiChargerFirmwareFileName", "tbVX3LiFWDownloadChargerHexFile" },
                { "m_strICMFirmwareFileName", "VX1NiICMFirmwareFileName", "tbICMHexFile" },
                { "m_strICMFirmwareFileName", "VX1NiICMFirmwareFileName", "tbVX1LiTiltControllerFWFile" },
                { "m_strVX1LiBMSFirmwareFileName", "VX1LiBMSFirmwareFileName", "tbVX1LiBMSFirmwareFile" },
                { "m_strVX3LiBMSFirmwareFileName", "VX3LiBMSFirmwareFileName", "tbVX3LiFWDownloadBMSHexFile" },
                { "m_strVX3LiTiltFirmwareFileName", "VX3LiTiltFirmwareFileName", "tbVX3LiFWDownloadTiltControllerHexFile" },
                { "m_strVX2ICMFirmwareFileName", "VX2ICMFirmwareFileName", "tbVX2FWDownloadICMHexFile" },
            };
            // Each field gets an image named after it; the ICM field appears twice, so its file is
            // written twice to the same path.
            for (int i = 0; i < targets.GetLength(0); i++)
                program.Set(targets[i, 0], WriteHex(targets[i, 0], 0, 16));
            program.OnUi(() => program.Form.SaveDataFile());

            var saved = new XmlDocument();
            saved.Load(Path.Combine(program.Folder, "SelrovelDiagnosticsToolMasterDataFile.xml"));
            // Each element under FirmwareFileNames must hold its field's path.
            for (int i = 0; i < targets.GetLength(0); i++)
                Assert.Equal(program.Get<string>(targets[i, 0]), saved.SelectSingleNode("//FirmwareFileNames/" + targets[i, 1]).InnerText);

            // A restart: the fields start at other values, then the constructor's read of the settings.
            for (int i = 0; i < targets.GetLength(0); i++)
                program.Set(targets[i, 0], "none.hex");
            // The fields now hold none.hex, so the paths can only come back from the settings
            // file.
            program.OnUi(() => { program.Form.ReadDataFile(); program.Form.UpdateFirmwareFilePaths(); });
            for (int i = 0; i < targets.GetLength(0); i++)
            {
                string path = Path.Combine(folder, targets[i, 0] + ".hex");
                Assert.Equal(path, program.Get<string>(targets[i, 0]));
                // The text box must show the same path; the ICM path is checked in both of its
                // boxes.
                Assert.Equal(path, program.Text(targets[i, 2]));
            }
        }
    }
}
