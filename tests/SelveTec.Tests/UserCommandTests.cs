/*
 * Drives the running window as a user would to test user-defined CAN commands and read values:
 * groups are made, edited through their modal dialogs, deleted, saved and imported. Each test then
 * checks the checkbox labels, the frames sent, the values shown for received frames and the
 * collection files. Control access goes through program.OnUi, and clicks that open a modal dialog
 * are posted with BeginInvoke so the test thread can fill and accept the dialog while the handler
 * waits in it. All tests share one RunningProgram, so each first deletes all groups of the kind it
 * uses.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SelveTec.Tests
{
    /// <summary>
    /// User-defined CAN commands (tab tabUserCmds) and read values (tab tabPgConfigPGN): the groups
    /// GUILayoutManager builds, their edit dialogs, the bus, and the collection files.
    /// </summary>
    [Collection("program")]
    public class UserCommandTests
    {
        /// <summary>
        /// Every group's controls sit in Panel1 of one of these two split containers, so a group's
        /// Edit or Send button is found by its text and its position there.
        /// </summary>
        const string Cmds = "splitContainer1Cmds", Reads = "splitContainerRead";
        readonly RunningProgram program;

        public UserCommandTests(RunningProgram program) { this.program = program; }

        /// <summary>
        /// The tests read these files right after a change to see what was written, without any
        /// explicit save.
        /// </summary>
        string CmdFile { get { return Path.Combine(program.Folder, "SelrovelCmdCtrlCollection.xml"); } }
        string ReadFile { get { return Path.Combine(program.Folder, "SelrovelReadCtrlCollection.xml"); } }

        // ---- helpers ----

        T[] Group<T>(string split) where T : Control
        {
            // Returns the controls of type T in Panel1's collection order, which is the order the
            // tests index groups by; for example, [0] is the first group made.
            return program.OnUi(() => program.Get<SplitContainer>(split).Panel1.Controls.OfType<T>().ToArray());
        }

        Button[] Buttons(string split, string text) { return Group<Button>(split).Where(b => b.Text == text).ToArray(); }

        /// <summary>
        /// Each text is read on the UI thread on its own, giving the checkbox texts in group order.
        /// </summary>
        string[] Labels(string split) { return Group<CheckBox>(split).Select(c => program.OnUi(() => c.Text)).ToArray(); }

        static void RaiseClick(Control c)
        {
            // Calls the protected OnClick by reflection so the control's Click handlers run
            // directly; it has to run on the UI thread, hence ClickControl and BeginClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        void ClickControl(Control c) { program.OnUi(() => RaiseClick(c)); }

        /// <summary>For clicks that open a modal dialog: the result completes when the click's handler returns.</summary>
        IAsyncResult BeginClick(Control c) { return program.Form.BeginInvoke(new Action(() => RaiseClick(c))); }

        Form Open(string typeName)
        {
            // Matches by type name among the open forms and returns null when none is open, which
            // Edit uses both to wait for the dialog and to see it close.
            return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName);
        }

        /// <summary>Clicks a group's Edit, types the texts (name=text) into the dialog one key at a time,
        /// returns what the boxes then show and accepts.</summary>
        string[] Edit(Button edit, string[] entries, Action afterAccept = null)
        {
            // A button in the commands panel opens CmdPGNEditForm; any other opens the read-value
            // dialog.
            string type = edit.Parent == program.Get<SplitContainer>(Cmds).Panel1 ? "CmdPGNEditForm" : "ReadPGNEditForm";
            IAsyncResult click = BeginClick(edit);
            // The click was only posted, so the test must wait for the dialog to appear before its
            // boxes can be found.
            Assert.True(program.WaitFor(() => Open(type) != null));
            string[] shown = program.OnUi(() =>
            {
                Form f = Open(type);
                return entries.Select(e =>
                {
                    string[] kv = e.Split(new[] { '=' }, 2);
                    TextBox tb = (TextBox)f.Controls.Find(kv[0], true).Single();
                    // Clearing the box and then growing its text one character at a time lets any
                    // check run on each text change drop a character as it arrives. The returned
                    // text is what was kept; for example, typing "1Z" leaves "1".
                    tb.Text = "";
                    foreach (char ch in kv[1])
                        tb.Text += ch;
                    return tb.Text;
                }).ToArray();
            });
            // Clicking the button whose DialogResult is OK closes the dialog and lets the click
            // handler go on with the new values.
            program.OnUi(() => RaiseClick(Open(type).Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK)));
            Assert.True(program.WaitFor(() => Open(type) == null));
            // Runs while the click handler may still be blocked in something shown after
            // acceptance, such as a message box that must be closed before the handler can return.
            if (afterAccept != null)
                afterAccept();
            // Fails the test if the click handler has not returned within 10 seconds.
            Assert.True(click.AsyncWaitHandle.WaitOne(10000));
            return shown;
        }

        void EditCommand(int i, string label, string pgn, string bytes)
        {
            // The bytes are separated by spaces and go to boxes tbDB0, tbDB1 and so on by
            // position; boxes that are not named keep their text.
            string[] b = bytes.Split(' ');
            Edit(Buttons(Cmds, "Edit")[i], new[] { "tbUserCmdConfigLabel=" + label, "tbUserCmdConfigPGN=" + pgn }
                .Concat(b.Select((x, k) => "tbDB" + k + "=" + x)).ToArray());
        }

        void EditRead(int i, string label, string pgn, string scale, string offset, string bits, string units, Action afterAccept = null)
        {
            Edit(Buttons(Reads, "Edit")[i], new[] { "tbUserReadConfigLabel=" + label, "tbUserReadConfigPGN=" + pgn, "tbUserReadConfigScaleFactor=" + scale,
                "tbUserReadConfigOffset=" + offset, "tbUserReadConfigBitRange=" + bits, "tbUserReadConfigUnits=" + units }, afterAccept);
        }

        /// <summary>Deletes all groups, makes two and edits them.</summary>
        void TwoCommands()
        {
            program.Click("btnUserCmdDeleteAll");
            program.Click("btnNewConfigCmd");
            program.Click("btnNewConfigCmd");
            EditCommand(0, "Horn", "18EF0517", "01 02 03 04 05 06 07 08");
            // This command types a seven-digit PGN and a one-digit byte, so the tests can see how
            // they are padded when sent.
            EditCommand(1, "Lamp", "CFF2A17", "A0 B1 C2 D3 E4 F5 6 7F");
        }

        void TwoReadValues()
        {
            program.Click("btnUserReadConfigDeleteAll");
            program.Click("btnUserReadConfigNew");
            program.Click("btnUserReadConfigNew");
            // Bit ranges are typed as high:low; 15:8 picks the second data byte, as traced in the
            // read-value test.
            EditRead(0, "Temp", "FF4017", "0.5", "-40", "15:8", "C");
            EditRead(1, "Nibbles", "FF4117", "2", "1", "11:4", "V");
        }

        string[] Send()
        {
            // Emptying the sent record first means the result holds only frames from these clicks,
            // one per Send button in group order. Each frame is written as ID, length and the
            // eight bytes in hex.
            program.ClearSent();
            foreach (Button send in Buttons(Cmds, "Send"))
                ClickControl(send);
            return program.Sent();
        }

        string[] ValuesAfter(params string[] frames)
        {
            // Emptying every box first lets a non-empty last box signal that the new frames have
            // been handled.
            foreach (TextBox tb in Group<TextBox>(Reads))
                program.OnUi(() => tb.Text = "");
            program.Receive(frames);
            TextBox[] boxes = Group<TextBox>(Reads);
            // Frames are taken in order, so once the last box shows a value the others have had theirs.
            program.WaitFor(() => boxes.Last().Text != "", 5000);
            // The wait's outcome is not checked, so a box that took no frame is returned as "",
            // which AReadValueTakesOnlyItsPGNFromItsSourceAddress relies on.
            return boxes.Select(b => program.OnUi(() => b.Text)).ToArray();
        }

        /// <summary>Runs Save or Import through its file dialog, naming the file as a user types it.</summary>
        void FileDialog(string button, string path)
        {
            // Posted like a dialog-opening click, since Save and Import block in their file dialog
            // until AnswerFileDialog gives it the path.
            IAsyncResult click = BeginClick(program.Get<Control>(button));
            program.AnswerFileDialog(path);
            Assert.True(click.AsyncWaitHandle.WaitOne(10000));
        }

        /// <summary>What the constructor does with the collection files at the next start.</summary>
        void Restart(string manager, string load)
        {
            program.OnUi(() =>
            {
                object man = program.Get<object>(manager);
                // The load and RefreshControls methods are looked up by name on the manager's
                // runtime type; RefreshControls then rebuilds the panel from what the load
                // produced.
                man.GetType().GetMethod(load).Invoke(man, new object[] { string.Empty });
                man.GetType().GetMethod("RefreshControls").Invoke(man, null);
            });
        }

        // ---- commands ----

        [Fact]
        public void CommandsMadeAndEditedAreSentAndComeBackAtTheNextStart()
        {
            TwoCommands();
            Assert.Equal(new[] { "Horn", "Lamp" }, Labels(Cmds));
            // The second frame shows the padding applied on send: PGN CFF2A17 goes out as
            // 0CFF2A17, and byte 6 goes out as 06.
            string[] frames = { "18EF0517 8 01 02 03 04 05 06 07 08", "0CFF2A17 8 A0 B1 C2 D3 E4 F5 06 7F" };
            Assert.Equal(frames, Send());

            // The file already holds the padded PGN, and the reload below must bring back the same
            // labels and frames.
            string xml = File.ReadAllText(CmdFile);
            Assert.Contains("<Label>Lamp</Label>", xml);
            Assert.Contains("<PGN>0CFF2A17</PGN>", xml);
            Restart("guiMan", "LoadCmdCtrlSetFromXMLFile");
            Assert.Equal(new[] { "Horn", "Lamp" }, Labels(Cmds));
            Assert.Equal(frames, Send());
        }

        [Fact]
        public void DeleteRemovesTheCheckedCommandsAndDeleteAllTheRest()
        {
            TwoCommands();
            // Checking the first group's box marks only that group for Delete.
            CheckBox horn = Group<CheckBox>(Cmds)[0];
            program.OnUi(() => horn.Checked = true);
            program.Click("btnDeleteConfigCmd");
            Assert.Equal(new[] { "Lamp" }, Labels(Cmds));
            Assert.Equal(new[] { "0CFF2A17 8 A0 B1 C2 D3 E4 F5 06 7F" }, Send());
            Assert.DoesNotContain("Horn", File.ReadAllText(CmdFile));

            program.Click("btnUserCmdDeleteAll");
            Assert.Empty(Group<Control>(Cmds));
            // After Delete All, the command file holds no CtrlGrp entries at all.
            Assert.DoesNotContain("CtrlGrp", File.ReadAllText(CmdFile));
        }

        [Fact]
        public void SavedCommandsAreImportedBack()
        {
            // A fresh temp name for each run keeps runs from reading each other's files, and
            // finally removes the file even when an assertion fails.
            string saved = Path.Combine(Path.GetTempPath(), "selvetec-cmds-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                TwoCommands();
                FileDialog("btnSaveCmdConfig", saved);
                Assert.True(File.Exists(saved));
                program.Click("btnUserCmdDeleteAll");
                FileDialog("btnImportCmdConfig", saved);
                Assert.Equal(new[] { "Horn", "Lamp" }, Labels(Cmds));
                Assert.Equal(new[] { "18EF0517 8 01 02 03 04 05 06 07 08", "0CFF2A17 8 A0 B1 C2 D3 E4 F5 06 7F" }, Send());
                // Import also rewrites the command file, so the imported groups stay for the next
                // start.
                Assert.Contains("<Label>Horn</Label>", File.ReadAllText(CmdFile));
            }
            finally { File.Delete(saved); }
        }

        // ---- read values ----

        [Fact]
        public void ReadValuesShowTheMaskedBitsScaledAndComeBackAtTheNextStart()
        {
            TwoReadValues();
            Assert.Equal(new[] { "Temp", "Nibbles" }, Labels(Reads));
            // Each read group's Label shows its units.
            Assert.Equal(new[] { "C", "V" }, Group<Label>(Reads).Select(l => program.OnUi(() => l.Text)).ToArray());
            // 0xC8 = 200 -> 200 * 0.5 - 40; bits 4..11 of CD AB are 0xDA = 218 -> 218 * 2 + 1
            string[] frames = { "18FF4017 8 00 C8 00 00 00 00 00 00", "18FF4117 8 AB CD 00 00 00 00 00 00" };
            Assert.Equal(new[] { "60", "437" }, ValuesAfter(frames));

            Restart("guiReadMan", "LoadReadCtrlSetFromXMLFile");
            Assert.Equal(new[] { "Temp", "Nibbles" }, Labels(Reads));
            Assert.Equal(new[] { "60", "437" }, ValuesAfter(frames));
        }

        [Fact]
        public void AReadValueTakesOnlyItsPGNFromItsSourceAddress()
        {
            TwoReadValues();
            // The first frame's ID differs from Temp's only in its last two hex digits, so Temp's
            // box stays empty while Nibbles still gets 437.
            Assert.Equal(new[] { "", "437" }, ValuesAfter("18FF4018 8 00 C8 00 00 00 00 00 00", "18FF4117 8 AB CD 00 00 00 00 00 00"));
        }

        [Fact]
        public void ReadValuesAreDeletedSavedAndImportedBack()
        {
            string saved = Path.Combine(Path.GetTempPath(), "selvetec-reads-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                TwoReadValues();
                // The groups are saved before the deletes, so the import later brings back both of
                // them.
                FileDialog("btnUserReadConfigSave", saved);
                CheckBox temp = Group<CheckBox>(Reads)[0];
                program.OnUi(() => temp.Checked = true);
                program.Click("btnUserReadConfigDelete");
                Assert.Equal(new[] { "Nibbles" }, Labels(Reads));
                Assert.DoesNotContain("Temp", File.ReadAllText(ReadFile));
                program.Click("btnUserReadConfigDeleteAll");
                Assert.Empty(Group<Control>(Reads));

                FileDialog("btnUserReadConfigImport", saved);
                Assert.Equal(new[] { "Temp", "Nibbles" }, Labels(Reads));
                Assert.Equal(new[] { "60", "437" }, ValuesAfter("18FF4017 8 00 C8 00 00 00 00 00 00", "18FF4117 8 AB CD 00 00 00 00 00 00"));
                Assert.Contains("<Label>Temp</Label>", File.ReadAllText(ReadFile));
            }
            finally { File.Delete(saved); }
        }

        // ---- the edit forms' checks ----

        [Fact]
        public void TheEditFormsRefuseCharactersThatAreNotHex()
        {
            program.Click("btnUserCmdDeleteAll");
            program.Click("btnNewConfigCmd");
            string[] shown = Edit(Buttons(Cmds, "Edit")[0], new[] { "tbUserCmdConfigPGN=18EX0F51701", "tbDB0=1Z", "tbDB1=FFF", "tbDB2=G5" });
            // The PGN box drops X and keeps eight digits, and byte boxes drop non-hex characters
            // and keep two. So 18EX0F51701 becomes 18E0F517, FFF becomes FF, and G5 becomes 5.
            Assert.Equal(new[] { "18E0F517", "1", "FF", "5" }, shown);
            // Bytes that were never typed into are sent as 00, and one-digit bytes are padded to
            // two.
            Assert.Equal(new[] { "18E0F517 8 01 FF 05 00 00 00 00 00" }, Send());

            program.Click("btnUserReadConfigDeleteAll");
            program.Click("btnUserReadConfigNew");
            shown = Edit(Buttons(Reads, "Edit")[0], new[] { "tbUserReadConfigPGN=FF4G017", "tbUserReadConfigScaleFactor=1", "tbUserReadConfigOffset=0", "tbUserReadConfigBitRange=7:0" });
            Assert.Equal("FF4017", shown[0]);
            // With scale 1, offset 0 and bits 7:0, the first byte 0x21 is shown as 33.
            Assert.Equal(new[] { "33" }, ValuesAfter("18FF4017 8 21 00 00 00 00 00 00 00"));
        }

        [Fact]
        public void AReadEditWithoutABitRangeIsRefusedAndNotSaved()
        {
            TwoReadValues();
            string message = null;
            // A bit range of 8 has no colon, so accepting brings up an error message box;
            // afterAccept closes it and keeps its text.
            EditRead(1, "Broken", "FF4217", "1", "0", "8", "A", () => message = program.CloseMessageBox());
            Assert.Contains("Parsing Error of BitRange: 1 arguments found", message);
            // The refused edit leaves the second group as Nibbles and keeps Broken out of the read
            // file.
            Assert.Equal(new[] { "Temp", "Nibbles" }, Labels(Reads));
            Assert.DoesNotContain("Broken", File.ReadAllText(ReadFile));
        }
    }
}
