using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// The Windows host as the program meets it (jobs 4, 22, 36, 43): single instance, key
    /// capture in the two shortcut editors, the application in front, and the key output of the
    /// shortcut and text steps. Window positions are offsets from the main window's
    /// top-left corner on the 1280x1024 test screen (the program centres its window).
    /// </summary>
    public class WindowsHostTests
    {
        private const string Title = "RecMic Configuration Tool";

        [Fact]
        public void Job4_ASecondStartBringsTheFirstWindowToTheFrontAndEnds()
        {
            using (ProgramRun first = new ProgramRun().Start("/H"))
            using (ProgramRun second = new ProgramRun())
            {
                first.WaitForTrace("(MainForm:MainForm_VisibleChanged) hide");
                string window = ProgramRun.XDoTool("search --name \"^" + Title + "$\"");

                // The test host is a Mono process of the same image without that window: passed by.
                second.Start();
                second.WaitForTrace("(Program:Main) Already launched", 60);
                Assert.True(second.WaitForExit(30));
                Assert.Equal(0, second.ExitCode);
                Assert.DoesNotContain("(MainForm:MainForm_Load)", second.Trace());
                // Shown as from the tray icon: the form itself, not only its X window.
                first.WaitFor(() => After(first.Trace(), "(MainForm:MainForm_VisibleChanged)").StartsWith("(MainForm:MainForm_VisibleChanged) show"), 10, "the form shown");
                Assert.Equal(window, first.WaitForWindow(Title, 5));
                Assert.Equal(window, ProgramRun.XDoTool("getwindowfocus"));
            }
        }

        [Fact]
        public void Job43_TheShortcutEditorCapturesTypedKeysUntilPauseAndEscThenCancels()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                string main = MainWindow(run);
                Click(main, 270, 99);
                run.WaitForTrace("(ApplicationControlTab:ApplicationControlTab_Load)");
                Thread.Sleep(1000);
                // The "New" row's command cell, the "..." button on it, then a Shortcut key step.
                Click(main, 380, 236);
                Click(main, 525, 235);
                run.WaitForTrace("(EditCommandForm:EditCommandForm_Load)");
                Click(main, 542, 232);
                Click(main, 459, 269);
                Click(main, 744, 232);
                run.WaitForTrace("(ShortcutEditorForm:ShortcutEditorForm_Load)");
                Focus(run, "Shortcut key");

                // The shortcut is empty, so OK is disabled: the keys still reach the form.
                ProgramRun.XDoTool("key ctrl+shift+k Escape");
                run.WaitForTrace("(ShortcutEditorForm:WndProc) Escape, 27");
                ProgramRun.XDoTool("key Pause");
                run.WaitForTrace("(ShortcutEditorForm:ShortcutEditorForm_KeyUp) Pause");
                ProgramRun.XDoTool("key x Escape");
                run.WaitForTrace("(ShortcutEditorForm:btnCancel_Click)");

                string editor = After(run.Trace(), "(ShortcutEditorForm:ShortcutEditorForm_Load)");
                string capturing = editor.Substring(0, editor.IndexOf("(ShortcutEditorForm:ShortcutEditorForm_KeyDown) Pause"));
                Assert.Contains("(ShortcutEditorForm:WndProc) LControlKey, 162", capturing);
                Assert.Contains("(ShortcutEditorForm:WndProc) LShiftKey, 160", capturing);
                Assert.Contains("(ShortcutEditorForm:WndProc) K, 75", capturing);
                Assert.DoesNotContain("btnCancel_Click", capturing);
                Assert.DoesNotContain("(ShortcutEditorForm:WndProc) X", editor);
            }
        }

        [Fact]
        public void Job22_TheKeyboardWizardTakesATypedShortcutForAButtonToTheDevice()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                string main = MainWindow(run);
                // Device tab (a first start shows the start page), Buttons category, button mode
                // Custom (keyboard), the "New" row's function cell.
                Click(main, 92, 99);
                Click(main, 79, 419);
                Thread.Sleep(1500);
                Click(main, 391, 207);
                Click(main, 242, 270);
                run.WaitForTrace("(ButtonSettingsPage:CmbButtonMode_SelectedIndexChanged)");
                Thread.Sleep(1500);
                Click(main, 213, 290);
                Click(main, 474, 290);
                ClickWindow(run, "...");
                run.WaitForTrace("(KeyboardConfigurationForm:KeyboardConfigurationForm_Load)");
                ClickWindow(run, "Shortcut key");
                ClickWindow(run, "Next >");
                run.WaitForTrace("(KeyboardConfigurationForm:SetWizardPage) Shortcut");
                Focus(run, "Button settings");

                ProgramRun.XDoTool("key ctrl+shift+F5 Pause a");
                run.WaitForTrace("(KeyboardConfigurationForm:KeyboardConfigurationForm_KeyUp) A");
                ClickWindow(run, "Finish");
                run.WaitForTrace("(KeyboardConfigurationForm:btnFinish_Click)");
                // Write to the device.
                Click(main, 175, 130);
                run.WaitForTrace("WM_DEVICE_SETTING_CHANGED");
                Assert.Contains("button OA_BUTTONID_NEW function OA_FUNCTIONID_NEW keyboard OA_RM_KBD_FUNC_SHORTCUT mouse 0 shortcut OA_SIGNAL_OUTPUT_METHOD_LONG 3 116,0,0,0,0,0 ", run.Device("dump"));
                ClickWindow(run, "OK");

                // Index (its slide-switch entry) sent as a shortcut key, then with the box unticked again.
                foreach (string output in new[] { "DOUBLE", "LONG" })
                {
                    Click(main, 213, 422);
                    Click(main, 474, 422);
                    ClickWindow(run, "...");
                    ClickWindow(run, "Shortcut key");
                    ClickWindow(run, "Next >");
                    if (output == "DOUBLE")
                    {
                        Focus(run, "Button settings");
                        ProgramRun.XDoTool("key F6 Pause");
                    }
                    ClickWindow(run, "Send as a shortcut key");
                    ClickWindow(run, "Finish");
                    Click(main, 175, 130);
                    ClickWindow(run, "OK");
                    Assert.Contains("wheel OA_BUTTONID_INDEX function OA_FUNCTIONID_DISABLE keyboard OA_RM_KBD_FUNC_SHORTCUT mouse 0 shortcut OA_SIGNAL_OUTPUT_METHOD_" + output + " 0 117,0,", run.Device("dump"));
                }
            }
        }

        [Fact]
        public void Job36_TheApplicationInFrontIsFoundByItsPathOrNoneWithoutOne()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace("(ApplicationControl:ApplicationControlThread) start");
                using (Xev xev = new Xev(run))
                {
                    PressAndRelease(run, "REC");
                    run.WaitForTrace("(ApplicationControl:GetActiveWindowPath) /usr/bin/xev");
                }
                ProgramRun.XDoTool("windowfocus " + ProgramRun.XDoTool("search --maxdepth 0 --name \"\""));
                PressAndRelease(run, "REC");
                run.WaitForTrace("(ApplicationControl:GetActiveWindowPath) GetForegroundWindow error");
            }
        }

        [Fact]
        public void TextAndShortcutStepsTypeIntoTheWindowInFront()
        {
            using (ProgramRun run = new ProgramRun())
            using (Xev xev = new Xev(run))
            {
                // Line breaks (CR LF, LF, CR) are one Enter each, a tab is Tab, a capital takes
                // Shift, and characters the keymap lacks (€, one outside the BMP) are typed too.
                ProfileTextCommand text = new ProfileTextCommand();
                text.text = "a\r\nB\nc\rd\t\u00e9\u20ac\U0001F600";
                Assert.True(new TextCmd(text).ExecuteButtonEvent(BaseCmd.ButtonEvent.On, false));
                string[] typed = { "a", "Return", "Shift_L", "B", "Return", "c", "Return", "d", "Tab", "eacute", "U20AC", "U0001F600" };
                run.WaitFor(() => xev.Keys().Count(k => k[0] == '+') == typed.Length, 10, "the text");
                Assert.Equal(typed, xev.Keys().Where(k => k[0] == '+').Select(k => k.Substring(1)));

                // Modifiers down first, the keys in order, then all up in reverse order.
                ProfileShortcutCommand shortcut = new ProfileShortcutCommand();
                shortcut.modifierKeys = 1 | 2;
                shortcut.keyCodeList.Add((int)System.Windows.Forms.Keys.Left);
                shortcut.keyCodeList.Add((int)System.Windows.Forms.Keys.F5);
                int before = xev.Keys().Count;
                Assert.True(new ShortcutCmd(shortcut).ExecuteButtonEvent(BaseCmd.ButtonEvent.On, false));
                run.WaitFor(() => xev.Keys().Count == before + 8, 10, "the shortcut");
                Assert.Equal(new[] { "+Control_L", "+Shift_L", "+Left", "+F5", "-F5", "-Left", "-Shift_L", "-Control_L" },
                    xev.Keys().Skip(before));
            }
        }

        private static void PressAndRelease(ProgramRun run, string button)
        {
            run.Device("press " + button);
            run.Device("release " + button);
        }

        private static string After(string text, string marker)
        {
            return text.Substring(text.LastIndexOf(marker));
        }

        /// <summary>The main window, once shown and laid out (the start-up progress form has its title too).</summary>
        private static string MainWindow(ProgramRun run)
        {
            run.WaitForTrace("(MainForm:MainForm_VisibleChanged) show");
            Thread.Sleep(3000);
            return run.WaitForWindow(Title);
        }

        private static void Click(string window, int x, int y)
        {
            ProgramRun.XDoTool("mousemove --window " + window + " " + x + " " + y + " click 1");
            Thread.Sleep(700);
        }

        /// <summary>Clicks inside the visible window of this exact title (a button, a radio button).</summary>
        private static void ClickWindow(ProgramRun run, string title)
        {
            string window = run.WaitForWindow(Regex.Escape(title), 10);
            ProgramRun.XDoTool("mousemove --window " + window + " 8 8 click 1");
            Thread.Sleep(700);
        }

        /// <summary>Gives the keyboard to the dialog of this title, the pointer on it, as typing into it does.</summary>
        private static void Focus(ProgramRun run, string title)
        {
            string window = run.WaitForWindow(title, 10);
            ProgramRun.XDoTool("mousemove --window " + window + " 20 20");
            ProgramRun.XDoTool("windowfocus --sync " + window);
            Thread.Sleep(700);
        }

        private static Process Start(string program, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(program, arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            return Process.Start(info);
        }

        private static void Stop(Process process)
        {
            if (!process.HasExited)
            {
                process.Kill();
                process.WaitForExit(5000);
            }
        }

        /// <summary>
        /// xev's window, given the keyboard focus: it prints every key event it gets.
        /// </summary>
        private sealed class Xev : IDisposable
        {
            private readonly Process process;
            private readonly StringBuilder output = new StringBuilder();

            public Xev(ProgramRun run)
            {
                process = Start("xev", "-event keyboard");
                process.OutputDataReceived += (s, e) => { if (e.Data != null) { lock (output) { output.AppendLine(e.Data); } } };
                process.BeginOutputReadLine();
                string window = run.WaitForWindow("Event Tester", 15);
                ProgramRun.XDoTool("mousemove --window " + window + " 60 60");
                ProgramRun.XDoTool("windowfocus --sync " + window);
                Thread.Sleep(300);
            }

            /// <summary>The key events so far: "+" and the keysym's name for a press, "-" for a release.</summary>
            public List<string> Keys()
            {
                string text;
                lock (output)
                {
                    text = output.ToString();
                }
                return Regex.Matches(text, @"Key(Press|Release) event,[^\n]*\n[^\n]*\n[^\n]*\(keysym 0x[0-9a-f]+, ([^)]+)\)")
                    .Cast<Match>().Select(m => (m.Groups[1].Value == "Press" ? "+" : "-") + m.Groups[2].Value).ToList();
            }

            public void Dispose()
            {
                Stop(process);
            }
        }
    }
}
