using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// Application control (jobs 36-45), the Dragon bridge's LED and mute (30, 39), profile and
    /// preference persistence, import, export and language (49, 6, 7, 8), and the shipped default
    /// profile. The application in front is `xev`, which prints every key it gets.
    /// </summary>
    public class ApplicationControlTests
    {
        private const string Xev = "/usr/bin/xev";

        // Items of the File menu, counted with the Down key.
        private const int FileImport = 1;
        private const int FileExport = 2;
        private const int FileLanguage = 3;
        private const int FileExit = 5;

        /// <summary>
        /// Shortcut and text steps type into xev, a started program proves the start step, the wait
        /// shows a balloon, and the Dragon step drives the microphone and the record LED.
        /// </summary>
        [Fact]
        public void AButtonPressRunsTheStepsOfTheFrontApplicationsTemplateAndDragonDrivesTheLed()
        {
            using (ProgramRun run = new ProgramRun())
            {
                string started = Path.Combine(run.Home, "started");
                // Written into app data before Start, so the program finds the template when it
                // loads its profile.
                WriteProfile(run, Xev,
                    "<ShortcutCommand modifierKeys='1'><KeyCode>65</KeyCode></ShortcutCommand>" +
                    "<TextCommand text='hi' />" +
                    "<StartApplicationCommand application='/bin/touch' commandLine='" + started + "' startMode='0' restrict='0' />" +
                    "<WaitingCommand time='3' showTimeRemaining='1' />" +
                    "<DragonCommand command='211' userCommand='' />");
                // Set before Start: the environment is handed to the program only when it starts.
                run.Environment["DRAGON_STUB_PROCESS"] = "xev";
                run.Start();
                run.WaitForWindow("RecMic Configuration Tool");
                // Waits until the control thread is running, so the press that follows is not
                // missed.
                run.WaitForTrace("(ApplicationControl:ApplicationControlThread) start");
                // xev must have the focus for its template, not the default one, to answer the
                // button.
                using (XevWindow xev = new XevWindow(run, true))
                {
                    run.Device("press FUNC_A");
                    // The wait counts down in a balloon; the Dragon step (on while pressed) follows it.
                    run.WaitForWindow("Resuming in [0-9]+ seconds", 10);
                    // The shortcut and the text steps give these four presses, in this order.
                    Assert.Equal(new[] { "Control_L", "a", "h", "i" }, xev.KeysPressed());
                    Assert.True(File.Exists(started));
                    run.WaitFor(() => File.ReadAllText(run.DragonLog).Contains("DragonMicrophoneOn"), 10, "microphone on");
                    // The record LED is on while the Dragon step holds the microphone on.
                    Assert.Contains("led OA_RMLEDCOLOR_REC_RED OA_RM_LEDMODE_ON", run.Device("dump"));

                    // Mute from the recognizer ends listening: the LED goes off.
                    File.AppendAllText(run.Environment["DRAGON_STUB_CONTROL"], "mute on\n");
                    // Polled: the recognizer's control file is read on its own time.
                    run.WaitFor(() => run.Device("dump").Contains("led OA_RMLEDCOLOR_REC_RED OA_RM_LEDMODE_OFF"), 10, "LED off");

                    run.Device("release FUNC_A");
                    run.WaitFor(() => File.ReadAllText(run.DragonLog).Contains("DragonMicrophoneOffAndStop"), 10, "microphone off");
                    // Release runs only the steps from the Dragon one on: no second shortcut or text.
                    Assert.Equal(4, xev.KeysPressed().Length);
                }

                // The recognizer's own LED notice and log entry.
                File.AppendAllText(run.Environment["DRAGON_STUB_CONTROL"], "led on\nlog Recognizer|Lost the microphone\n");
                run.WaitFor(() => run.Device("dump").Contains("led OA_RMLEDCOLOR_REC_RED OA_RM_LEDMODE_ON"), 10, "LED on");
                string errorLog = Path.Combine(run.AppDataDir, "ErrorLog.txt");
                // File.Exists first, because ReadAllText throws while the log does not exist yet.
                run.WaitFor(() => File.Exists(errorLog) && File.ReadAllText(errorLog).Contains("Lost the microphone"), 10, "log entry");
            }
        }

        [Fact]
        public void AListedProgramPausesApplicationControlWhileItRuns()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // The step starts the listed program itself: after the first press it runs, and
                // presses do nothing until it ends.
                string marker = "listed-" + Guid.NewGuid().ToString("N");
                // restrict='1' makes the started program a listed one; the marker lets KillStarted
                // end only this instance.
                WriteProfile(run, Xev,
                    "<TextCommand text='hi' />" +
                    "<StartApplicationCommand application='/usr/bin/xmessage' commandLine='" + marker + "' startMode='0' restrict='1' />");
                // With /H the main window hides at start; the next wait confirms it.
                run.Start("/H");
                run.WaitForTrace("(MainForm:MainForm_VisibleChanged) hide");
                using (XevWindow xev = new XevWindow(run, true))
                {
                    Press(run, "FUNC_A");
                    // Two presses, "h" and "i", from the first run's text step.
                    run.WaitFor(() => xev.KeysPressed().Length == 2, 10, "first text");
                    run.WaitForWindow("xmessage");
                    // The new xmessage window takes the focus; xev is brought back so a press
                    // would reach its template.
                    xev.Focus();
                    Thread.Sleep(1500);
                    Press(run, "FUNC_A");
                    Thread.Sleep(2000);
                    // Still two: the press made while the listed program ran typed nothing.
                    Assert.Equal(2, xev.KeysPressed().Length);

                    KillStarted("xmessage", marker);
                    Thread.Sleep(1500);
                    Press(run, "FUNC_A");
                    // Four: once the program has ended, a press runs the steps again.
                    run.WaitFor(() => xev.KeysPressed().Length == 4, 10, "text after the listed program ended");
                    // That press started a second xmessage with the same marker.
                    KillStarted("xmessage", marker);
                }
            }
        }

        [Fact]
        public void TheCommandEditorKeepsTheStepsItsEditorsMake()
        {
            // No profile is written, so the program starts from the shipped default.
            using (ProgramRun run = new ProgramRun().Start())
            {
                int[] main = MainWindow(run);
                ApplicationControlTab(run, main);
                // The "New" row's command cell, then the "..." button that appears on it.
                int[] group = Origin(run, "Application templates");
                Click(group, 356, 72);
                Click(group, 501, 71);
                run.WaitForTrace("(EditCommandForm:EditCommandForm_Load)");
                int[] editor = Origin(run, "Edit command");

                // Text input: type into the text editor and confirm.
                ChooseStepType(editor, 154);
                Click(editor, 714, 85);
                int[] text = Origin(run, "Enter the text to type when this command runs.");
                Click(text, 225, 105);
                // The delay between keystrokes keeps the editor from dropping letters.
                ProgramRun.XDoTool("type --delay 50 \"hello\"");
                Click(text, 354, 240);

                // Wait: 1 s raised to 4 s, remaining time shown.
                ChooseStepType(editor, 170);
                Click(editor, 714, 85);
                int[] wait = Origin(run, "Enter the waiting time. Button commands are paused during this time.");
                Click(wait, 46, 69);
                // Three Up presses from 1 give the 4 that the check below expects.
                ProgramRun.XDoTool("key Up Up Up");
                Click(wait, 316, 71);
                Click(wait, 338, 135);

                // OK in the command editor writes the profile.
                Click(editor, 612, 374);
                run.WaitForTrace("(EditCommandForm:btnOk_Click)");
                // The profile is written after the handler's trace line, so the file is read a
                // moment later.
                Thread.Sleep(1000);
                // Generation 2's default template (target "").
                XElement commands = ButtonCommands(XDocument.Load(Path.Combine(run.AppDataDir, "Profile.xml")), 2, "", 0, 11);
                Assert.Equal("<CommandList name=\"\"><TextCommand text=\"hello\" /><WaitingCommand time=\"4\" showTimeRemaining=\"1\" /></CommandList>",
                    commands.ToString(SaveOptions.DisableFormatting));
            }
        }

        [Fact]
        public void TemplatesFollowThePptAssociationAreAddedDeletedAndSwitchedOff()
        {
            // With an association for .ppt the PowerPoint template is retargeted to its program.
            using (ProgramRun run = new ProgramRun())
            {
                // Before Start, because the program looks up the association when it starts.
                AssociatePpt(run.Home, "xev");
                run.Start();
                int[] main = MainWindow(run);
                Exit(run, main);
                // Two lists, one per generation, each with the default template and the PowerPoint
                // template, whose target is now xev's full path.
                Assert.Equal(new[] { "", Xev, "", Xev }, Targets(Path.Combine(run.AppDataDir, "Profile.xml")));
            }

            // Without one it is deleted. F1 types "x" in xev's template and "d" in the default one.
            using (ProgramRun run = new ProgramRun())
            {
                string marker = "running-" + Guid.NewGuid().ToString("N");
                string profilePath = Path.Combine(run.AppDataDir, "Profile.xml");
                // The xev template is added to both lists, so without the association only "" and
                // Xev remain in each.
                WriteProfile(run, Xev, "<TextCommand text='x' />", "<TextCommand text='d' />");
                run.Start();
                int[] main = MainWindow(run);
                // Polled: the program rewrites the profile some time after it starts.
                run.WaitFor(() => Targets(profilePath).SequenceEqual(new[] { "", Xev, "", Xev }), 10, "PowerPoint template deleted");

                // Started by the test, not by the program, so it is not a listed program; the
                // finally block ends it by its marker.
                Process.Start("/usr/bin/xmessage", marker);
                try
                {
                    // Not focused: the main window must stay in front for the clicks that follow.
                    using (XevWindow xev = new XevWindow(run, false))
                    {
                        // A running program is added as a template (Add, its name typed, Return).
                        run.WaitForWindow("xmessage");
                        ApplicationControlTab(run, main);
                        int[] group = Origin(run, "Application templates");
                        // A negative offset: the Add button lies above the group's top-left
                        // corner.
                        Click(group, 54, -34);
                        run.WaitForTrace("(SelectTargetApplicationForm:ResetApplicationListView)");
                        Thread.Sleep(1000);
                        ProgramRun.XDoTool("type xmessage");
                        ProgramRun.XDoTool("key Return");
                        // The added template follows Xev in each generation's list.
                        string[] added = { "", Xev, "/usr/bin/xmessage", "", Xev, "/usr/bin/xmessage" };
                        run.WaitFor(() => Targets(profilePath).SequenceEqual(added), 10, "template added");
                        run.WaitFor(() => MotionListShownAfter(run, "(ApplicationData:AddNewTemplate)"), 5, "the motion list of the added template");

                        // It is the one shown: Delete asks, Yes deletes.
                        Thread.Sleep(1000);
                        // Delete acts on the template shown, which is the one just added.
                        Click(group, 175, -34);
                        Click(Origin(run, "Yes"), 40, 15);
                        run.WaitFor(() => Targets(profilePath).SequenceEqual(new[] { "", Xev, "", Xev }), 10, "template deleted");
                        run.WaitFor(() => MotionListShownAfter(run, "(ApplicationData:DeleteTemplate)"), 5, "the motion list of the default template");

                        // Switched off in the template list, xev's template gives way to the default one.
                        xev.Focus();
                        Press(run, "FUNC_A");
                        run.WaitFor(() => xev.KeysPressed().Length == 1, 10, "x");
                        Click(group, 381, 36);
                        int[] list = Origin(run, "TemplateListForm");
                        Click(list, 24, 39);
                        Click(list, 70, 205);
                        xev.Focus();
                        Press(run, "FUNC_A");
                        run.WaitFor(() => xev.KeysPressed().Length == 2, 10, "d");
                        Assert.Equal(new[] { "x", "d" }, xev.KeysPressed());
                    }
                }
                finally
                {
                    KillStarted("xmessage", marker);
                }
            }
        }

        [Fact]
        public void ProfileLanguageAndExportedCommandsOutliveTheProgram()
        {
            // Quotes, a newline and spaces at both ends of an attribute, so the profile and the
            // export must keep escaping and whitespace exactly.
            string steps =
                "<DragonCommand command='601' userCommand='open &quot;mail&quot;' />" +
                "<ShortcutCommand modifierKeys='6'><KeyCode>112</KeyCode><KeyCode>65</KeyCode></ShortcutCommand>" +
                "<StartApplicationCommand application='/usr/bin/xmessage' commandLine='-center hi' startMode='2' restrict='1' />" +
                "<TextCommand text=' two&#10;lines ' />" +
                "<WaitingCommand time='999' showTimeRemaining='0' />";
            string exported;
            XElement written;
            using (ProgramRun run = new ProgramRun())
            {
                // A unique name in the temp folder; the finally block at the end deletes it.
                exported = Path.Combine(Path.GetTempPath(), "rct-export-" + Guid.NewGuid().ToString("N") + ".xml");
                WriteProfile(run, Xev, steps);
                run.Start();
                int[] main = MainWindow(run);

                // Language: the next one in the list, a notice about the restart.
                FileMenuItem(run, main, FileLanguage, "MenuItemSelectLanguage_Click");
                int[] language = Origin(run, "Select the display language:");
                Click(language, 165, 37);
                // Down selects the language after the current one, and Return accepts it.
                ProgramRun.XDoTool("key Down Return");
                Click(language, 232, 100);
                Thread.Sleep(1000);
                MoveTo(main, 431, 346);
                // Return closes the notice about the restart.
                ProgramRun.XDoTool("key Return");

                // Export both parts to a file.
                Thread.Sleep(1000);
                FileMenuItem(run, main, FileExport, "MenuItemExportProfile_Click");
                Click(Origin(run, "Select the settings to export:"), 232, 140);
                Thread.Sleep(2000);
                ProgramRun.XDoTool("type --delay 20 \"" + exported + "\"");
                ProgramRun.XDoTool("key Return");
                run.WaitFor(() => File.Exists(exported), 10, "exported file");

                // The files are read only after Exit, when the program has written them.
                Exit(run, main);
                string languageId = XDocument.Load(Path.Combine(run.AppDataDir, "Preference.xml")).Root.Element("Language").Attribute("id").Value;
                // This checks only that the language is no longer ENU, not which one it became.
                Assert.NotEqual("ENU", languageId);
                written = ButtonCommands(XDocument.Load(Path.Combine(run.AppDataDir, "Profile.xml")), 2, Xev, 0, 15);
                // Parsing the expected text too means that quote style and escaping do not affect
                // the comparison.
                Assert.Equal(XElement.Parse("<CommandList name=''>" + steps + "</CommandList>").ToString(), written.ToString());
                Assert.Equal(written.ToString(), ButtonCommands(XDocument.Load(exported), 2, Xev, 0, 15).ToString());

                // A restart (the same app-data files) starts in that language.
                using (ProgramRun restart = new ProgramRun())
                {
                    // The restarted run gets both app-data files, so it sees the language chosen
                    // above.
                    foreach (string file in new[] { "Profile.xml", "Preference.xml" })
                    {
                        File.Copy(Path.Combine(run.AppDataDir, file), Path.Combine(restart.AppDataDir, file));
                    }
                    restart.Start();
                    restart.WaitForTrace("languageId=" + languageId);
                }
            }

            // Importing the file into a new profile brings the template with every step.
            try
            {
                // A new run has its own app data, so the import starts from the default profile.
                using (ProgramRun run = new ProgramRun().Start())
                {
                    int[] main = MainWindow(run);
                    FileMenuItem(run, main, FileImport, "MenuItemImportProfile_Click");
                    Thread.Sleep(2000);
                    MoveTo(main, 431, 346);
                    ProgramRun.XDoTool("type --delay 20 \"" + exported + "\"");
                    ProgramRun.XDoTool("key Return");
                    string profilePath = Path.Combine(run.AppDataDir, "Profile.xml");
                    run.WaitFor(() => Targets(profilePath).Contains(Xev), 15, "imported template");
                    // The imported steps must equal the ones that were exported.
                    Assert.Equal(written.ToString(), ButtonCommands(XDocument.Load(profilePath), 2, Xev, 0, 15).ToString());
                }
            }
            finally
            {
                File.Delete(exported);
            }
        }

        [Fact]
        public void TheShippedDefaultProfileLoadsAndSavesBackUnchanged()
        {
            string shipped = Path.Combine(ProgramRun.RepoDir, "src", "Profile", "DefaultProfile.xml");
            Profile profile = new Profile();
            profile.filePath = shipped;
            Assert.True(profile.LoadProfile(false));
            Assert.True(profile.IsCurrentVersion());

            string saved = Path.GetTempFileName();
            try
            {
                profile.filePath = saved;
                Assert.True(profile.SaveProfile(false, true, true));
                // Every element and attribute comes back, a disabled key's Keyboard type="0" too.
                Assert.Equal(XDocument.Load(shipped).ToString(), XDocument.Load(saved).ToString());

                Profile reloaded = new Profile();
                reloaded.filePath = saved;
                Assert.True(reloaded.LoadProfile(false));
                Assert.True(reloaded.appCtrlConfiguration.Equal(profile.appCtrlConfiguration));
                Assert.True(reloaded.deviceConfigurations.Equal(profile.deviceConfigurations));
            }
            finally
            {
                File.Delete(saved);
            }
        }

        // ---- helpers

        /// <summary>
        /// Profile.xml from the shipped default, plus a template for the target (in both
        /// generations' lists, as the program adds them) whose F1 (FUNC_A) button has the steps;
        /// the default template's F1 gets the default steps.
        /// </summary>
        private static void WriteProfile(ProgramRun run, string target, string steps, string defaultSteps = "")
        {
            // The shipped default that the run copied, so each test starts from the same profile.
            XDocument doc = XDocument.Load(Path.Combine(run.RunDir, "Profile", "DefaultProfile.xml"));
            // Single throws unless the file has exactly one application-control configuration.
            foreach (XElement list in doc.Descendants("ApplicationControlConfiguration").Single().Descendants("TemplateApplicationList"))
            {
                // Only the default template's F1 button with no shift or ctrl gets the default
                // steps.
                foreach (XElement commands in list.Elements("TemplateApplication").Where(t => (string)t.Attribute("target") == "")
                    .Descendants("Button").Where(b => (string)b.Attribute("id") == "15" && (string)b.Attribute("type") == "0"
                        && (string)b.Attribute("shift") == "0" && (string)b.Attribute("ctrl") == "0")
                    .Select(b => b.Element("CommandList")))
                {
                    // With empty default steps, "<Steps></Steps>" has no elements and nothing is
                    // added.
                    commands.Add(XElement.Parse("<Steps>" + defaultSteps + "</Steps>").Elements());
                }
                // Appended to every template list, which means both generations' lists.
                list.Add(XElement.Parse("<TemplateApplication enable='1' target='" + target + "'><ButtonList>" +
                    "<Button type='0' id='15' shift='0' ctrl='0'><CommandList name=''>" + steps + "</CommandList></Button>" +
                    "</ButtonList></TemplateApplication>"));
            }
            doc.Save(Path.Combine(run.AppDataDir, "Profile.xml"));
        }

        private static XElement ButtonCommands(XDocument profile, int generation, string target, int type, int id)
        {
            // Each Single throws if the generation, the target or the button is missing or appears
            // twice, so a duplicate template fails the test.
            return profile.Descendants("ApplicationControlConfiguration").Single()
                .Elements("RecMicConfiguraton").Single(e => (string)e.Attribute("generation") == generation.ToString())
                .Descendants("TemplateApplication").Single(t => (string)t.Attribute("target") == target)
                .Descendants("Button").Single(b => (string)b.Attribute("type") == type.ToString() && (string)b.Attribute("id") == id.ToString()
                    && (string)b.Attribute("shift") == "0" && (string)b.Attribute("ctrl") == "0")
                .Element("CommandList");
        }

        /// <summary>Whether the motion list's rows were filled again after the last trace line with this mark.</summary>
        private static bool MotionListShownAfter(ProgramRun run, string mark)
        {
            string trace = run.Trace();
            // LastIndexOf, so only a fill after the latest mark counts, not one after an earlier
            // mark.
            int at = trace.LastIndexOf(mark);
            return at >= 0 && trace.IndexOf("(ApplicationControlTab:ResetMotionEventCommandListViewCommandItem) row: 0", at) >= 0;
        }

        /// <summary>The templates' targets in the profile file, none while it is being written.</summary>
        private static string[] Targets(string profilePath)
        {
            try
            {
                return XDocument.Load(profilePath).Descendants("ApplicationControlConfiguration").Single()
                    .Descendants("TemplateApplication").Select(t => (string)t.Attribute("target")).ToArray();
            }
            catch (XmlException)
            {
                // A file that is half written gives no targets, so the WaitFor loop keeps polling.
                return new string[0];
            }
        }

        /// <summary>.ppt is a MIME type whose default application runs the program (freedesktop files in HOME).</summary>
        private static void AssociatePpt(string home, string program)
        {
            string data = Path.Combine(home, ".local", "share");
            Directory.CreateDirectory(Path.Combine(data, "mime"));
            Directory.CreateDirectory(Path.Combine(data, "applications"));
            // The freedesktop glob format is weight:type:pattern, and 50 is the usual weight.
            File.WriteAllText(Path.Combine(data, "mime", "globs2"), "50:application/vnd.ms-powerpoint:*.ppt\n");
            File.WriteAllText(Path.Combine(data, "applications", "slides.desktop"),
                "[Desktop Entry]\nType=Application\nName=Slides\nExec=" + program + " %f\nMimeType=application/vnd.ms-powerpoint;\n");
            File.WriteAllText(Path.Combine(home, ".config", "mimeapps.list"), "[Default Applications]\napplication/vnd.ms-powerpoint=slides.desktop\n");
        }

        private static void Press(ProgramRun run, string button)
        {
            // A full press and release, so the release steps run too.
            run.Device("press " + button);
            run.Device("release " + button);
        }

        private static int[] MainWindow(ProgramRun run)
        {
            // The start-up progress window has the same title: look once the main window shows.
            run.WaitForTrace("(MainForm:MainForm_VisibleChanged) show");
            Thread.Sleep(1500);
            string id = run.WaitForWindow("RecMic Configuration Tool");
            // xdotool prints "Position: x,y"; without a match int.Parse throws FormatException.
            Match m = Regex.Match(ProgramRun.XDoTool("getwindowgeometry " + id), @"Position: (\d+),(\d+)");
            return new[] { int.Parse(m.Groups[1].Value), int.Parse(m.Groups[2].Value) };
        }

        /// <summary>Top-left corner on the screen of the visible window with that title.</summary>
        private static int[] Origin(ProgramRun run, string title)
        {
            string id = run.WaitForWindow(title);
            // A pause before measuring, so the window has been placed.
            Thread.Sleep(1000);
            ProcessStartInfo start = new ProcessStartInfo("xwininfo", "-id " + id);
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            using (Process xwininfo = Process.Start(start))
            {
                string info = xwininfo.StandardOutput.ReadToEnd();
                xwininfo.WaitForExit();
                return new[] {
                    int.Parse(Regex.Match(info, @"Absolute upper-left X:\s+(-?\d+)").Groups[1].Value),
                    int.Parse(Regex.Match(info, @"Absolute upper-left Y:\s+(-?\d+)").Groups[1].Value) };
            }
        }

        private static void MoveTo(int[] origin, int x, int y)
        {
            // The offsets are relative to the window, so the clicks land in the same place
            // wherever the window is.
            ProgramRun.XDoTool("mousemove " + (origin[0] + x) + " " + (origin[1] + y));
        }

        private static void Click(int[] origin, int x, int y)
        {
            MoveTo(origin, x, y);
            ProgramRun.XDoTool("click 1");
            // Gives the UI time to react before the next action.
            Thread.Sleep(700);
        }

        /// <summary>Ctrl+2 with the pointer on the main window.</summary>
        private static void ApplicationControlTab(ProgramRun run, int[] main)
        {
            // Ctrl+2 goes to the main window, so the pointer is moved onto it first.
            MoveTo(main, 431, 346);
            ProgramRun.XDoTool("key ctrl+2");
            run.WaitForTrace("(ApplicationControlTab:ApplicationControlTab_Load)");
            Thread.Sleep(1000);
        }

        private static void ChooseStepType(int[] editor, int itemY)
        {
            // Opens the step-type list, then clicks the item at that height in the editor.
            Click(editor, 512, 85);
            Click(editor, 445, itemY);
        }

        private static void Exit(ProgramRun run, int[] main)
        {
            FileMenuItem(run, main, FileExit, "MenuItemExitApplication_Click");
            // WaitForExit(30) is false if the program is still running after 30 s.
            Assert.True(run.WaitForExit(30));
        }

        /// <summary>Chooses the item of the File menu; a click the menu missed is tried again.</summary>
        private static void FileMenuItem(ProgramRun run, int[] main, int item, string handler)
        {
            string line = "(MainForm:" + handler + ")";
            Func<int> count = () => Regex.Matches(run.Trace(), Regex.Escape(line)).Count;
            // Counting from here means an earlier call of the same handler does not count as
            // success.
            int before = count();
            for (int attempt = 0; ; attempt++)
            {
                Click(main, 30, 12);
                // For example, item 2 gives "key Down Down Return".
                ProgramRun.XDoTool("key" + string.Concat(Enumerable.Repeat(" Down", item)) + " Return");
                try
                {
                    run.WaitFor(() => count() > before, 5, line);
                    return;
                }
                catch (TimeoutException)
                {
                    // Only one retry: a second miss rethrows the timeout.
                    if (attempt > 0)
                    {
                        throw;
                    }
                    // Escape closes a menu that is still open before the retry.
                    ProgramRun.XDoTool("key Escape");
                }
            }
        }

        /// <summary>Ends the processes of that name the program started with the marker as argument.</summary>
        private static void KillStarted(string name, string marker)
        {
            foreach (Process process in Process.GetProcessesByName(name))
            {
                try
                {
                    // cmdline separates the arguments with NUL bytes; Contains still finds the
                    // marker inside them.
                    if (File.ReadAllText("/proc/" + process.Id + "/cmdline").Contains(marker))
                    {
                        process.Kill();
                        process.WaitForExit(5000);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// `xev` in front: its window has the input focus and the pointer; it prints each key
        /// event it gets.
        /// </summary>
        private sealed class XevWindow : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder output = new StringBuilder();
            private readonly string window;

            public XevWindow(ProgramRun run, bool inFront)
            {
                ProcessStartInfo info = new ProcessStartInfo(Xev);
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                process = Process.Start(info);
                // Lines arrive on another thread while KeysPressed reads, hence the lock; the
                // handler is attached before reading begins, so no line is lost.
                process.OutputDataReceived += (s, e) => { if (e.Data != null) { lock (output) { output.AppendLine(e.Data); } } };
                process.BeginOutputReadLine();
                window = run.WaitForWindow("Event Tester", 15);
                if (inFront)
                {
                    Focus();
                }
            }

            public void Focus()
            {
                ProgramRun.XDoTool("mousemove --window " + window + " 60 60");
                // --sync waits until the focus has actually moved.
                ProgramRun.XDoTool("windowfocus --sync " + window);
                Thread.Sleep(300);
            }

            /// <summary>The key symbols of the key presses so far, in order.</summary>
            public string[] KeysPressed()
            {
                string text;
                lock (output)
                {
                    text = output.ToString();
                }
                // One match per KeyPress event: the keysym on its third line, with the name after
                // the comma taken.
                return Regex.Matches(text, @"KeyPress event,[^\n]*\n[^\n]*\n[^\n]*\(keysym 0x[0-9a-f]+, ([^)]+)\)")
                    .Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            }

            public void Dispose()
            {
                // Kill throws on a process that has already exited.
                if (!process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
        }
    }
}
