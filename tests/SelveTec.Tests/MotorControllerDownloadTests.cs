using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// Motor controller downloads as a user runs them from the firmware download tab: Browse (the
    /// file dialog answered with a hand-made file), Program, and a thread playing the controller
    /// on the CAN stand-in. VX1 Ni, VX1 Li and VX3 Li take a TI ASCII-hex image and the flash
    /// kernels from "Firmware Download Utility Files"; VX2 talks CANopen SDO on 0x601/0x581.
    /// </summary>
    [Collection("program")]
    public class MotorControllerDownloadTests : IDisposable
    {
        const string McBoot = "18D905F9", McAck = "18D8F905 8 00 00 00 00 00 00 00 00";
        static readonly ushort[] Clear = { 0xC1A0, 0x0001 }, Erase = { 0xE5A0, 0x0002, 0x0003 }, Prog = { 0x9A00, 0x0004 };
        static readonly string[] KernelFiles = { "CLR24_X1.HEX", "ERA24_X1.HEX", "PRG24_X1.HEX" };

        readonly RunningProgram program;
        readonly string temp = Path.Combine(Path.GetTempPath(), "selvetec-mc-" + Guid.NewGuid().ToString("N"));
        readonly string kernels;
        readonly bool kernelFolderMade;
        volatile bool stop;

        public MotorControllerDownloadTests(RunningProgram program)
        {
            this.program = program;
            Directory.CreateDirectory(temp);
            kernels = Path.Combine(program.Folder, "Firmware Download Utility Files");
            kernelFolderMade = !Directory.Exists(kernels);
            Directory.CreateDirectory(kernels);
        }

        public void Dispose()
        {
            stop = true;
            foreach (string name in KernelFiles)
                File.Delete(Path.Combine(kernels, name));
            if (kernelFolderMade)
                Directory.Delete(kernels);
            Directory.Delete(temp, true);
        }

        [Theory]
        [InlineData("rbVX1NIBikeChoice", "btnMotorControllerBrowse", "btnMotorControllerProgram", "m_strMotorControllerFirmwareFileName", "tbMCHexFile")]
        [InlineData("rbVX1LiBikeChoice", "btnVX1LiMCFWDownload", "btnVX1LiMCFirmwareFileProg", "m_strVX1LiMCFirmwareFileName", "tbVX1LiMCFirmWareFile")]
        [InlineData("rbVX3LiBikeChoice", "btnVX3LiFWDownloadMCBrowse", "btnVX3LiFWDownloadMCProg", "m_strVX3LiMCFirmwareFileName", "tbVX3LiFWDownloadMCHexFile")]
        public void MotorControllerGetsTheKernelsThenTheImageBlockByBlock(string bike, string browse, string programButton, string field, string textBox)
        {
            program.Check(bike);
            WriteKernels();
            // 36 words at word 0, then 4 words at word 0x28: 88 bytes, two 64-byte blocks.
            ushort[] words = Enumerable.Range(0, 36).Select(i => (ushort)(0x1000 + i * 0x0101)).ToArray();
            ushort[] tail = { 0xAB01, 0xAB02, 0xAB03, 0xAB04 };
            string image = Write(bike + ".hex", "\x02", "$A0000,", TiBytes(words.Take(20)), TiBytes(words.Skip(20)),
                "$A0028,", TiBytes(tail), "\x03");
            string[] others = new[] { "m_strMotorControllerFirmwareFileName", "m_strVX1LiMCFirmwareFileName", "m_strVX3LiMCFirmwareFileName" }
                .Where(f => f != field).ToArray();
            string[] before = others.Select(f => program.Get<string>(f)).ToArray();

            Browse(browse, image);
            Assert.Equal(image, program.Get<string>(field));
            Assert.Equal(image, program.Text(textBox));
            Assert.Equal(before, others.Select(f => program.Get<string>(f)).ToArray());

            // The bootloader answers after each of the clear and erase kernels and after each
            // application block of 2 + 32 frames; the program kernel goes unanswered.
            int clr = 2 + Clear.Length, era = clr + 2 + Erase.Length, app = era + 2 + Prog.Length + 34;
            Thread controller = PlayBootloader(McAck, clr, era, app, app + 1 + 34);
            RunUntil(programButton, s => s == "Download completed successfully!!!...", 20000);
            stop = true;
            controller.Join(5000);
            WaitForBackgroundProcesses();

            ushort[] flash = new ushort[64];
            for (int i = 0; i < 64; i++)
                flash[i] = i < 36 ? words[i] : i >= 0x28 && i < 0x2C ? tail[i - 0x28] : (ushort)0xFFFF;
            var expected = new List<string>();
            foreach (ushort[] kernel in new[] { Clear, Erase, Prog })
                expected.AddRange(new[] { "00 00", Word((ushort)(kernel.Length - 1)) }.Concat(kernel.Select(Word)));
            expected.AddRange(new[] { "00 00", "1F 00" }.Concat(flash.Take(32).Select(Word)));
            expected.AddRange(new[] { "20 00", "20 00", "1F 00" }.Concat(flash.Skip(32).Select(Word)));
            expected.Add("00 00");
            string[] sent = Tx();
            Assert.Equal(expected, sent.Where(l => l.StartsWith(McBoot)).Select(l => l.Substring(11)).ToArray());
            Assert.True(Array.FindIndex(sent, l => l.StartsWith("18EF05F9 8")) < Array.FindIndex(sent, l => l.StartsWith(McBoot)));

            AssertPathComesBackAfterRestart(field, textBox, image);
        }

        [Fact]
        public void MotorControllerRunsStopBeforeTheImageWithoutKernelsOrOnABootloaderError()
        {
            program.Check("rbVX1NIBikeChoice");
            string image = Write("refused.hex", "$A0000,", TiBytes(new ushort[] { 0x1234, 0x5678 }));
            program.Set("m_strMotorControllerFirmwareFileName", image);

            // No kernels beside the .exe: each missing file is named and nothing goes to the boot loader.
            foreach (string name in KernelFiles)
                File.Delete(Path.Combine(kernels, name));
            program.ClearSent();
            RunUntil("btnMotorControllerProgram", s => s.Contains("Motor Controller Failed"), 10000);
            string status = program.Text("rtbGlobalStatusDisplay");
            foreach (string name in KernelFiles)
                Assert.Contains(name + "] does not exist", status);
            Assert.DoesNotContain(Tx(), l => l.StartsWith(McBoot) || l.StartsWith("18EF05F9"));
            WaitForBackgroundProcesses();

            // The boot loader rejects the clear kernel: the erase kernel and the image never go out.
            WriteKernels();
            program.ClearSent();
            Thread controller = PlayBootloader("18D8F905 8 01 00 00 00 00 00 00 00", 2 + Clear.Length);
            RunUntil("btnMotorControllerProgram", s => s.Contains("Motor Controller Failed"), 10000);
            Assert.Contains("a download error was indicated", program.Text("rtbGlobalStatusDisplay"));
            Assert.Equal(2 + Clear.Length, Tx().Count(l => l.StartsWith(McBoot)));
            stop = true;
            controller.Join(5000);
            WaitForBackgroundProcesses();
        }

        [Fact]
        public void Vx2MotorControllerGetsEverySegmentByteAtItsAddress()
        {
            program.Check("rbVX2BikeChoice");
            // Two segments: 8 bytes up to 0xFFFF, then 8 at 0x10000 and 8 at 0x10300 (0xFF between).
            byte[] low = { 1, 2, 3, 4, 5, 6, 7, 8 }, high = { 0x11, 0x12, 0x13, 0x14, 0x15, 0x16, 0x17, 0x18 }, far = { 0x21, 0x22, 0x23, 0x24, 0x25, 0x26, 0x27, 0x28 };
            string image = Write("vx2mc.hex", Hex(4, 0, 0, 0), Hex(0, 0xFFF8, low), Hex(4, 0, 0, 1), Hex(0, 0, high), Hex(0, 0x300, far), Hex(1, 0));
            Browse("btnVX2FWDownloadMCBrowse", image);
            Assert.Equal(image, program.Get<string>("m_strVX2MCFirmwareFileName"));

            Thread controller = Play(SdoController());
            // The program empties the controller's reply queue for 30 s before going back online.
            RunUntil("btnVX2FWDownloadMCProg", s => s == "Vx2 Motorcontroller programming success", 60000);
            stop = true;
            controller.Join(5000);
            WaitForBackgroundProcesses();

            var memory = new Dictionary<uint, byte>();
            for (uint i = 0; i < 8; i++)
            {
                memory[0xFFF8 + i] = low[i];
                memory[0x10000 + i] = high[i];
                memory[0x10300 + i] = far[i];
            }
            List<byte[]> frames = Tx().Where(l => l.StartsWith("601 ")).Select(Bytes).ToList();
            var blocks = new List<Tuple<uint, byte[]>>();
            for (int i = 0; i < frames.Count; i++)
            {
                if (!frames[i].Take(4).SequenceEqual(new byte[] { 0x23, 0x24, 0x5A, 0x05 }))
                    continue;
                // Address, size and block start, then 7-byte packets up to the one with bit 7 set.
                uint address = BitConverter.ToUInt32(frames[i], 4);
                int size = BitConverter.ToUInt16(frames[i + 1], 4), j = i + 3;
                var data = new List<byte>();
                do
                    data.AddRange(frames[j].Skip(1));
                while ((frames[j++][0] & 0x80) == 0);
                blocks.Add(Tuple.Create(address, data.Take(size).ToArray()));
            }
            Assert.Equal(new uint[] { 0xFFF8, 0x102F8 }, blocks.Select(b => b.Item1).ToArray());
            byte[] expected = Enumerable.Range(0xFFF8, 0x310).Select(a => memory.ContainsKey((uint)a) ? memory[(uint)a] : (byte)0xFF).ToArray();
            Assert.Equal(expected, blocks.SelectMany(b => b.Item2).ToArray());
            Assert.Equal(0x300, blocks[0].Item2.Length);

            // An image whose data comes before any type 04 record loads; a controller out of its boot
            // loader that refuses the user ID is then asked 16 times, and the download fails.
            program.Set("m_strVX2MCFirmwareFileName", Write("vx2mc-first64k.hex", Hex(0, 0x100, low), Hex(1, 0)));
            controller = Play(l => !l.StartsWith("601 ") ? null
                : l.Substring(9, 8) == "18 10 02" ? "581 8 4F 18 10 02 00 00 00 00" : "581 8 80 " + l.Substring(9, 8) + " 00 00 00 00");
            RunUntil("btnVX2FWDownloadMCProg", s => s == "DownLoad to VX2 Motor Controller Failed...", 30000);
            stop = true;
            controller.Join(5000);
            WaitForBackgroundProcesses();
            Assert.Equal(16, Tx().Count(l => l == "601 8 2B 00 50 03 00 00 EF FA"));

            AssertPathComesBackAfterRestart("m_strVX2MCFirmwareFileName", "tbVX2FWDownloadMCHexFile", image);
        }

        [Fact]
        public void Vx2MotorControllerGetsEveryWritableDcfParameterAndStoresThem()
        {
            program.Check("rbVX2BikeChoice");
            string dcf = Write("vx2mc.dcf", "[FileInfo]", "FileName=vx2mc.dcf",
                "[2000]", "ParameterName=Speed limit", "ObjFlags=0x0", "DataType=0007", "AccessType=rw", "ParameterValue=0x12345678",
                "[2001]", "ParameterName=Read only", "DataType=0006", "AccessType=ro", "ParameterValue=0x1111",
                "[2002]", "ParameterName=Left out", "ObjFlags=0x1", "DataType=0006", "AccessType=rw", "ParameterValue=0x2222",
                "[2003]", "ParameterName=Current", "DataType=0006", "AccessType=rw", "ParameterValue=0xBEEF",
                "[2004]", "ParameterName=Hex type", "DataType=0x0006", "AccessType=rw", "ParameterValue=0x0BAD",
                "[1600]", "SubNumber=2",
                "[1600sub0]", "DataType=0005", "AccessType=rw", "ParameterValue=0x1",
                "[1600sub1]", "DataType=0007", "AccessType=rw", "ParameterValue=0x60400010");
            // Both VX2 motor controller paths are saved by the Browse below.
            string firmware = Path.Combine(temp, "vx2 firmware.hex");
            program.Set("m_strVX2MCFirmwareFileName", firmware);
            Browse("btnVX2DCFDownloadMCBrowse", dcf);
            Assert.Equal(dcf, program.Get<string>("m_strVX2MCDCFFirmwareFilename"));

            Thread controller = Play(SdoController());
            // The program empties the controller's reply queue for 30 s before taking it off line.
            RunUntil("btnVX2FWDownloadMCdcfProg", s => s == "VX2 Motorcontroller DCF success ", 60000);
            stop = true;
            controller.Join(5000);
            WaitForBackgroundProcesses();

            string[] sdo = Tx().Where(l => l.StartsWith("601 ")).Select(l => l.Substring(6)).ToArray();
            int preop = Array.IndexOf(sdo, "2F 00 28 00 01 CD EF FA"), store = Array.IndexOf(sdo, "23 10 10 01 73 61 76 65");
            Assert.True(preop > 0 && store > preop, string.Join("\n", sdo));
            // PDO mapping counts go out as 0 first and with their value after the other entries.
            Assert.Equal(new[] { "23 00 20 00 78 56 34 12", "2B 03 20 00 EF BE EF FA", "2B 04 20 00 AD 0B EF FA",
                "2F 00 16 00 00 CD EF FA", "23 00 16 01 10 00 40 60", "2F 00 16 00 01 CD EF FA" }, sdo.Skip(preop + 1).Take(store - preop - 1).ToArray());
            Assert.Equal("2F 00 28 00 00 CD EF FA", sdo.Last());

            program.Set("m_strVX2MCFirmwareFileName", "none");
            AssertPathComesBackAfterRestart("m_strVX2MCDCFFirmwareFilename", "tbVX2MCdcfDownload", dcf);
            Assert.Equal(firmware, program.Get<string>("m_strVX2MCFirmwareFileName"));
        }

        [Fact]
        public void Vx2ReadShowsTheMotorControllerSoftwareAndDcfRevisions()
        {
            program.Check("rbVX2BikeChoice");
            var replies = new Dictionary<string, string>
            {
                { "40 0A 10 00", "581 8 43 0A 10 00 00 00 00 00" },
                { "60 00 00 00", "581 8 00 53 57 31 2E 32 2E 33" },
                { "70 00 00 00", "581 8 10 2D 41 00 00 00 00 00" },
                { "40 20 56 00", "581 8 4B 20 56 00 2B 1A 00 00" },
            };
            Thread controller = Play(l => l.StartsWith("601 ") && replies.ContainsKey(l.Substring(6, 11)) ? replies[l.Substring(6, 11)] : null);
            program.Click("ReadVX2FWRev");
            stop = true;
            controller.Join(5000);
            Assert.Equal("SW1.2.3-A", program.Text("tbVX2MCFirmwareDownloadVersion").TrimEnd('\0'));
            Assert.Equal("1a2b", program.Text("dcfchecksum"));
            Assert.Equal(new[] { "40 0A 10 00", "60 00 00 00", "70 00 00 00", "40 20 56 00" },
                Tx().Where(l => l.StartsWith("601 ")).Select(l => l.Substring(6, 11)).ToArray());
        }

        // ---- the controllers ----

        /// <summary>The MC boot loader: answers once the count of boot frames reaches each mark.</summary>
        Thread PlayBootloader(string ack, params int[] marks)
        {
            int next = 0, frames = 0;
            return Play(l =>
            {
                if (!l.StartsWith(McBoot) || next == marks.Length || ++frames != marks[next])
                    return null;
                next++;
                return ack;
            });
        }

        /// <summary>
        /// A CANopen controller already in its boot loader: every SDO request is accepted (0x60,
        /// access level 0x4F, checksum 0x4B), a block request with 0xA0, its data with 0xA2 and the
        /// packet after the last one (marked by bit 7) with 0xA1.
        /// </summary>
        static Func<string, string> SdoController()
        {
            bool inBlock = false, last = false;
            return l =>
            {
                if (!l.StartsWith("601 "))
                    return null;
                byte[] d = Bytes(l);
                string head = string.Join(" ", d.Skip(1).Take(3).Select(b => b.ToString("X2")));
                Func<int, string> reply = code => "581 8 " + code.ToString("X2") + " " + head + " 00 00 00 00";
                if (inBlock)
                {
                    inBlock = !last;
                    last = last || (d[0] & 0x80) != 0;
                    return reply(inBlock ? 0xA2 : 0xA1);
                }
                if (d[0] == 0xC2)
                {
                    inBlock = true;
                    last = false;
                    return reply(0xA0);
                }
                if (head == "18 10 02")
                    return "581 8 4F 18 10 02 00 00 FF 00";
                if (head == "31 5A 00" && d[0] == 0x40)
                    return "581 8 4B 31 5A 00 34 12 00 00";
                return reply(head == "00 50 01" ? 0x4F : 0x60);
            };
        }

        /// <summary>Watches TX and appends the answer to each new frame, until the test ends.</summary>
        Thread Play(Func<string, string> answer)
        {
            program.ClearSent();
            stop = false;
            var thread = new Thread(() =>
            {
                int seen = 0;
                DateTime end = DateTime.Now.AddSeconds(90);
                while (!stop && DateTime.Now < end)
                {
                    string[] lines = Tx();
                    for (; seen < lines.Length; seen++)
                    {
                        string reply = answer(lines[seen]);
                        if (reply != null)
                            program.Receive(reply);
                    }
                    Thread.Sleep(2);
                }
            }) { IsBackground = true };
            thread.Start();
            return thread;
        }

        // ---- helpers ----

        /// <summary>Complete TX lines, read while the program may be appending.</summary>
        string[] Tx()
        {
            using (var stream = new FileStream(program.TxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
            {
                string text = new StreamReader(stream).ReadToEnd();
                return text.Substring(0, text.LastIndexOf('\n') + 1).Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>Clicks a Program button and waits for the status line the run ends with.</summary>
        void RunUntil(string button, Func<string, bool> done, int milliseconds)
        {
            program.Type("tbStatusLine", "");
            program.Click(button);
            Assert.True(program.WaitFor(() => done(program.Get<Control>("tbStatusLine").Text), milliseconds), program.Text("rtbGlobalStatusDisplay"));
        }

        /// <summary>Clicks a Browse button and picks the file in the dialog it opens.</summary>
        void Browse(string button, string path)
        {
            program.BeginClick(button);
            program.AnswerFileDialog(path);
            Assert.True(program.WaitFor(() => !Application.OpenForms.Cast<Form>().Any(f => f != program.Form && f.Modal)));
            Assert.Equal(path, program.OnUi(() => program.Get<FileDialog>("opnFileDlgFirmware").FileName));
        }

        /// <summary>The path is read back from the settings XML as at a start of the program.</summary>
        void AssertPathComesBackAfterRestart(string field, string textBox, string path)
        {
            program.Set(field, "none");
            program.OnUi(() =>
            {
                program.Form.ReadDataFile();
                program.Form.UpdateFirmwareFilePaths();
            });
            Assert.Equal(path, program.Get<string>(field));
            Assert.Equal(path, program.Text(textBox));
        }

        void WaitForBackgroundProcesses()
        {
            Assert.True(program.WaitFor(() => program.Get<Thread>("m_threadRead") != null && program.Get<RadioButton>("rbVX2BikeChoice").Enabled, 10000));
        }

        void WriteKernels()
        {
            File.WriteAllLines(Path.Combine(kernels, "CLR24_X1.HEX"), Clear.Select(w => w.ToString("X4")));
            File.WriteAllLines(Path.Combine(kernels, "ERA24_X1.HEX"), Erase.Select(w => w.ToString("X4")).Concat(new[] { "Download completed" }));
            File.WriteAllLines(Path.Combine(kernels, "PRG24_X1.HEX"), Prog.Select(w => w.ToString("X4")));
        }

        string Write(string name, params string[] lines)
        {
            string path = Path.Combine(temp, name);
            File.WriteAllLines(path, lines);
            return path;
        }

        /// <summary>Words as a TI ASCII-hex data line, high byte first.</summary>
        static string TiBytes(IEnumerable<ushort> words)
        {
            return string.Join(" ", words.Select(w => (w >> 8).ToString("X2") + " " + (w & 0xFF).ToString("X2")));
        }

        /// <summary>A word as the boot loader receives it: low byte first.</summary>
        static string Word(ushort w) { return (w & 0xFF).ToString("X2") + " " + (w >> 8).ToString("X2"); }

        static string Hex(int type, int address, params byte[] data)
        {
            var record = new List<byte> { (byte)data.Length, (byte)(address >> 8), (byte)address, (byte)type };
            record.AddRange(data);
            record.Add((byte)(-record.Sum(b => b) & 0xFF));
            return ":" + string.Concat(record.Select(b => b.ToString("X2")));
        }

        static byte[] Bytes(string frame)
        {
            return frame.Split(' ').Skip(2).Select(b => Convert.ToByte(b, 16)).ToArray();
        }
    }
}
