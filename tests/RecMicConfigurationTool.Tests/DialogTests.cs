using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// The dialogs, controls and error log: the log window (job 46), the progress window (5, 28,
    /// 33), device information and About (11, 15), export and import (6, 7), the start page (17),
    /// the template properties (44) and the number boxes (20, 43). Windows are found by their
    /// X names, which Mono gives each control from its text.
    /// </summary>
    public class DialogTests
    {
        private const string Title = "RecMic Configuration Tool";

        // Offsets in the main window (the program centres it on the 1280x1024 test screen) of
        // the menus, the tabs and the device page's categories. After a dialog has closed the
        // window takes no keys until clicked (there is no window manager), so menus are clicked.
        private const string FileMenu = "46 64";
        private const string FileImport = "77 88";
        private const string FileExport = "77 109";
        private const string HelpMenu = "355 64";
        private const string HelpAbout = "380 145";
        private const string ApplicationTab = "270 99";
        private const string PointingCategory = "79 320";
        private const string AddTemplate = "78 130";
        private const string TemplateProperties = "321 130";
        // The New button's command cell, then the "..." button that appears on it.
        private const string NewButtonCommand = "380 236";
        private const string EditCommand = "525 235";

        [Fact]
        public void Job46_AnErrorIsLoggedAndShownAndTheLogWindowOpensTheLogFile()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // Without the shipped profile the start logs "DefaultProfile is not found".
                File.Delete(Path.Combine(run.RunDir, "Profile", "DefaultProfile.xml"));
                // The desktop's opener is a script that records what it was given.
                string bin = Path.Combine(run.Home, "bin");
                string opened = Path.Combine(run.Home, "opened.txt");
                Directory.CreateDirectory(bin);
                File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\necho \"$@\" >> \"" + opened + "\"\n");
                Run("chmod", "+x \"" + Path.Combine(bin, "xdg-open") + "\"");
                run.Environment["PATH"] = bin + ":" + System.Environment.GetEnvironmentVariable("PATH");
                run.Start();

                run.WaitForWindow("An error occurred.");
                ClickWindow(run, "Open log file");
                run.WaitFor(() => File.Exists(opened), 15, "the desktop opener");
                string log = Path.Combine(run.AppDataDir, "ErrorLog.txt");
                Assert.Equal(log + "\n", File.ReadAllText(opened));
                Assert.Matches(@"\] Initialize error\r?\nDefaultProfile is not found", File.ReadAllText(log));
            }
        }

        [Fact]
        public void Job5And28_TheProgressWindowShowsAndClosesAtStartAndWhileSynchronizing()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // A shipped custom configuration is written to the first device at the start.
                File.Copy(Path.Combine(run.RunDir, "Profile", "DefaultProfile.xml"), Path.Combine(run.RunDir, "Profile", "CustomConfig.xml"));
                run.Start();
                run.WaitForWindow("Starting RecMic Configuration Tool...");
                run.WaitForWindow("Synchronizing settings with the device...");
                // The 5 s timer closes it.
                run.WaitForTrace("(MainForm:tmShowProgress_Tick)", 20);
                run.WaitFor(() => !Visible("Synchronizing settings with the device..."), 10, "the synchronizing window to close");
                Assert.False(Visible("Starting RecMic Configuration Tool..."));

                string profile = Path.Combine(run.AppDataDir, "Profile.xml");
                run.WaitFor(() => File.ReadAllText(profile).Contains("customConfig=\"0\""), 10, "the profile saved as synchronized");
            }
        }

        [Fact]
        public void Job33_CancelInTheDownloadWindowReachesTheMainWindowAndStopsTheDownload()
        {
            // An update server on 127.0.0.1 that serves the index and never sends the firmware.
            ManualResetEvent asked = new ManualResetEvent(false);
            ManualResetEvent release = new ManualResetEvent(false);
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            string served = Path.Combine(ProgramRun.RepoDir, "stubs", "update-server");
            byte[] index = Encoding.UTF8.GetBytes(File.ReadAllText(Path.Combine(served, "firmware_index.xml.in")).Replace("@BASEURL@", url + "firmware/"));
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            Thread server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        if (context.Request.Url.AbsolutePath.StartsWith("/firmware/"))
                        {
                            asked.Set();
                            release.WaitOne(60000);
                        }
                        else if (context.Request.HttpMethod != "HEAD")
                        {
                            context.Response.OutputStream.Write(index, 0, index.Length);
                        }
                        try { context.Response.Close(); } catch (Exception) { }
                    }
                }
                catch (Exception)
                {
                    // The listener stopped.
                }
            });
            server.IsBackground = true;
            server.Start();

            try
            {
                using (ProgramRun run = new ProgramRun())
                {
                    string update = Path.Combine(run.RunDir, "Update");
                    Directory.CreateDirectory(update);
                    File.WriteAllText(Path.Combine(update, "olservice.dat"), "");
                    File.WriteAllText(Path.Combine(update, "service.xml"),
                        File.ReadAllText(Path.Combine(served, "service.xml.in")).Replace("@INDEXURL@", url + "firmware_index.xml"));
                    foreach (string name in new[] { "http_proxy", "HTTP_PROXY", "RECMIC_SERVICE_CONFIG" })
                    {
                        run.Environment[name] = "";
                    }
                    run.Environment["no_proxy"] = "127.0.0.1,localhost";
                    run.Start();
                    run.WaitForTrace("WM_FIRMWARE_DOWNLOAD, WParam: 1, LParam: 0");
                    string main = MainWindow(run);

                    // Device settings, Firmware, the download link, Yes.
                    run.WaitFor(() =>
                    {
                        Keys(main, "ctrl+1 ctrl+shift+5");
                        Thread.Sleep(1000);
                        return Visible("Download new firmware");
                    }, 30, "the firmware page");
                    ClickWindow(run, "Download new firmware");
                    ClickWindow(run, "Yes");
                    run.WaitForWindow("Downloading firmware...");
                    Assert.True(asked.WaitOne(30000));

                    ClickWindow(run, "Cancel");
                    run.WaitForTrace("WM_PROGRESS_CANCELED");
                    // The download ends as canceled (result 2), and nothing is imported.
                    run.WaitForTrace("WM_FIRMWARE_DOWNLOAD, WParam: 3, LParam: 2");
                    run.WaitFor(() => !Visible("Downloading firmware..."), 10, "the download window to close");
                    Assert.False(File.Exists(Path.Combine(run.AppDataDir, "Firmware", "RecMic2", "Firm.bin")));
                }
            }
            finally
            {
                release.Set();
                listener.Stop();
            }
        }

        [Fact]
        public void Job11And15_DeviceInformationAndAboutShowTheirValues()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                string main = MainWindow(run);
                Keys(main, "F7");
                run.WaitForWindow("Device information");
                // The current device is the first plugged in (stubs/SoltaRel/devices.txt).
                run.WaitForTrace("(DeviceInformationForm:DeviceInformationForm_Load) RM4110, A0000001, 1.10");
                ClickWindow(run, "OK");

                ChooseMenuItem(run, main, HelpMenu, HelpAbout, "(MainForm:MenuItemAbout_Click)");
                string version = FileVersionInfo.GetVersionInfo(Path.Combine(ProgramRun.ExeDir, "RecMicConfigurationTool.exe")).FileVersion;
                run.WaitForWindow("About");
                run.WaitForWindow("Version " + version);
                run.WaitForWindow("Copyright .* Minoza");
            }
        }

        [Fact]
        public void Job6And7_ExportWritesOnlyTheChosenPartsAndImportAsksUntilToldToDoTheSameForAll()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // Templates a, b and c exist; the file to import has them disabled.
                string[] apps = { "a", "b", "c" };
                foreach (string app in apps)
                {
                    File.WriteAllText(Path.Combine(run.Home, app + ".exe"), "");
                }
                XDocument profile = XDocument.Load(Path.Combine(run.RunDir, "Profile", "DefaultProfile.xml"));
                foreach (XElement list in profile.Descendants("TemplateApplicationList"))
                {
                    list.Add(apps.Select(app => Template(run, app, "1")));
                }
                profile.Save(Path.Combine(run.AppDataDir, "Profile.xml"));
                string import = Path.Combine(run.Home, "import.xml");
                new XElement("RecMicConfigurationTool", new XAttribute("version", "1.0.0.0"),
                    new XElement("ApplicationControlConfiguration", new XAttribute("enable", "1"), new XAttribute("applicationSelection", "2"),
                        new[] { 1, 2 }.Select(g => new XElement("RecMicConfiguraton", new XAttribute("generation", g),
                            new XElement("TemplateApplicationList", apps.Select(app => Template(run, app, "0"))))))).Save(import);
                string export = Path.Combine(run.Home, "export.xml");
                run.Start();
                string main = MainWindow(run);

                // Export: with no part chosen OK does nothing; then application control only.
                ChooseMenuItem(run, main, FileMenu, FileExport, "(MainForm:MenuItemExportProfile_Click)");
                run.WaitForWindow("Select the settings to export:");
                ClickWindow(run, "Device settings");
                ClickWindow(run, "Application control");
                ClickWindow(run, "OK");
                Thread.Sleep(1000);
                Assert.DoesNotContain("(ExportProfileForm:btnOk_Click)", run.Trace());
                ClickWindow(run, "Application control");
                ClickWindow(run, "OK");
                TypeFileName(run, export, "Save as type:");
                run.WaitFor(() => File.Exists(export), 10, "the exported file");
                XElement root = XDocument.Load(export).Root;
                Assert.NotNull(root.Element("ApplicationControlConfiguration"));
                Assert.Null(root.Element("DeviceConfigurations"));
                Assert.Null(root.Element("IdInformation"));

                // Import: No for a, then Yes for all (b, and c without asking).
                ChooseMenuItem(run, main, FileMenu, FileImport, "(MainForm:MenuItemImportProfile_Click)");
                TypeFileName(run, import);
                run.WaitForTrace("(ImportMessageForm:ImportMessageForm_Load)");
                ClickWindow(run, "No");
                run.WaitFor(() => Count(run.Trace(), "(ImportMessageForm:ImportMessageForm_Load)") == 2, 10, "the question for b");
                ClickWindow(run, "Do this for all conflicts");
                ClickWindow(run, "Yes");
                string[] expected = { "a1", "b0", "c0", "a1", "b0", "c0" };
                Func<string[]> enabled = () =>
                {
                    try
                    {
                        return XDocument.Load(Path.Combine(run.AppDataDir, "Profile.xml")).Descendants("TemplateApplication")
                            .Where(t => t.Attribute("target").Value.EndsWith(".exe"))
                            .Select(t => Path.GetFileNameWithoutExtension(t.Attribute("target").Value) + t.Attribute("enable").Value).ToArray();
                    }
                    catch (Exception)
                    {
                        // Read while the program writes it.
                        return new string[0];
                    }
                };
                run.WaitFor(() => enabled().SequenceEqual(expected), 10, "the profile with b and c imported");
                Assert.Equal(2, Count(run.Trace(), "(ImportMessageForm:ImportMessageForm_Load)"));
            }
        }

        [Fact]
        public void Job17_TheStartPageShowsInTheChosenLanguageAndInItsSetupForm()
        {
            // First launch in English: the start page is chosen; setup mode in French: Ctrl+3.
            string[][] cases =
            {
                new[] { null, "Start", "Welcome to RecMic Configuration Tool." },
                new[] { "FRA", "Accueil", "RecMic Configuration Tool fonctionne en mode d'installation." },
            };
            foreach (string[] c in cases)
            {
                using (ProgramRun run = new ProgramRun())
                {
                    if (c[0] != null)
                    {
                        File.WriteAllText(Path.Combine(run.AppDataDir, "Preference.xml"),
                            "<?xml version='1.0' encoding='utf-8'?><Preference><Language id=\"" + c[0] + "\"/></Preference>");
                        run.Start("/S");
                        Keys(MainWindow(run, "(FloatingMessageForm:FloatingMessageForm_Load)"), "ctrl+3");
                    }
                    else
                    {
                        run.Start();
                    }
                    run.WaitForWindow(c[1]);
                    run.WaitForTrace("(StartPageTab:StartPageTab_Load)");
                    Thread.Sleep(500);
                    Assert.DoesNotContain("(StartPageTab:StartPageTab_Load), Failed", run.Trace());
                    string page = Path.Combine(run.Environment["TMPDIR"], "Minoza", Title, "StartPage.rtf");
                    Assert.Contains(c[2], File.ReadAllText(page));
                }
            }
        }

        [Fact]
        public void Job44_PropertiesTurnApplicationControlOffAndMakeAddAskForAnExecutable()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                string exe = Path.Combine(run.Home, "a.exe");
                File.WriteAllText(exe, "");
                string main = MainWindow(run);
                Keys(main, "ctrl+2");
                run.WaitForTrace("(ApplicationControlTab:ApplicationControlTab_Load)");
                Thread.Sleep(1000);

                // Toolbar Properties: off, and the application from a file.
                Click(main, TemplateProperties);
                run.WaitForTrace("(ApplicationControlPropertyForm:ApplicationControlPropertyForm_Load)");
                ClickWindow(run, "Application control");
                ClickWindow(run, "Select an executable file");
                ClickWindow(run, "OK");
                run.WaitForTrace("(ApplicationControlPropertyForm:btnOk_Click)");

                // Toolbar Add now asks for the file.
                Thread.Sleep(1000);
                Click(main, AddTemplate);
                TypeFileName(run, exe);
                run.WaitForTrace("(ApplicationData:AddNewTemplate) target: " + exe);
                string profile = Path.Combine(run.AppDataDir, "Profile.xml");
                run.WaitFor(() => File.ReadAllText(profile).Contains("a.exe\""), 10, "the profile with the template");
                XElement config = XDocument.Load(profile).Root.Element("ApplicationControlConfiguration");
                Assert.Equal("0", config.Attribute("enable").Value);
                Assert.Equal("1", config.Attribute("applicationSelection").Value);
                Assert.Equal(2, config.Descendants("TemplateApplication").Count(t => t.Attribute("target").Value.EndsWith("/a.exe")));
            }
        }

        [Fact]
        public void Job20And43_ClickLockDelayAndWaitingTimeTakeValuesInRangeAndElseTheirDefaults()
        {
            using (ProgramRun run = new ProgramRun())
            {
                // The command editor starts with the Wait step type.
                File.WriteAllText(Path.Combine(run.AppDataDir, "Preference.xml"),
                    "<?xml version='1.0' encoding='utf-8'?><Preference><Language id=\"ENU\"/><ApplicationControl targetApp=\"\" commandType=\"5\"/></Preference>");
                run.Start();
                string main = MainWindow(run);

                // Click lock (100-5000 ms, default 500), typed in seconds to the one decimal shown, written to the device by Upload.
                Keys(main, "ctrl+1");
                Click(main, PointingCategory);
                ClickWindow(run, "Turn on click lock");
                foreach (string[] c in new[] { new[] { "1.55", "1600" }, new[] { "9", "500" }, new[] { "1.5", "1500" } })
                {
                    TypeNumber(c[0]);
                    ProgramRun.XDoTool("key Tab");
                    ProgramRun.XDoTool("key ctrl+shift+u");
                    ClickWindow(run, "OK");
                    Assert.Contains("clickLock " + c[1] + "\n", run.Device("dump A0000001"));
                }

                // Waiting time (1-999 s, default 1): two Wait steps on the New button.
                Click(main, ApplicationTab);
                run.WaitForTrace("(ApplicationControlTab:ApplicationControlTab_Load)");
                Thread.Sleep(1000);
                Click(main, NewButtonCommand);
                Click(main, EditCommand);
                run.WaitForTrace("(EditCommandForm:EditCommandForm_Load)");
                foreach (string time in new[] { "30", "1000" })
                {
                    int before = Count(run.Trace(), "(WaitingEditorForm:btnOk_Click)");
                    ClickWindow(run, "Add");
                    run.WaitFor(() => Count(run.Trace(), "(WaitingEditorForm:WaitingEditorForm_Load)") == before + 1, 10, "the waiting editor");
                    Thread.Sleep(500);
                    TypeNumber(time);
                    ClickWindow(run, "OK");
                    run.WaitFor(() => Count(run.Trace(), "(WaitingEditorForm:btnOk_Click)") == before + 1, 10, "the step");
                }
                ClickWindow(run, "OK");
                run.WaitForTrace("(EditCommandForm:btnOk_Click)");
                Thread.Sleep(1000);
                string profile = File.ReadAllText(Path.Combine(run.AppDataDir, "Profile.xml"));
                Assert.Contains("<CommandList name=\"\"><WaitingCommand time=\"30\" showTimeRemaining=\"0\" /><WaitingCommand time=\"1\" showTimeRemaining=\"0\" /></CommandList>", profile);
                Assert.Contains("<ClickLock time=\"1500\" />", profile);
            }
        }

        // ---- helpers

        private static XElement Template(ProgramRun run, string app, string enable)
        {
            return new XElement("TemplateApplication", new XAttribute("enable", enable),
                new XAttribute("target", Path.Combine(run.Home, app + ".exe")), new XElement("ButtonList"));
        }

        /// <summary>The main window, once shown (the start-up progress window has its title too).
        /// In setup mode the sign that it shows is the message about the device written.</summary>
        private static string MainWindow(ProgramRun run, string shown = "(MainForm:MainForm_VisibleChanged) show")
        {
            run.WaitForTrace(shown);
            Thread.Sleep(1500);
            return run.WaitForWindow(Title);
        }

        /// <summary>Clicks the Device settings tab, then types the keys. Without a window manager
        /// nothing gives the main window back the keys when a dialog closes; the click does.</summary>
        private static void Keys(string window, string keys)
        {
            ProgramRun.XDoTool("mousemove --window " + window + " 92 99 click 1");
            Thread.Sleep(500);
            ProgramRun.XDoTool("key " + keys);
            Thread.Sleep(500);
        }

        private static void Click(string window, string offset)
        {
            ProgramRun.XDoTool("mousemove --window " + window + " " + offset + " click 1");
            Thread.Sleep(700);
        }

        /// <summary>Opens the menu and clicks the item, again while the item's trace does not
        /// follow. The pointer leaves the menu at once: the menu's tooltip would cover the item.</summary>
        private static void ChooseMenuItem(ProgramRun run, string main, string menu, string item, string trace)
        {
            int before = Count(run.Trace(), trace);
            run.WaitFor(() =>
            {
                ProgramRun.XDoTool("mousemove --window " + main + " " + menu + " click 1 mousemove --window " + main + " " + item);
                Thread.Sleep(700);
                Click(main, item);
                Thread.Sleep(300);
                if (Count(run.Trace(), trace) > before)
                {
                    return true;
                }
                ProgramRun.XDoTool("key Escape");
                return false;
            }, 30, "the menu item " + trace);
        }

        /// <summary>Clicks the newest visible window of this name (a dialog's, when a page behind it
        /// has one of the same name).</summary>
        private static void ClickWindow(ProgramRun run, string name)
        {
            run.WaitForWindow(name);
            Thread.Sleep(500);
            string id = ProgramRun.XDoTool("search --onlyvisible --name \"^" + name + "$\"").Split('\n').Last();
            ProgramRun.XDoTool("mousemove --window " + id + " 5 5 click 1");
            Thread.Sleep(500);
        }

        private static bool Visible(string name)
        {
            return ProgramRun.XDoTool("search --onlyvisible --name \"^" + name + "$\"").Length > 0;
        }

        /// <summary>Replaces the text of the visible number box (Mono names its window "0", or "0.0"
        /// for the click-lock delay in seconds, and its inner text box too; the box is the one at
        /// least 70 wide).</summary>
        private static void TypeNumber(string text)
        {
            string box = ProgramRun.XDoTool("search --onlyvisible --name \"^0(.0)?$\"").Split('\n')
                .First(id => int.Parse(Regex.Match(ProgramRun.XDoTool("getwindowgeometry " + id), @"Geometry: (\d+)x").Groups[1].Value) >= 70);
            ProgramRun.XDoTool("mousemove --window " + box + " 20 8 click 1");
            ProgramRun.XDoTool("key End shift+Home");
            ProgramRun.XDoTool("type " + text);
        }

        /// <summary>Types the file name into the open or save dialog.</summary>
        private static void TypeFileName(ProgramRun run, string path, string typeLabel = "Files of type:")
        {
            run.WaitForWindow(typeLabel);
            Thread.Sleep(1000);
            ProgramRun.XDoTool("type --delay 20 \"" + path + "\"");
            ProgramRun.XDoTool("key Return");
        }

        private static int Count(string text, string part)
        {
            return Regex.Matches(text, Regex.Escape(part)).Count;
        }

        private static void Run(string file, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo(file, arguments);
            info.UseShellExecute = false;
            using (Process p = Process.Start(info))
            {
                p.WaitForExit();
            }
        }
    }
}
