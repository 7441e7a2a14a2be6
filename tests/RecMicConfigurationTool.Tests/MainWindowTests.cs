using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// The main window's own jobs, the tray and the start: jobs 1, 2, 8-10, 13-16, 37, 47, 48.
    /// Each run gets an X display of its own (keys, focus and the tray are not shared with tests
    /// running at the same time); the tray is Debian's trayer, into which Mono's NotifyIcon docks.
    /// </summary>
    public class MainWindowTests
    {
        private const string Title = "RecMic Configuration Tool";

        // Main-window offsets of the tab headers (English texts; the first header also in German).
        private const int TabY = 99;
        private const int DeviceTabX = 30;
        private const int AppControlTabX = 270;
        private const int StartTabX = 451;

        // Items as fractions of their menu's height (Mono's menus drop keys after a dialog or an
        // Escape, so items are clicked): Application (F10), Help (F9), Help > Legal notices, the
        // device list (F8, two devices), the tray menu.
        private const double Language = 0.50;
        private const double Exit = 0.90;
        private const double LegalNotices = 0.50;
        private const double About = 0.86;
        private const double Trademarks = 0.25;
        private const double ThirdParty = 0.75;
        private const double SecondDevice = 0.75;
        private const double TrayOpen = 0.15;
        private const double TrayAppControl = 0.45;
        private const double TrayExit = 0.85;

        [Fact]
        public void Jobs1_8_13_14_48_TheSystemLanguageAtFirstStartTheChosenOneAtTheNextAndHelpInIt()
        {
            using (ProgramRun run = new ProgramRun())
            using (Display display = new Display(false))
            {
                display.Use(run);
                SetSystemLanguage(run, "DEU");
                string opened = FakeOpener(run);

                // First start, no preference: the registry's language.
                run.Start();
                string main = display.WaitForMainWindow(run);
                display.XDoTool("windowfocus --sync " + main);
                display.PressUntil(run, "ctrl+2", () => display.IsVisible("Anwendungssteuerung"), "the German tab");

                // Application > Language: Deutsch -> Français, then the restart notice.
                display.ChooseFromMenu(run, "F10", Language);
                display.WaitForWindow(run, "Sprache");
                display.XDoTool("key shift+Tab Up Return");
                string notice = "Die neue Sprache wird nach einem Neustart der Anwendung verwendet.";
                display.WaitForWindow(run, notice);
                display.PressUntil(run, "Return", () => !display.IsVisible(notice), "the notice closed");

                // Application > Exit saves the preference.
                display.ClickInWindow(main, DeviceTabX, TabY);
                display.WaitForWindow(run, "Ger.+teeinstellungen");
                display.ChooseFromMenu(run, "F10", Exit);
                Assert.True(run.WaitForExit(30));
                Assert.Contains("<Language id=\"FRA\" />", File.ReadAllText(Path.Combine(run.AppDataDir, "Preference.xml")));

                // Next start (same files and registry): French although the registry says German.
                using (ProgramRun next = new ProgramRun())
                {
                    display.Use(next);
                    next.Environment["MONO_REGISTRY_PATH"] = run.Environment["MONO_REGISTRY_PATH"];
                    next.Environment["PATH"] = run.Environment["PATH"];
                    foreach (string file in new[] { "Preference.xml", "Profile.xml" })
                    {
                        File.Copy(Path.Combine(run.AppDataDir, file), Path.Combine(next.AppDataDir, file));
                    }
                    File.Delete(Path.Combine(next.RunDir, "i18n", "FRA", "Trademarks.txt"));
                    next.Start();
                    main = display.WaitForMainWindow(next);
                    display.XDoTool("windowfocus --sync " + main);
                    display.PressUntil(next, "ctrl+3", () => display.IsVisible("Accueil"), "the French tab");

                    // Help in the chosen language; the third-party notice is English only; a
                    // missing file opens nothing.
                    string help = Path.Combine(next.RunDir, "i18n", "FRA", "RecMicConfigurationTool.pdf");
                    display.PressUntil(next, "F1", () => Opened(opened).Contains(help), "the help file opened");
                    display.ChooseFromMenu(next, "F9", LegalNotices, ThirdParty);
                    string thirdParty = Path.Combine(next.RunDir, "i18n", "ENU", "ThirdPartySoftware.txt");
                    next.WaitFor(() => Opened(opened).Contains(thirdParty), 15, "the third-party notice opened");
                    display.ChooseFromMenu(next, "F9", LegalNotices, Trademarks);
                    next.WaitForTrace("(MainForm:MenuItemTrademarks_Click) OpenFile error");
                    Assert.Equal(2, Opened(opened).Length);
                }
            }
        }

        [Fact]
        public void Jobs15_16_KeysDoWhatTheirMenuItemsAndButtonsDo()
        {
            using (ProgramRun run = new ProgramRun())
            using (Display display = new Display(false))
            {
                display.Use(run);
                run.Start();
                string main = display.WaitForMainWindow(run);
                display.XDoTool("windowfocus --sync " + main);

                display.PressUntil(run, "ctrl+1", () => display.IsVisible("Device settings"), "the device tab");
                PressForTrace(run, display, "ctrl+shift+l", "(DeviceConfigurationTab:ToolItemDownload_Click)");
                PressForTrace(run, display, "ctrl+shift+u", "(DeviceConfigurationTab:ToolItemUpload_Click)");
                // F8 drops the device list down: its second device becomes the current one.
                display.ChooseFromMenu(run, "F8", SecondDevice);
                run.WaitForTrace("(MainForm:DoSelectedDevice) index: 1");

                string reset = "Restore the device to its factory settings.";
                display.PressUntil(run, "ctrl+shift+r", () => display.IsVisible(reset), "the reset question");
                display.PressUntil(run, "Escape", () => !display.IsVisible(reset), "the reset question closed");

                // A closed dialog leaves Mono's keyboard focus nowhere (no window manager): a
                // click on another tab brings it back.
                display.ClickInWindow(main, AppControlTabX, TabY);
                display.WaitForWindow(run, "Application control");
                display.PressUntil(run, "F7", () => display.IsVisible("Device information"), "the device information");
                display.PressUntil(run, "Return", () => !display.IsVisible("Device information"), "the device information closed");

                display.ClickInWindow(main, StartTabX, TabY);
                display.WaitForWindow(run, "Start");
                display.ChooseFromMenu(run, "F9", About);
                display.WaitForWindow(run, "About");
                display.WaitForWindow(run, "Version 1.0.0.0");
            }
        }

        [Fact]
        public void Jobs9_10_37_ClosingHidesToTheTrayWhoseIconAndMenuFollowAndExitSaves()
        {
            using (ProgramRun run = new ProgramRun())
            using (Display display = new Display(true))
            {
                display.Use(run);
                run.Start();
                string main = display.WaitForMainWindow(run);
                Assert.False(display.TrayIconShown());

                // Close window (Alt+F4): hidden, the icon in the tray, application control on.
                display.XDoTool("windowfocus --sync " + main);
                display.XDoTool("key alt+F4");
                display.WaitFor(run, () => !display.IsVisible(Title) && display.TrayIconShown(), "the window hidden to the tray");
                AssertTrayState(run, display, "RecMicConfigurationTool", "On");

                // Tray menu > Application control: off, and the icon and tooltip follow.
                display.TrayMenu(run, TrayAppControl);
                AssertTrayState(run, display, "TT_Stopped", "Off");

                // Tray menu > Open, then the window's close box hides it again.
                display.TrayMenu(run, TrayOpen);
                main = display.WaitForMainWindow(run);
                display.WaitFor(run, () => !display.TrayIconShown(), "the icon gone from the tray");
                display.CloseBox(main);
                display.WaitFor(run, () => !display.IsVisible(Title) && display.TrayIconShown(), "the window hidden to the tray");

                // Tray menu > Exit ends the program and saves the profile and the preference.
                display.TrayMenu(run, TrayExit);
                Assert.True(run.WaitForExit(30));
                Assert.Contains("<ApplicationControlConfiguration enable=\"0\"", File.ReadAllText(Path.Combine(run.AppDataDir, "Profile.xml")));
                Assert.Contains("<MainDialog width=", File.ReadAllText(Path.Combine(run.AppDataDir, "Preference.xml")));
            }
        }

        [Fact]
        public void Job2_HiddenStartShowsOnlyTheTrayIconWhoseDoubleClickOpensTheWindow()
        {
            using (ProgramRun run = new ProgramRun())
            using (Display display = new Display(true))
            {
                display.Use(run);
                run.Start("/H");
                run.WaitForTrace("(MainForm:WndProc) WM_SHOWMAINFORM");
                display.WaitFor(run, display.TrayIconShown, "the tray icon");
                Assert.False(display.IsVisible(Title));
                Assert.DoesNotContain("(ProgressFormController:Show)", run.Trace());

                display.XDoTool("mousemove " + display.TrayIconCenter() + " click --repeat 2 --delay 80 1");
                display.WaitForMainWindow(run);
                display.WaitFor(run, () => !display.TrayIconShown(), "the icon gone from the tray");
            }
        }

        [Fact]
        public void Job47_TheMostDetailedMarkerFileSetsTheTraceLevel()
        {
            using (ProgramRun run = new ProgramRun())
            using (Display display = new Display(false))
            {
                display.Use(run);
                SetSystemLanguage(run, null);
                File.Delete(Path.Combine(run.AppDataDir, "TraceDbg.txt"));
                File.WriteAllText(Path.Combine(run.AppDataDir, "TraceInfo.txt"), "");
                File.WriteAllText(Path.Combine(run.AppDataDir, "TraceErr.txt"), "");
                run.Start();
                string main = display.WaitForMainWindow(run);
                display.XDoTool("windowfocus --sync " + main);
                display.ChooseFromMenu(run, "F10", Exit);
                Assert.True(run.WaitForExit(30));

                string trace = run.Trace();
                Assert.Contains("(Program:Main) Set debug level: Error", trace);
                Assert.Contains("(Localize:Initialize) No language id", trace);
                Assert.Contains("(Program:Main) Terminate RecMic Configuration Tool", trace);
                Assert.DoesNotContain("(MainForm:MainForm_Load)", trace);
            }
        }

        private static void PressForTrace(ProgramRun run, Display display, string keys, string line)
        {
            int count = Count(run.Trace(), line);
            display.PressUntil(run, keys, () => Count(run.Trace(), line) > count, "trace line \"" + line + "\"");
        }

        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        private static string[] Opened(string list)
        {
            return File.Exists(list) ? File.ReadAllLines(list) : new string[0];
        }

        private static void AssertTrayState(ProgramRun run, Display display, string icon, string state)
        {
            display.WaitFor(run, () => display.TrayIconColor() == IconColor(icon), "the tray icon " + icon);
            // The tooltip shows while the pointer rests on the icon; its window is named by its text.
            display.XDoTool("mousemove 0 0 sleep 0.3 mousemove " + display.TrayIconCenter());
            display.WaitForWindow(run, ".*Application control: " + state);
        }

        private static string IconColor(string icon)
        {
            using (Icon ico = new Icon(Path.Combine(ProgramRun.RepoDir, "src", "Resources", icon + ".ico"), 16, 16))
            using (Bitmap bitmap = ico.ToBitmap())
            {
                Color c = bitmap.GetPixel(8, 8);
                return string.Format("#{0:X2}{1:X2}{2:X2}", c.R, c.G, c.B);
            }
        }

        /// <summary>The system language: HKLM\...\Install\Language in a registry of the run's own (null: none).</summary>
        private static void SetSystemLanguage(ProgramRun run, string languageId)
        {
            string registry = Path.Combine(run.Home, "registry");
            run.Environment["MONO_REGISTRY_PATH"] = registry;
            if (languageId == null)
            {
                return;
            }
            string key = Path.Combine(registry, "LocalMachine", "software", "minoza", "recmic configuration tool", "install");
            Directory.CreateDirectory(key);
            File.WriteAllText(Path.Combine(key, "values.xml"),
                "<values><value name=\"Language\" type=\"string\">" + languageId + "</value></values>");
        }

        /// <summary>A desktop opener first on the run's PATH that writes each file it gets to a list.</summary>
        private static string FakeOpener(ProgramRun run)
        {
            string bin = Path.Combine(run.Home, "bin");
            string list = Path.Combine(run.Home, "opened.txt");
            Directory.CreateDirectory(bin);
            string opener = Path.Combine(bin, "xdg-open");
            File.WriteAllText(opener, "#!/bin/sh\necho \"$1\" >> '" + list + "'\n");
            Process.Start("chmod", "+x \"" + opener + "\"").WaitForExit();
            run.Environment["PATH"] = bin + ":" + System.Environment.GetEnvironmentVariable("PATH");
            return list;
        }

        /// <summary>
        /// An Xvfb display of the test's own (xdotool matches a title with other than ASCII letters
        /// only through "." wildcards), with a system tray (trayer) when asked for. Ends both
        /// processes it started when disposed.
        /// </summary>
        private sealed class Display : IDisposable
        {
            public readonly string Name;
            private readonly Process xvfb;
            private Process trayer;

            public Display(bool tray)
            {
                xvfb = Launch("Xvfb", "-displayfd 1 -nolisten tcp -screen 0 1280x1024x24", null);
                Name = ":" + xvfb.StandardOutput.ReadLine();
                if (tray)
                {
                    // A trayer started on a display that has only just come up may never map its
                    // panel: start it again then.
                    for (int i = 0; i < 3 && (trayer == null || Panel() == null); i++)
                    {
                        if (trayer != null && !trayer.HasExited)
                        {
                            trayer.Kill();
                            trayer.WaitForExit();
                        }
                        trayer = Launch("trayer", "--edge bottom --align right --widthtype request --height 24 --transparent false", Name);
                        DateTime end = DateTime.Now.AddSeconds(10);
                        while (DateTime.Now < end && Panel() == null)
                        {
                            Thread.Sleep(100);
                        }
                    }
                    WaitFor(null, () => Panel() != null, "the tray", 1);
                }
            }

            /// <summary>The run's program shows its windows here.</summary>
            public void Use(ProgramRun run)
            {
                run.Environment["DISPLAY"] = Name;
                run.Environment.Remove("XAUTHORITY");
            }

            public string XDoTool(string arguments)
            {
                using (Process p = Launch("xdotool", arguments, Name))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    return output.Trim();
                }
            }

            /// <summary>Whether a window whose whole title matches the pattern is shown.</summary>
            public bool IsVisible(string title)
            {
                return Windows("^" + title + "$").Length > 0;
            }

            public string WaitForWindow(ProgramRun run, string title, int seconds = 40)
            {
                string[] found = null;
                WaitFor(run, () => (found = Windows("^" + title + "$")).Length > 0, "window \"" + title + "\"", seconds);
                return found[0];
            }

            /// <summary>The main window (the start's progress window and the dialogs have the same title).</summary>
            public string WaitForMainWindow(ProgramRun run)
            {
                string main = null;
                WaitFor(run, () => (main = Windows("^" + Title + "$").FirstOrDefault(w => Geometry(w)[2] > 600)) != null, "the main window", 40);
                return main;
            }

            /// <summary>
            /// Presses the keys until the condition holds: Mono drops a key that comes while one of
            /// its windows opens or closes.
            /// </summary>
            public void PressUntil(ProgramRun run, string keys, Func<bool> condition, string what)
            {
                for (int i = 0; i < 5; i++)
                {
                    XDoTool("key " + keys);
                    DateTime end = DateTime.Now.AddSeconds(3);
                    while (DateTime.Now < end)
                    {
                        if (condition())
                        {
                            return;
                        }
                        Thread.Sleep(100);
                    }
                }
                WaitFor(run, condition, what, 1);
            }

            public void ClickInWindow(string window, int x, int y)
            {
                int[] g = Geometry(window);
                XDoTool(string.Format("mousemove {0} {1} click 1", g[0] + x, g[1] + y));
            }

            /// <summary>The close box: what a window manager sends when it is clicked.</summary>
            public void CloseBox(string window)
            {
                IntPtr dpy = XOpenDisplay(Name);
                long[] e = new long[24];
                e[0] = 33; // ClientMessage
                e[4] = long.Parse(window);
                e[5] = (long)XInternAtom(dpy, "WM_PROTOCOLS", false);
                e[6] = 32;
                e[7] = (long)XInternAtom(dpy, "WM_DELETE_WINDOW", false);
                XSendEvent(dpy, (IntPtr)e[4], false, IntPtr.Zero, e);
                XCloseDisplay(dpy);
            }

            /// <summary>trayer's panel grows from a few pixels to hold the icon.</summary>
            public bool TrayIconShown()
            {
                string panel = Panel();
                return panel != null && Geometry(panel)[2] >= 20;
            }

            public string TrayIconCenter()
            {
                int[] g = Geometry(Panel());
                return (g[0] + g[2] / 2) + " " + (g[1] + g[3] / 2);
            }

            public string TrayIconColor()
            {
                string[] xy = TrayIconCenter().Split(' ');
                using (Process p = Launch("import", "-window root -crop 1x1+" + xy[0] + "+" + xy[1] + " -depth 8 txt:-", Name))
                {
                    string output = p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                    Match m = Regex.Match(output, "#[0-9A-F]{6}");
                    return m.Success ? m.Value : null;
                }
            }

            /// <summary>Opens the tray icon's menu and clicks the item at that fraction of its height.</summary>
            public void TrayMenu(ProgramRun run, double item)
            {
                string[] before = Untitled();
                string menu = null;
                // A click before the icon has docked is lost: click again until the menu opens.
                for (int i = 0; i < 5 && menu == null; i++)
                {
                    XDoTool("mousemove " + TrayIconCenter() + " click 3");
                    DateTime end = DateTime.Now.AddSeconds(3);
                    while (DateTime.Now < end && (menu = NewMenu(before)) == null)
                    {
                        Thread.Sleep(100);
                    }
                }
                WaitFor(run, () => (menu = NewMenu(before)) != null, "the tray menu", 1);
                Click(run, menu, item);
            }

            /// <summary>
            /// Opens a toolbar menu by its key and clicks the item at that fraction of the menu's
            /// height; with a second fraction, that item of the item's submenu.
            /// </summary>
            public void ChooseFromMenu(ProgramRun run, string key, double item, double subItem = -1)
            {
                string[] before = Untitled();
                string menu = null;
                PressUntil(run, key, () => (menu = NewMenu(before)) != null, "the menu of " + key);
                if (subItem >= 0)
                {
                    before = Untitled();
                    ClickItem(menu, item);
                    WaitFor(run, () => (menu = NewMenu(before)) != null, "the submenu");
                    item = subItem;
                }
                Click(run, menu, item);
            }

            private string NewMenu(string[] before)
            {
                return Untitled().Except(before).FirstOrDefault(w => Geometry(w)[3] > 20);
            }

            private void Click(ProgramRun run, string menu, double item)
            {
                ClickItem(menu, item);
                WaitFor(run, () => !Untitled().Contains(menu), "the menu closed");
            }

            private void ClickItem(string menu, double item)
            {
                int[] g = Geometry(menu);
                XDoTool(string.Format("mousemove {0} {1} click 1", g[0] + g[2] / 2, g[1] + (int)(g[3] * item)));
            }

            public void WaitFor(ProgramRun run, Func<bool> condition, string what, int seconds = 30)
            {
                if (run != null)
                {
                    run.WaitFor(condition, seconds, what);
                    return;
                }
                DateTime end = DateTime.Now.AddSeconds(seconds);
                while (!condition())
                {
                    if (DateTime.Now > end)
                    {
                        throw new TimeoutException("Waited " + seconds + " s for " + what);
                    }
                    Thread.Sleep(100);
                }
            }

            private string[] Windows(string title, string options = "")
            {
                return XDoTool("search --onlyvisible " + options + " --name \"" + title.Replace("\"", "\\\"") + "\"")
                    .Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }

            /// <summary>The untitled windows on the root: menus and drop-down lists among them.</summary>
            private string[] Untitled()
            {
                return Windows("^$", "--maxdepth 1");
            }

            private string Panel()
            {
                return Windows("^panel$").FirstOrDefault();
            }

            /// <summary>X, Y, width, height (zeros for a window gone meanwhile).</summary>
            private int[] Geometry(string window)
            {
                string shell = XDoTool("getwindowgeometry --shell " + window);
                return new[] { "X", "Y", "WIDTH", "HEIGHT" }
                    .Select(k => Regex.Match(shell, "^" + k + "=(-?[0-9]+)", RegexOptions.Multiline))
                    .Select(m => m.Success ? int.Parse(m.Groups[1].Value) : 0)
                    .ToArray();
            }

            private static Process Launch(string program, string arguments, string display)
            {
                ProcessStartInfo info = new ProcessStartInfo(program, arguments);
                info.UseShellExecute = false;
                info.RedirectStandardOutput = true;
                info.RedirectStandardError = true;
                if (display != null)
                {
                    info.EnvironmentVariables["DISPLAY"] = display;
                    info.EnvironmentVariables.Remove("XAUTHORITY");
                }
                Process p = Process.Start(info);
                p.ErrorDataReceived += (s, e) => { };
                p.BeginErrorReadLine();
                return p;
            }

            public void Dispose()
            {
                foreach (Process p in new[] { trayer, xvfb })
                {
                    try
                    {
                        if (p != null && !p.HasExited)
                        {
                            p.Kill();
                            p.WaitForExit(5000);
                        }
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
            }

            [DllImport("libX11")]
            private static extern IntPtr XOpenDisplay(string name);

            [DllImport("libX11")]
            private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);

            [DllImport("libX11")]
            private static extern int XSendEvent(IntPtr display, IntPtr window, bool propagate, IntPtr mask, long[] e);

            [DllImport("libX11")]
            private static extern int XCloseDisplay(IntPtr display);
        }
    }
}
