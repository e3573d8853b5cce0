/*
 * Tests the riding-history tab against MotorControllerImage, a simulated controller memory of 1024
 * words addressed by byte. It tails the program's transmit file, answers each read frame from the
 * image and stores each write. RunJob clicks a button and waits for the worker thread the click
 * starts; Rows flattens the ListView into '|'-joined strings. The tests check the listed rows,
 * text boxes, the ridingHistory.txt dump, the saved file, the settings file and the exact frames
 * sent. Settings changed by a test are put back in finally blocks, and the restart test also
 * brings the original form back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// Shares the running program with the other collection classes, so these tests never run
    /// alongside the plot tests.
    /// </summary>
    [Collection("program")]
    public class RidingHistoryTests
    {
        readonly RunningProgram program;

        public RidingHistoryTests(RunningProgram program) { this.program = program; }

        string[] Sent() { return program.Sent(); }

        void ClearSent() { program.ClearSent(); }

        /// <summary>
        /// Plays the motor controller from a memory image of byte-addressed words: answers each EEPROM
        /// read (18EF05F9 ... 01) with 18EFF905 carrying the word in DATA2..3 and stores each write (... 02).
        /// </summary>
        sealed class MotorControllerImage : IDisposable
        {
            /// <summary>
            /// 1024 words cover byte addresses 0..2047. The indexer halves the address, so byte 154
            /// is word 77, and an odd address falls on the same word as the even one before it.
            /// </summary>
            public readonly ushort[] Words = new ushort[1024];
            readonly RunningProgram program;
            readonly Thread thread;
            volatile bool stop;
            /// <summary>
            /// The offset in TxFile up to which frames have been handled. It starts at the file's
            /// current length so that frames sent before the image existed are never answered.
            /// </summary>
            long position;

            public MotorControllerImage(RunningProgram program)
            {
                this.program = program;
                position = new FileInfo(program.TxFile).Length;
                thread = new Thread(Run) { IsBackground = true };
                thread.Start();
            }

            public ushort this[int address] { get { return Words[address / 2]; } set { Words[address / 2] = value; } }

            /// <summary>
            /// Packs two characters per word, low byte first: "VX" gives 'V' | 'X' &lt;&lt; 8. The
            /// text must have an even length, or text[i + 1] runs past its end; the 18-character
            /// VINs fill words 64..72.
            /// </summary>
            public void Text(int address, string text)
            {
                for (int i = 0; i < text.Length; i += 2)
                    this[address + i] = (ushort)(text[i] | text[i + 1] << 8);
            }

            void Run()
            {
                string pending = "";
                while (!stop)
                {
                    // Polls every millisecond and does nothing until the file grows.
                    Thread.Sleep(1);
                    if (new FileInfo(program.TxFile).Length == position)
                        continue;
                    {
                        string text;
                        using (var s = new FileStream(program.TxFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                        {
                            // A file shorter than the offset has been truncated (the restart test
                            // empties it), so reading starts again from 0.
                            if (s.Length < position)
                                position = 0;
                            s.Seek(position, SeekOrigin.Begin);
                            var bytes = new byte[s.Length - position];
                            position += s.Read(bytes, 0, bytes.Length);
                            text = pending + Encoding.ASCII.GetString(bytes);
                        }
                        // Only whole lines are parsed; the tail after the last '\n' waits in
                        // pending for the next read. With no newline, end is -1, the whole text
                        // stays pending and nothing is parsed.
                        int end = text.LastIndexOf('\n');
                        pending = text.Substring(end + 1);
                        var replies = new List<string>();
                        foreach (string[] f in text.Substring(0, end + 1).Split('\n').Select(l => l.Split(' ')))
                        {
                            // A request has ten fields: the ID, the length and eight data bytes.
                            // The address is little-endian in the first two data bytes, so "62 00"
                            // is 0x0062, and the last byte selects write (02) or read (01).
                            if (f.Length != 10 || f[0] != "18EF05F9")
                                continue;
                            // For a write, the value is little-endian in the next two bytes: "2C
                            // 01" is 0x012C = 300.
                            int address = Convert.ToInt32(f[3] + f[2], 16);
                            if (f[9] == "02")
                                this[address] = Convert.ToUInt16(f[5] + f[4], 16);
                            else if (f[9] == "01")
                                replies.Add(string.Format("18EFF905 8 {0} {1} {2:X2} {3:X2} 00 00 00 00", f[2], f[3], this[address] & 0xFF, this[address] >> 8));
                        }
                        // All replies found in one read are handed to the program together.
                        if (replies.Count > 0)
                            program.Receive(replies.ToArray());
                    }
                }
            }

            public void Dispose()
            {
                stop = true;
                thread.Join();
            }
        }

        /// <summary>Clicks a button that starts a motor-controller thread and waits until it and what it posts are done; returns the box it raised, if any.</summary>
        string RunJob(string button)
        {
            program.Click(button);
            // The job runs on m_threadFirmwareDownload; up to 60 s is allowed for it to finish,
            // and then 500 ms for any message box it raised.
            Assert.True(program.Get<Thread>("m_threadFirmwareDownload").Join(60000));
            return program.CloseMessageBox(500);
        }

        string[] Rows()
        {
            // Joins the sub-items of each row with '|'; an empty first column shows as a leading
            // '|', as in the Ni rows.
            return program.OnUi(() => program.Get<ListView>("lstViewRidingHistory").Items.Cast<ListViewItem>()
                .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray());
        }

        /// <summary>VX1 Ni layout: VIN at 128, Ah at 152/154, discharge at 160/162, NHA at 176, 10-byte blocks from 178.</summary>
        MotorControllerImage NiImage()
        {
            var mc = new MotorControllerImage(program);
            mc.Text(128, "VX1NIVIN0123456789");
            // The words written at consecutive byte addresses from 178 (178, 180, …) form the
            // blocks. The NHA word at 176 holds 208 = 0x00D0, which the dump check below reads
            // back.
            mc[154] = 1;
            mc[160] = 7377;
            mc[176] = 208;
            ushort[] blocks = { 3725, 2000, 7377, 0, 12, /* charge: */ 60, 0x8000 | 57, 40, 200, 0, 90, 40, 0, 0, 3 };
            for (int i = 0; i < blocks.Length; i++)
                mc[178 + 2 * i] = blocks[i];
            return mc;
        }

        /// <summary>VX1 Li layout: max current at 0x62, VIN at 128, temperature/cell at 148/150, Ah at 152, discharge at 160, NHA at 174, 24-byte blocks from 176.</summary>
        MotorControllerImage LiImage()
        {
            var mc = new MotorControllerImage(program);
            mc[0x62] = 300;
            mc.Text(128, "VX1LIVIN0123456789");
            mc[148] = 35;
            mc[150] = 2000;
            mc[152] = 7377;
            mc[162] = 1;
            mc[174] = 224;
            // Each block's ten words go to byte addresses 176, 178, … and 200, 202, …. The last
            // word of block0, 21 << 9 | 6 << 5 | 15, lists as the date 06/15/21 in row 1.
            ushort[] block0 = { 3725, 2000, 7377, 0, 7, 51 << 8 | 102, 30, 150 << 8 | 140, 1800, 21 << 9 | 6 << 5 | 15 };
            ushort[] block1 = { 60, 40, 0, 0, 0, 100 << 8 | 90, 25, 145 << 8 | 145, 45, 22 << 9 | 1 << 5 | 2 };
            for (int i = 0; i < 10; i++)
            {
                mc[176 + 2 * i] = block0[i];
                mc[200 + 2 * i] = block1[i];
            }
            return mc;
        }

        [Fact]
        public void UploadingVX1NiHistoryShowsTheImageAndWritesRidingHistoryTxt()
        {
            program.Check("rbVX1NIBikeChoice");
            program.Check("rbRidingHistoryDistanceKmUnit");
            using (NiImage())
                Assert.Null(RunJob("btnUploadRidingHistory"));
            string[] rows = Rows();
            // The Ni upload lists 187 rows; the save test below expects them all in the file, plus
            // a header line.
            Assert.Equal(187, rows.Length);
            Assert.Equal("|00:01:30|02.00|00.00|3|0|0|0|0|0.00|0.00|N/A", rows[0]);
            Assert.Equal("|00:01:00|CHRG |00.00|0|40|200|0|60|0.00|0.00|N/A", rows[1]);
            Assert.Equal("|01:02:05|100.00|01.00|12|0|0|0|0|0.00|0.00|N/A", rows[2]);
            Assert.Equal("|00:00:00|00.00|00.00|0|0|0|0|0|0.00|0.00|N/A", rows[3]);
            Assert.Equal("VX1NIVIN0123456789", program.Text("tbVin"));
            Assert.Equal("8.88", program.Text("tbRidingHistoryCurrentAcc"));
            Assert.Equal("01.00", program.Text("tbRidingHistorydischarge"));
            Assert.Equal("N/A Ni", program.Text("tbRidingHistoryBatTemp"));
            string[] dump = File.ReadAllLines(Path.Combine(program.Folder, "ridingHistory.txt"));
            Assert.Equal(1024, dump.Length);
            Assert.Equal("0x0B0    0x00D0", dump[88]);
            Assert.Equal("0x0B2    0x0E8D", dump[89]);
            // After a successful upload, both the upload and save buttons are enabled again.
            Assert.True(program.OnUi(() => program.Get<Button>("btnUploadRidingHistory").Enabled && program.Get<Button>("btnRidingHistorySave").Enabled));
        }

        [Fact]
        public void UploadingVX1LiHistoryShowsTheImage()
        {
            program.Check("rbVX1LiBikeChoice");
            program.Check("rbRidingHistoryDistanceKmUnit");
            // The 30 A pack choice is set because the discharge figures in the rows depend on it
            // (see the radio test below).
            program.Check("rbRidingHistoryPackCharge30Amps");
            using (LiImage())
                Assert.Null(RunJob("btnUploadRidingHistory"));
            string[] rows = Rows();
            Assert.Equal(78, rows.Length);
            Assert.Equal("01/02/22|00:01:00|02.00|00.00|0|100|90|0|25|3.48|3.48|00:00:45", rows[0]);
            Assert.Equal("06/15/21|01:02:05|100.00|01.00|7|51|102|06.00|30|3.60|3.36|00:30:00", rows[1]);
            Assert.Equal("VX1LIVIN0123456789", program.Text("tbVin"));
            Assert.Equal("300", program.Text("tbMaxCurrent"));
            Assert.Equal("35", program.Text("tbRidingHistoryBatTemp"));
            Assert.Equal("3", program.Text("tbRidingHistoryCellVoltage"));
            Assert.Equal("1.00", program.Text("tbRidingHistoryCurrentAcc"));
            Assert.Equal("08.88", program.Text("tbRidingHistorydischarge"));
        }

        [Fact]
        public void SavingTheHistoryWritesTheListedRowsToThePickedFile()
        {
            program.Check("rbVX1LiBikeChoice");
            using (LiImage())
                Assert.Null(RunJob("btnUploadRidingHistory"));
            string[] saved = SaveThroughDialog();
            Assert.StartsWith("Time Stamp    On Time       Distance      AmpHrs", saved[0]);
            // The file starts with a header line, then one line per listed row with each column
            // padded to 14 characters.
            Assert.Equal(Rows().Select(r => string.Concat(r.Split('|').Select(c => c.PadRight(14)))), saved.Skip(1));
        }

        [Fact]
        public void SavingVX1NiHistoryWritesEveryRow()
        {
            program.Check("rbVX1NIBikeChoice");
            program.Check("rbRidingHistoryDistanceKmUnit");
            using (NiImage())
                Assert.Null(RunJob("btnUploadRidingHistory"));
            string[] saved = SaveThroughDialog();
            // 188 lines: the header plus the 187 listed rows.
            Assert.Equal(188, saved.Length);
            // The saved Ni row has an empty last column where the list shows "N/A".
            Assert.Equal(string.Concat(new[] { "", "00:01:30", "02.00", "00.00", "3", "0", "0", "0", "0", "0.00", "0.00", "" }.Select(c => c.PadRight(14))), saved[1]);
        }

        /// <summary>Clicks Save, fills the file name in the file dialog and presses its Save button; returns the lines written.</summary>
        string[] SaveThroughDialog()
        {
            string path = Path.Combine(Path.GetTempPath(), "selvetec-history-" + Guid.NewGuid().ToString("N") + ".txt");
            program.BeginClick("btnRidingHistorySave");
            program.AnswerFileDialog(path);
            // The handler writes the file once the dialog has closed and ends by restarting the read thread.
            Assert.True(program.WaitFor(() => program.Get<Thread>("m_threadRead") != null));
            string[] lines = File.ReadAllLines(path);
            File.Delete(path);
            return lines;
        }

        [Fact]
        public void DistanceAndPackRadiosRedrawTheListAndAreKeptInTheSettings()
        {
            program.Check("rbVX1LiBikeChoice");
            program.Check("rbRidingHistoryDistanceKmUnit");
            program.Check("rbRidingHistoryPackCharge30Amps");
            using (LiImage())
                Assert.Null(RunJob("btnUploadRidingHistory"));
            // The radios write their choice to this settings file straight away, which the asserts
            // read back.
            string settings = Path.Combine(program.Folder, "SelrovelDiagnosticsToolMasterDataFile.xml");
            try
            {
                program.Check("rbRidingHistoryDistanceMiUnit");
                program.Check("rbRidingHistoryPackCharge42Amps");
                // 100.00 km shows as 62.50 mi (× 0.625), and the 06.00 figure at 30 becomes 08.40
                // at 42 (6 × 42 / 30).
                Assert.Equal("06/15/21|01:02:05|62.50|01.00|7|51|102|08.40|30|3.60|3.36|00:30:00", Rows()[1]);
                Assert.Contains("<DistanceUnits>MI</DistanceUnits>", File.ReadAllText(settings));
                Assert.Contains("<PackChargeAmpHrs>FORTY_TWO</PackChargeAmpHrs>", File.ReadAllText(settings));
            }
            finally
            {
                // Restored in finally so that later tests, and any later start that reads the
                // settings file, see km and 30 again.
                program.Check("rbRidingHistoryDistanceKmUnit");
                program.Check("rbRidingHistoryPackCharge30Amps");
            }
            Assert.Equal("06/15/21|01:02:05|100.00|01.00|7|51|102|06.00|30|3.60|3.36|00:30:00", Rows()[1]);
            Assert.Contains("<DistanceUnits>KM</DistanceUnits>", File.ReadAllText(settings));
            Assert.Contains("<PackChargeAmpHrs>THIRTY</PackChargeAmpHrs>", File.ReadAllText(settings));
        }

        [Fact]
        public void AVX3LiBikeStartedFromTheSettingsFileUploadsAndRedrawsLiRows()
        {
            program.Check("rbVX3LiBikeChoice");
            program.Check("rbRidingHistoryDistanceKmUnit");
            program.Check("rbRidingHistoryPackCharge30Amps");
            // The restart must not begin while a worker thread from an earlier job still owns the
            // controller.
            Assert.True(program.WaitFor(() => program.Get<Thread>("m_threadFirmwareDownload") == null || !program.Get<Thread>("m_threadFirmwareDownload").IsAlive));
            // A restart: the running window lets go of the channel, and a second start reads VX3 Li
            // back from the settings file the radio wrote.
            BindingFlags hidden = BindingFlags.Instance | BindingFlags.NonPublic;
            SelrovelMainForm first = program.Form;
            program.OnUi(() => typeof(Form).GetMethod("OnFormClosing", hidden).Invoke(first, new object[] { new FormClosingEventArgs(CloseReason.UserClosing, false) }));
            // Empties RxFile so the second instance sees none of the frames received before the
            // restart.
            using (new FileStream(program.RxFile, FileMode.Truncate, FileAccess.Write, FileShare.ReadWrite | FileShare.Delete)) { }
            SelrovelMainForm restarted = program.Start();
            program.Form = restarted;
            try
            {
                Assert.True(program.OnUi(() => program.Get<RadioButton>("rbVX3LiBikeChoice").Checked));
                using (LiImage())
                    Assert.Null(RunJob("btnUploadRidingHistory"));
                Assert.Equal(78, Rows().Length);
                Assert.Equal("01/02/22|00:01:00|02.00|00.00|0|100|90|0|25|3.48|3.48|00:00:45", Rows()[0]);
                program.Check("rbRidingHistoryDistanceMiUnit");
                program.Check("rbRidingHistoryPackCharge42Amps");
                Assert.Equal("06/15/21|01:02:05|62.50|01.00|7|51|102|08.40|30|3.60|3.36|00:30:00", Rows()[1]);
                program.Check("rbRidingHistoryDistanceKmUnit");
                program.Check("rbRidingHistoryPackCharge30Amps");
            }
            finally
            {
                program.OnUi(() => restarted.Close());
                program.Form = first;
                // Brings the first form's background work back up, since its closing handler
                // stopped it, so the following tests find it working.
                program.OnUi(() => typeof(SelrovelMainForm).GetMethod("StartBackgroundProcesses", hidden).Invoke(first, null));
            }
        }

        [Fact]
        public void ClearingTheHistoryZeroesTheWordsFrom148AndPointsTheNhaAtTheFirstBlock()
        {
            ClearSent();
            using (var mc = new MotorControllerImage(program))
            {
                for (int i = 0; i < mc.Words.Length; i++)
                    mc.Words[i] = 0xFFFF;
                Assert.Null(RunJob("btnClearRidingHistory"));
                string[] writes = Sent().Where(l => l.StartsWith("18EF05F9")).ToArray();
                // One write per byte address from 148 (0x94) to 2047 (0x07FF) is 2048 - 148 = 1900
                // frames; the extra one writes 178 (0x00B2) at address 176 (0x00B0) as the NHA.
                Assert.Equal(2048 - 148 + 1, writes.Length);
                Assert.Equal("18EF05F9 8 94 00 00 00 00 00 00 02", writes[0]);
                Assert.Equal("18EF05F9 8 FF 07 00 00 00 00 00 02", writes[writes.Length - 2]);
                Assert.Equal("18EF05F9 8 B0 00 B2 00 00 00 00 02", writes[writes.Length - 1]);
                Assert.True(program.WaitFor(() => mc[176] == 178));
                // The first 74 words (bytes 0..147) keep 0xFFFF, so the clear never touches
                // anything below 148.
                Assert.All(mc.Words.Take(74), w => Assert.Equal(0xFFFF, w));
                // Every word from 74 on is zero except word 88 (byte 176), which holds the NHA
                // value 178.
                Assert.All(mc.Words.Skip(74).Where((w, i) => i != 88 - 74), w => Assert.Equal(0, w));
            }
        }

        [Fact]
        public void MaxCurrentIsWrittenAndReadBack()
        {
            using (var mc = new MotorControllerImage(program))
            {
                ClearSent();
                program.Type("tbMaxCurrent", "300");
                program.Click("btnSetMaxCurrent");
                // 300 = 0x012C, sent little-endian as "2C 01" to address 0x62.
                Assert.Contains("18EF05F9 8 62 00 2C 01 00 00 00 02", Sent());
                Assert.True(program.WaitFor(() => mc[0x62] == 300));
                program.Type("tbMaxCurrent", "");
                // BeginClick leaves the read running; the test waits for the box to be filled
                // instead of for the click to return.
                program.BeginClick("btnReadCurrent");
                Assert.True(program.WaitFor(() => program.Get<TextBox>("tbMaxCurrent").Text != ""));
                Assert.Equal("300", program.Text("tbMaxCurrent"));
                Assert.Contains("18EF05F9 8 62 00 00 00 00 00 00 01", Sent());
            }
        }

        [Fact]
        public void EncoderOffsetIsWrittenAndReadBack()
        {
            using (var mc = new MotorControllerImage(program))
            {
                ClearSent();
                program.Type("tbManualEncoder", "4660");
                program.Click("btnWriteEncoder");
                // 4660 = 0x1234, sent as "34 12" to address 0x66.
                Assert.Contains("18EF05F9 8 66 00 34 12 00 00 00 02", Sent());
                Assert.True(program.WaitFor(() => mc[0x66] == 4660));
                program.Type("tbManualEncoder", "");
                program.BeginClick("btnReadEncoder");
                Assert.True(program.WaitFor(() => program.Get<TextBox>("tbManualEncoder").Text != ""));
                Assert.Equal("4660", program.Text("tbManualEncoder"));
                Assert.Contains("18EF05F9 8 66 00 00 00 00 00 00 01", Sent());
            }
        }

        [Fact]
        public void AnUnansweredHistoryReadEndsInTheTimeOutMessage()
        {
            program.Check("rbVX1NIBikeChoice");
            ClearSent();
            program.Click("btnUploadRidingHistory");
            // No image is running, so the first read gets no answer; up to 45 s is allowed for the
            // time-out box, and its text names address 0x0.
            string box = program.CloseMessageBox(45000);
            Assert.StartsWith("PGN message receive error|Unable to receive a PGN response for access to address: 0x0|", box);
            // The unanswered read leaves the NHA at 0x0000, which matches no known block start, so
            // a second box follows.
            Assert.Contains("NHA address: 0x0000 read from memory doesn't match any starting addresses on record", program.CloseMessageBox());
            Assert.True(program.Get<Thread>("m_threadFirmwareDownload").Join(10000));
            // Only the one read frame goes out: the job stops after the first failed read.
            Assert.Single(Sent(), l => l.StartsWith("18EF05F9"));
            // After the failure, upload is enabled again and save stays disabled.
            Assert.True(program.OnUi(() => program.Get<Button>("btnUploadRidingHistory").Enabled && !program.Get<Button>("btnRidingHistorySave").Enabled));
        }
    }
}
