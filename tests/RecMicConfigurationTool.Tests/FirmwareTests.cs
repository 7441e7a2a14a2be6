/*
 * Checks the firmware features in two ways: most tests start the program through ProgramRun, and a
 * few call the update library's FirmwareIndexInfo, Downloader and FirmwareDownloader directly.
 * Program-level tests first blank the proxy variables (NewRun), then start a local HTTP server
 * through the stubs' start.sh script. Each test then drives the windows with xdotool and waits for
 * lines in the program's trace. The server must be started before the program so the index can be
 * fetched, and it is stopped in a finally block so it never outlives the run. Direct tests run
 * their own HttpListener on a free loopback port and compare the status the Downloader reports.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using SOLLATRA.UpdateManagerLibrary;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// Jobs 31-34: the firmware page, the download from the update-server stand-in, the update of
    /// the device stand-in and the daily check; plus the rules they rest on.
    /// </summary>
    public class FirmwareTests
    {
        /// <summary>
        /// Title of the balloon window as xdotool searches for it, anchored with ^ and $ in
        /// ClickWindow.
        /// </summary>
        private const string BalloonText = "New firmware is available for your device.";
        /// <summary>
        /// Trace line for a finished index download; the firmware download ends with WParam 3,
        /// where LParam 0 means success (546, 623) and 1 means failure (609).
        /// </summary>
        private const string IndexLoaded = "WM_FIRMWARE_DOWNLOAD, WParam: 1, LParam: 0";

        /// <summary>
        /// Files the update server serves; Gen1File and Gen2File are also the bytes that imported
        /// copies are compared with.
        /// </summary>
        private static readonly string ServedDir = Path.Combine(ProgramRun.RepoDir, "stubs", "update-server", "firmware");
        private static readonly string Gen1File = Path.Combine(ServedDir, "RecMic1_0300.bin");
        private static readonly string Gen2File = Path.Combine(ServedDir, "RecMic2_0300.bin");

        // Main-window offsets (the window as the program sizes it at its first start) of the
        // Device settings tab, the Firmware category and the firmware page's controls.
        private const string DeviceTab = "92 99";
        /// <summary>
        /// These offsets only hit their controls while the window keeps its first-start size and
        /// layout; a changed layout makes the clicks land elsewhere silently.
        /// </summary>
        private const string FirmwareCategory = "79 620";
        private const string DownloadLink = "293 598";
        private const string ImportButton = "516 257";
        private const string UpdateButton = "517 288";

        [Fact]
        public void Job34_DailyCheckDownloadsTheIndexWhenDueAndItsBalloonLeadsToTheDownload()
        {
            using (ProgramRun run = NewRun())
            {
                StartServer(run, null);
                try
                {
                    // Last check 24 h ago less 20 s: the start only arms the timer.
                    WritePreference(run, DateTime.Now.AddHours(-24).AddSeconds(20));
                    // The -h argument is passed on every start that must reach the daily check,
                    // here and at 579.
                    run.Start("-h");
                    run.WaitForTrace("(MainForm:DoCheckFirmUpInfo) interval:");
                    // Checked right after the interval is logged: the start alone must not fetch
                    // the index.
                    Assert.DoesNotContain("(FirmwareDownloader:StartDownload)", run.Trace());

                    // The check falls due 20 s after start, so the timer tick is awaited for up to
                    // 40 s.
                    run.WaitForTrace("(MainForm:tmWaitFirmUpCheck_Tick)", 40);
                    run.WaitForTrace(IndexLoaded);
                    Assert.True(File.Exists(Path.Combine(run.AppDataDir, "Firmware", "firmware_index.xml")));
                    run.WaitForWindow(BalloonText);

                    // A click on the balloon leads to the download (job 33).
                    ClickWindow(run, BalloonText);
                    ClickWindow(run, "Yes");
                    run.WaitForTrace("WM_FIRMWARE_DOWNLOAD, WParam: 3, LParam: 0");
                    // Gen2File is expected because the listed device is the generation-2 RM4110.
                    Assert.Equal(File.ReadAllBytes(Gen2File), File.ReadAllBytes(Imported(run, "RecMic2")));
                }
                finally
                {
                    // Stopped in finally so a failed assertion still ends the script's server.
                    StopServer(run);
                }
            }
        }

        [Fact]
        public void NoBalloonWhenTheDeviceOrTheImportedFirmwareIsAtTheIndexVersion()
        {
            // The device already runs 3.00; then a device at 1.10 with 3.00 imported.
            string[][] cases =
            {
                new[] { "RM4110 A0000001 3.00", null },
                new[] { "RM4110 A0000001 1.10", Gen2File },
            };
            // Each case gets a fresh run, with its own home, device list and update server.
            foreach (string[] c in cases)
            {
                using (ProgramRun run = NewRun())
                {
                    StartServer(run, null);
                    try
                    {
                        string devices = Path.Combine(run.Home, "devices.txt");
                        File.WriteAllText(devices, c[0] + "\n");
                        // Points the device library at this one-line list of model, serial and
                        // firmware version instead of the shipped list.
                        run.Environment["SOLTAREL_DEVICES"] = devices;
                        if (c[1] != null)
                        {
                            PlaceImported(run, "RecMic2", c[1]);
                        }
                        run.Start("-h");
                        run.WaitForTrace(IndexLoaded);
                        // Only trace after the index load counts, so the "Version is old" check
                        // must be the one that follows the fresh index.
                        run.WaitFor(() => After(run.Trace(), IndexLoaded).Contains("(FirmwareDownloader:IsNewerFirmUp), Version is old"), 15, "the check after the index");
                        // Gives a balloon two seconds to appear before its absence is asserted.
                        Thread.Sleep(2000);
                        Assert.DoesNotContain("BalloonTipShown", run.Trace());
                    }
                    finally
                    {
                        StopServer(run);
                    }
                }
            }
        }

        [Fact]
        public void Job33_DownloadLinkSaysAFailedDownloadAndRetryImportsTheFirmware()
        {
            using (ProgramRun run = NewRun())
            {
                // The port is kept so the server can be restarted at 614 on the same address the
                // run's service configuration already points to.
                string port = StartServer(run, null);
                try
                {
                    run.Start();
                    string main = MainWindow(run);
                    run.WaitForTrace(IndexLoaded);
                    // Stopping the server after the index is loaded makes the later firmware
                    // request fail, which ends with LParam 1.
                    StopServer(run);

                    OpenFirmwarePage(run, main);
                    Click(main, DownloadLink);
                    ClickWindow(run, "Yes");
                    run.WaitForTrace("WM_FIRMWARE_DOWNLOAD, WParam: 3, LParam: 1");
                    // The progress window must have opened after the download started, not only at
                    // start-up.
                    Assert.Contains("(ProgressForm:ProgressForm_Load)", After(run.Trace(), "(MainForm:StartFirmwareDownload)"));
                    run.WaitForWindow("The firmware could not be downloaded. Check the network connection and try again.");
                    Assert.False(File.Exists(Imported(run, "RecMic2")));

                    StartServer(run, port);
                    // A served file that is not the one the index describes fails as well.
                    string served = Path.Combine(run.Home, "update-server", "www", "firmware", "RecMic2_0300.bin");
                    // Appending bytes makes the served file's hash differ from the index's, so the
                    // retry must end in HashError and import nothing.
                    File.AppendAllText(served, "changed");
                    ClickWindow(run, "Retry");
                    run.WaitForTrace("(FirmwareDownloader:downloader_DownloaderStatusChanged) HashError");
                    Assert.False(File.Exists(Imported(run, "RecMic2")));
                    // Restores the exact served file, so the second retry passes the hash check.
                    File.Copy(Gen2File, served, true);
                    ClickWindow(run, "Retry");
                    run.WaitForTrace("WM_FIRMWARE_DOWNLOAD, WParam: 3, LParam: 0");
                    Assert.Equal(File.ReadAllBytes(Gen2File), File.ReadAllBytes(Imported(run, "RecMic2")));
                    // The Update question follows the refreshed page.
                    run.WaitForTrace("(DeviceConfigurationTab:ResetRecMicFirmwarePageOnly)");
                    // The Update question's Cancel button shows it was asked after the page
                    // refreshed.
                    run.WaitForWindow("Cancel");
                }
                finally
                {
                    StopServer(run);
                }
            }
        }

        [Fact]
        public void Job31_ImportRefusesTheOtherGenerationsFileAndTakesTheDevicesOwn()
        {
            using (ProgramRun run = NewRun().Start())
            {
                string main = MainWindow(run);
                OpenFirmwarePage(run, main);

                // The current device is the RM4110 (generation 2).
                ImportByHand(run, main, Gen1File);
                // Gen1File targets generation 1, so the RM4110 refuses it.
                run.WaitForWindow("This firmware file cannot be used with the connected device.");
                ClickWindow(run, "OK");
                // Neither generation's folder may receive the refused file.
                Assert.False(File.Exists(Imported(run, "RecMic2")));
                Assert.False(File.Exists(Imported(run, "RecMic1")));

                ImportByHand(run, main, Gen2File);
                run.WaitForTrace("(FirmwareDownloader:Import)");
                Assert.Equal(File.ReadAllBytes(Gen2File), File.ReadAllBytes(Imported(run, "RecMic2")));
                // Update is enabled only once the imported version is shown.
                Click(main, UpdateButton);
                // The click only reaches its handler if the button was enabled by the import.
                run.WaitForTrace("(FirmwareUpdatePage:btnUpdateFirmware_Click)");
            }
        }

        [Fact]
        public void Job32_UpdateWritesTheImportedFirmwareToTheDeviceWithProgress()
        {
            using (ProgramRun run = NewRun())
            {
                // Placed before start so the firmware page already shows an imported version and
                // Update is enabled.
                PlaceImported(run, "RecMic2", Gen2File);
                run.Start();
                string main = MainWindow(run);
                OpenFirmwarePage(run, main);
                Click(main, UpdateButton);
                run.WaitForTrace("(FirmwareUpdatePage:btnUpdateFirmware_Click)");
                // newest picks the last window named Update, the dialog's button rather than the
                // page's.
                ClickWindow(run, "Update", true);

                // The progress window opens, follows begin and progress, and closes at the end.
                run.WaitFor(() => After(run.Trace(), "WM_FIRMUP_END").Contains("(ProgressFormController:Close)"), 30, "the end of the update");
                // Everything from the update's start on, so earlier progress windows do not
                // satisfy the checks below.
                string update = After(run.Trace(), "WM_FIRMUP_START");
                Assert.Contains("(ProgressForm:ProgressForm_Load)", update);
                Assert.Contains("WM_FIRMUP_BEGIN", update);
                Assert.Contains("WM_FIRMUP_PROGRESS, WParam: 50,", update);
                // END must come after the 100 percent progress message, not merely somewhere in
                // the update.
                Assert.Contains("WM_FIRMUP_END", After(update, "WM_FIRMUP_PROGRESS, WParam: 100,"));
                // The device library's list shows the device now at firmware 3.0.
                Assert.Contains("device RM4110 A0000001 2 handle 1 firmware 3.0\n", run.Device("list"));
            }
        }

        [Fact]
        public void IndexParseNeedsTheRootAndAModuleInEveryPackage()
        {
            // A unique folder named from 8 characters of a new GUID keeps parallel or repeated
            // runs apart.
            string dir = Path.Combine(Path.GetTempPath(), "fw-index-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            try
            {
                string path = Path.Combine(dir, "index.xml");
                FirmwareIndexInfo index = new FirmwareIndexInfo();

                // The second package has no version element, which Load turns into an empty string
                // (702).
                File.WriteAllText(path, "<firmware_index><package name=\"45\"><baseurl> http://127.0.0.1/fw/ </baseurl>"
                    + "<module><filename>RecMic2_0300.bin</filename><version>3.00</version></module></package>"
                    + "<package name=\"23\"><baseurl>b</baseurl><module><filename>f</filename></module></package></firmware_index>");
                Assert.True(index.Load(path));
                Assert.Equal(new[] { "45", "23" }, index.lstPackage.Select(p => p.name));
                // The whitespace around the baseurl text is trimmed.
                Assert.Equal("http://127.0.0.1/fw/", index.lstPackage[0].baseurl);
                Assert.Equal("RecMic2_0300.bin", index.lstPackage[0].lstModule[0].filename);
                Assert.Equal("3.00", index.lstPackage[0].lstModule[0].version);
                Assert.Equal("", index.lstPackage[1].lstModule[0].version);

                // A package without a module, a wrong root element and truncated XML; each must
                // fail Load and leave lstPackage empty, even though the same object held two
                // packages before.
                string[] invalid =
                {
                    "<firmware_index><package name=\"23\"><baseurl>b</baseurl></package></firmware_index>",
                    "<other><package name=\"23\"><module/></package></other>",
                    "<firmware_index><package>",
                };
                foreach (string xml in invalid)
                {
                    File.WriteAllText(path, xml);
                    Assert.False(index.Load(path), xml);
                    Assert.Empty(index.lstPackage);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void DownloaderEndsFinishedHashErrorFailedOrCanceled()
        {
            // MD5 is computed in the test so the expected hash always matches the served body.
            byte[] body = Encoding.ASCII.GetBytes("RMFW 69 3.00\nfirmware bytes");
            string md5;
            using (MD5 hasher = MD5.Create())
            {
                // BitConverter gives upper-case hex with dashes; removing them yields 32 hex
                // characters.
                md5 = BitConverter.ToString(hasher.ComputeHash(body)).Replace("-", "");
            }
            ManualResetEvent stalled = new ManualResetEvent(false);
            ManualResetEvent release = new ManualResetEvent(false);
            int port = FreePort();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Thread server = new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string name = context.Request.Url.AbsolutePath;
                        if (name == "/missing")
                        {
                            context.Response.StatusCode = 404;
                        }
                        else if (name == "/stall")
                        {
                            // The declared length is far larger than the body, so the client keeps
                            // waiting after the flush; stalled tells the test the download is
                            // under way.
                            context.Response.ContentLength64 = 1000000;
                            context.Response.OutputStream.Write(body, 0, body.Length);
                            context.Response.OutputStream.Flush();
                            stalled.Set();
                            // Holds the connection open until the test releases it, or 30 s at
                            // most.
                            release.WaitOne(30000);
                        }
                        else
                        {
                            context.Response.OutputStream.Write(body, 0, body.Length);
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

            string dir = Path.Combine(Path.GetTempPath(), "fw-dl-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            try
            {
                string url = "http://127.0.0.1:" + port + "/";
                string file = Path.Combine(dir, "Firm.bin");

                // The lower-case form of the upper-case hash is accepted, and the file holds
                // exactly the body.
                Assert.Equal("Finished True", Download(url + "fw", file, md5.ToLowerInvariant(), null));
                Assert.Equal(body, File.ReadAllBytes(file));
                // An empty hash skips the check.
                Assert.Equal("Finished True", Download(url + "fw", file, "", null));

                // Dropping the first digit and appending 0 gives a wrong 32-character hash;
                // HashError also removes the file (785).
                Assert.Equal("HashError True", Download(url + "fw", file, md5.Substring(1) + "0", null));
                Assert.False(File.Exists(file));
                // A 404 response and a refused connection on an unused port (787) both end as
                // Failed with the end flag true.
                Assert.Equal("Failed True", Download(url + "missing", file, null, null));
                Assert.Equal("Failed True", Download("http://127.0.0.1:" + FreePort() + "/fw", file, null, null));
                Assert.False(File.Exists(file));

                // A cancel during the stall reports Canceled with end false and leaves no partial
                // file.
                Assert.Equal("Canceled False", Download(url + "stall", file, null, stalled));
                Assert.False(File.Exists(file));
            }
            finally
            {
                // Releasing first frees the server thread stuck in WaitOne before the listener
                // stops.
                release.Set();
                listener.Stop();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void GenerationOfAFirmwareFileComesFromItsTargetDevice()
        {
            string dir = Path.Combine(Path.GetTempPath(), "fw-gen-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(dir);
            try
            {
                // GetGeneration reads the generation from the file's contents, as the two shipped
                // files show.
                FirmwareDownloader downloader = FirmwareDownloader.GetInstance();
                Assert.Equal(1, downloader.GetGeneration(Gen1File));
                Assert.Equal(2, downloader.GetGeneration(Gen2File));

                string other = Path.Combine(dir, "other.bin");
                // A well-formed header whose model is unknown and a file without the header both
                // give 0.
                File.WriteAllText(other, "RMFW 12 9.00\n");
                Assert.Equal(0, downloader.GetGeneration(other));
                File.WriteAllText(other, "not firmware\n");
                Assert.Equal(0, downloader.GetGeneration(other));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>Runs one download; returns the last status and end flag it reported.</summary>
        private static string Download(string uri, string path, string hash, WaitHandle cancelWhen)
        {
            // Sets the address, target path and expected hash, then starts the download and waits
            // for a status other than Downloading.
            Downloader downloader = new Downloader();
            downloader.URI = uri;
            downloader.Path = path;
            downloader.CorrectHash = hash;
            string last = null;
            ManualResetEvent ended = new ManualResetEvent(false);
            downloader.DownloaderStatusChanged += (sender, status, failCount, end) =>
            {
                // Each event overwrites last, so the result is the final status and end flag, e.g.
                // "Finished True".
                last = status + " " + end;
                if (status != DownloaderStatus.Downloading)
                {
                    ended.Set();
                }
            };
            downloader.BeginDownload();
            if (cancelWhen != null)
            {
                // Cancels only once the server has sent part of the body, so the cancel hits a
                // running transfer.
                Assert.True(cancelWhen.WaitOne(15000));
                downloader.CancelDownload();
            }
            Assert.True(ended.WaitOne(30000));
            // Join waits for the download thread, so no file work remains when the caller checks
            // the folder.
            downloader.Join();
            return last;
        }

        /// <summary>A run whose HTTP requests go to 127.0.0.1 directly and whose service
        /// configuration is the one its own Update folder holds.</summary>
        private static ProgramRun NewRun()
        {
            ProgramRun run = new ProgramRun();
            // Empty proxy variables and no_proxy keep loopback requests direct; an empty
            // RECMIC_SERVICE_CONFIG leaves the Update folder's configuration in use.
            foreach (string name in new[] { "http_proxy", "HTTP_PROXY", "https_proxy", "HTTPS_PROXY", "RECMIC_SERVICE_CONFIG" })
            {
                run.Environment[name] = "";
            }
            run.Environment["no_proxy"] = "127.0.0.1,localhost";
            return run;
        }

        /// <summary>Starts the update-server stand-in for this run (on the given port, or a free
        /// one) and returns its port.</summary>
        private static string StartServer(ProgramRun run, string port)
        {
            // Arguments are the quoted run folder and an optional port; output such as "PORT=8123"
            // yields "8123". First throws if no PORT line appears.
            string output = Script(run, "\"" + run.RunDir + "\"" + (port == null ? "" : " " + port));
            return output.Split('\n').First(l => l.StartsWith("PORT=")).Substring(5).Trim();
        }

        private static void StopServer(ProgramRun run)
        {
            Script(run, "stop");
        }

        private static string Script(ProgramRun run, string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("bash", "\"" + Path.Combine(ProgramRun.RepoDir, "stubs", "update-server", "start.sh") + "\" " + arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            // The server's files live under the run's home, which is where 616 edits the served
            // firmware.
            info.EnvironmentVariables["RECMIC_UPDATE_SERVER_DIR"] = Path.Combine(run.Home, "update-server");
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                // A failing script fails the test here instead of later, at a confusing step.
                Assert.Equal(0, p.ExitCode);
                return output;
            }
        }

        private static void WritePreference(ProgramRun run, DateTime lastCheck)
        {
            // The last check time is written as 14 digits, year to second, in local time to match
            // DateTime.Now.
            File.WriteAllText(Path.Combine(run.AppDataDir, "Preference.xml"),
                "<?xml version='1.0' encoding='utf-8'?><Preference><Language id=\"ENU\"/><FirmUpCheck date=\""
                + lastCheck.ToString("yyyyMMddHHmmss") + "\"/></Preference>");
        }

        private static string Imported(ProgramRun run, string folder)
        {
            return Path.Combine(run.AppDataDir, "Firmware", folder, "Firm.bin");
        }

        private static void PlaceImported(ProgramRun run, string folder, string file)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Imported(run, folder)));
            File.Copy(file, Imported(run, folder));
        }

        private static string After(string text, string mark)
        {
            // Returns the text from the first occurrence of mark on, or an empty string, so
            // Contains checks fail rather than throw.
            int at = text.IndexOf(mark);
            return at < 0 ? "" : text.Substring(at);
        }

        /// <summary>The main window, once shown (the start-up progress window has the same title).</summary>
        private static string MainWindow(ProgramRun run)
        {
            run.WaitForTrace("(MainForm:MainForm_VisibleChanged) show");
            Thread.Sleep(1000);
            return run.WaitForWindow("RecMic Configuration Tool");
        }

        /// <summary>Clicks the Device settings tab and the Firmware category until the firmware page
        /// shows (a click before the window takes input is lost).</summary>
        private static void OpenFirmwarePage(ProgramRun run, string main)
        {
            string shown = "(FirmwareUpdatePage:FirmwareUpdatePage_VisibleChanged)";
            // Only trace written after this point counts, so an earlier showing of the page is not
            // mistaken for this one.
            int before = run.Trace().Length;
            run.WaitFor(() =>
            {
                // The waits around the clicks let a window that is not yet taking input catch up
                // before the next try.
                Thread.Sleep(1000);
                Click(main, DeviceTab);
                Thread.Sleep(1000);
                Click(main, FirmwareCategory);
                Thread.Sleep(1000);
                return run.Trace().Substring(before).Contains(shown);
            }, 30, "the firmware page");
            Thread.Sleep(500);
        }

        private static void ImportByHand(ProgramRun run, string main, string file)
        {
            Click(main, ImportButton);
            run.WaitForWindow("Files of type:");
            Thread.Sleep(1000);
            ProgramRun.XDoTool("type \"" + file + "\"");
            ProgramRun.XDoTool("key Return");
        }

        private static void Click(string window, string offset)
        {
            ProgramRun.XDoTool("mousemove --window " + window + " " + offset + " click 1");
        }

        /// <summary>Clicks the window with this title (the newest one when several have it).</summary>
        private static void ClickWindow(ProgramRun run, string title, bool newest = false)
        {
            run.WaitForWindow(title);
            Thread.Sleep(500);
            string[] ids = ProgramRun.XDoTool("search --onlyvisible --name \"^" + title + "$\"").Split('\n');
            // Clicks 10 pixels inside the window; newest picks the last id xdotool lists,
            // otherwise the first.
            Click(newest ? ids.Last() : ids.First(), "10 10");
        }

        private static int FreePort()
        {
            // Port 0 lets the system pick a free loopback port, which is released before it is
            // returned.
            System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }
    }
}
