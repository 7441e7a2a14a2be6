using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using interop.SoltaRel;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// Issues 9 and 4, the device jobs: start-up list, device list and information (5, 11, 12),
    /// setup mode (3), the device tab's pages, picture, Upload, Download and Reset (18-21, 23-26),
    /// plug, unplug, buttons and motion (27, 29), custom-configuration sync (28), and RecMic /
    /// RecMicList reading and writing a simulated device in-process.
    /// </summary>
    public class DeviceTests
    {
        private const string MainTitle = "RecMic Configuration Tool";
        // The main window is shown once the start-up progress form (of the same title) is gone.
        private const string Shown = "(MainForm:MainForm_VisibleChanged) show";

        // ---- jobs 5, 11, 12

        [Fact]
        public void StartUpListsTheDevicesAndTheListSwitchesWithoutAskingWhenNothingWasEdited()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace(Shown);
                Assert.Contains("(RecMicList:AddRecMic) deviceHandle: 2", run.Trace());

                // F8 drops the list down; its second entry is the DR2200.
                string[] before = Toplevels();
                Keys(run, "F8");
                string popup = null;
                // The tallest new window: a tool tip may come up too.
                run.WaitFor(() => (popup = Toplevels().Except(before).OrderBy(w => -Height(w)).FirstOrDefault()) != null, 10, "the device list");
                ProgramRun.XDoTool("mousemove --window " + popup + " 10 " + (Height(popup) * 3 / 4) + " click 1");
                run.WaitForTrace("(MainForm:DoSelectedDevice) index: 1");
                // The pages' own set-up is no edit: a switch right after start asks nothing.
                Assert.DoesNotContain("(MessageForm:MessageForm_Load)", run.Trace());

                Keys(run, "F7");
                Window(run, "Device information");
                Assert.Contains("(DeviceInformationForm:DeviceInformationForm_Load)", run.Trace());
            }
        }

        // ---- job 3

        [Fact]
        public void SetupModeWritesTheProfileToTheFirstDeviceOnlyAndSaysSo()
        {
            using (ProgramRun run = new ProgramRun().Start("/S"))
            {
                run.WaitForTrace("(FloatingMessageForm:ShowFloatingMessage) The settings were written to the device.");
                string dump = run.Device("dump A0000001");
                Assert.Contains("writes 1", dump);
                // Generation 2 beeps at a volume, as its General page gives it.
                Assert.Contains("beepSound OA_BEEPSOUND_VOLUME1", dump);
                Assert.Contains("writes 0", run.Device("dump B0000001"));

                // A device plugged in later is ignored while the first one stays.
                run.Device("plug RM4010N C0000001");
                run.WaitForTrace("(MainForm:DoDeviceConnectEvent_SetupMode), Ignore");
                Assert.Contains("writes 0", run.Device("dump C0000001"));
            }
        }

        // ---- job 28

        [Fact]
        public void ACustomConfigurationIsWrittenAtStartUpAndThenCleared()
        {
            using (ProgramRun run = new ProgramRun())
            {
                string shipped = File.ReadAllText(Path.Combine(run.RunDir, "Profile", "DefaultProfile.xml"));
                File.WriteAllText(Path.Combine(run.RunDir, "Profile", "CustomConfig.xml"), shipped.Replace("<PowerMode mode=\"0\" />", "<PowerMode mode=\"1\" />"));
                run.Start();

                run.WaitForTrace("(MainForm:InitializeRecMicList_NormalMode) Set custom config");
                run.WaitForTrace("(MainForm:tmShowProgress_Tick)");
                // Written once: the device's events are handled one by one on the window's thread.
                string dump = run.Device("dump A0000001");
                Assert.Contains("powerMode OA_POWERMODE_LOWPOWER", dump);
                Assert.Contains("writes 1", dump);
                Assert.All(run.Trace().Split('\n').Where(l => l.Contains("(MainForm:DoDeviceSettingChangedEvent)")), l => Assert.Contains("][1] ", l));
                run.WaitFor(() => ProfileXml(run).Contains("customConfig=\"0\""), 10, "the profile saved without the custom flag");
            }
        }

        // ---- jobs 5, 27, 28: the first device plugged in after a start with none

        [Fact]
        public void AFirstDevicePluggedInLaterGetsTheCustomConfigurationAndTheWindowStays()
        {
            using (ProgramRun run = new ProgramRun())
            {
                string shipped = File.ReadAllText(Path.Combine(run.RunDir, "Profile", "DefaultProfile.xml"));
                File.WriteAllText(Path.Combine(run.RunDir, "Profile", "CustomConfig.xml"), shipped.Replace("<PowerMode mode=\"0\" />", "<PowerMode mode=\"1\" />"));
                run.Environment["SOLTAREL_DEVICES"] = "";
                run.Start();
                run.WaitForTrace(Shown);

                // The device tab is laid out as it grows to the window: Mono threw on the way and
                // the window went, leaving only the tray icon.
                run.Device("plug RM4100 D0000001 1.5");
                run.WaitForTrace("(MainForm:DoDeviceConnectEvent_NormalMode) Set custom config");
                run.WaitForTrace("(MainForm:tmShowProgress_Tick)");
                Assert.Contains("powerMode OA_POWERMODE_LOWPOWER", run.Device("dump D0000001"));
                MainWindow(run);

                run.Device("unplug D0000001");
                run.WaitForTrace("(RecMicList:RemoveRecMic) deviceHandle: 1");
                run.Device("plug RM4100 D0000001 1.5");
                run.WaitForTrace("(RecMicList:AddRecMic) deviceHandle: 2");

                // File > Exit (F10 drops the File menu; Exit is its last item) saves both files.
                string[] before = Toplevels();
                Keys(run, "F10");
                string menu = null;
                run.WaitFor(() => (menu = Toplevels().Except(before).OrderBy(w => -Height(w)).FirstOrDefault()) != null, 10, "the File menu");
                ProgramRun.XDoTool("mousemove --window " + menu + " 10 " + (Height(menu) * 9 / 10) + " click 1");
                Assert.True(run.WaitForExit(30));
                Assert.Equal(0, run.ExitCode);
                Assert.Contains("<PowerMode mode=\"1\" />", ProfileXml(run));
                Assert.True(File.Exists(Path.Combine(run.AppDataDir, "Preference.xml")));
            }
        }

        // ---- job 18

        [Fact]
        public void ClickingAButtonOnThePictureOrPressingItOnTheDeviceSelectsIt()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace(Shown);
                Keys(run, "ctrl+1 ctrl+shift+3");
                run.WaitForTrace("(DeviceConfigurationTab:SetCategory) Button");

                // The RM4110's New button has its mask colour at (32, 104) in the hit mask.
                string picture = WindowOfSize(run, "250x300");
                Raise(run);
                ProgramRun.XDoTool("mousemove --window " + picture + " 40 111 click 1");
                run.WaitForTrace("(DeviceConfigurationTab:deviceImage_PushedButtonChanged), buttonId: OA_BUTTONID_NEW");
                run.WaitForTrace("(ButtonSettingsPage:NotifyRecMicButtonEvent), buttonId: OA_BUTTONID_NEW");

                run.Device("press INDEX");
                run.WaitForTrace("(ButtonSettingsPage:NotifyRecMicButtonEvent), buttonId: OA_BUTTONID_INDEX");
            }
        }

        // ---- jobs 19, 20, 21, 26, 23

        [Fact]
        public void ThePagesTakeEditsAndUploadWritesThemToTheDevice()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace(Shown);
                Keys(run, "ctrl+1 ctrl+shift+1");
                Click(run, "Mute the microphone when the device is put down");
                Keys(run, "ctrl+shift+2");
                Click(run, "Right-handed");
                Keys(run, "ctrl+shift+4");
                Click(run, "Low power");
                Keys(run, "ctrl+shift+3");

                // New's function cell lies (230, 116) from the button-mode box: a click opens the
                // function box over it, a second click its list, and New gets the next function.
                string group = Window(run, "Button mode");
                Raise(run);
                ProgramRun.XDoTool("mousemove --window " + group + " 230 116 click 1");
                Thread.Sleep(700);
                ProgramRun.XDoTool("mousemove --window " + group + " 230 116 click 1");
                Thread.Sleep(700);
                Press("Down", "Return");
                run.WaitForTrace("(ButtonSettingsPage:cmbFunction_SelectedIndexChanged), OA_FUNCTIONID_INSERT");

                // The button-mode box: Minoza event mode, (Keyboard mode) Custom, Dictation software.
                ProgramRun.XDoTool("mousemove --window " + group + " 200 29 click 1");
                Thread.Sleep(500);
                Press("Down", "Down", "Return");
                run.WaitForTrace("(ButtonSettingsPage:ResetKeyboardModeSettings)");

                int saves = Count(run, "(ApplicationData:SaveProfile)");
                Keys(run, "ctrl+shift+u");
                Window(run, "OK");
                Press("Return");
                WaitForCount(run, "(ApplicationData:SaveProfile)", saves + 1);

                string dump = run.Device("dump A0000001");
                Assert.Contains("motionControl OA_MICMOTION_AUTO_MUTE", dump);
                Assert.Contains("powerMode OA_POWERMODE_LOWPOWER", dump);
                Assert.Contains("buttonMode OA_BUTTONMODE_KEYBOARD", dump);
                Assert.Contains("keyboardOperationType 3", dump);
                // Right-handed gives the right mouse button a left click; New keeps its function
                // and the dictation preset gives it a shortcut.
                Assert.Contains("button OA_BUTTONID_MOUSE_R function OA_FUNCTIONID_MOUSE_L ", dump);
                Assert.Contains("button OA_BUTTONID_NEW function OA_FUNCTIONID_INSERT keyboard OA_RM_KBD_FUNC_SHORTCUT ", dump);
                // The slide switch's Record sends the preset's NumPad+ (two shots).
                Assert.Matches("wheel OA_BUTTONID_REC .* keyboard OA_RM_KBD_FUNC_SHORTCUT mouse 0 shortcut OA_SIGNAL_OUTPUT_METHOD_DOUBLE 0 107,0,", dump);
                Assert.Contains("writes 1", dump);
                Assert.Contains("<PowerMode mode=\"1\" />", ProfileXml(run));
            }
        }

        // ---- jobs 24, 25

        [Fact]
        public void DownloadDropsTheEditsAndResetReturnsTheDeviceToItsDefaults()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace(Shown);
                Keys(run, "ctrl+1 ctrl+shift+4");
                Click(run, "Low power");
                int saves = Count(run, "(ApplicationData:SaveProfile)");
                Keys(run, "ctrl+shift+u");
                Window(run, "OK");
                Press("Return");
                WaitForCount(run, "(ApplicationData:SaveProfile)", saves + 1);

                // Download: the edit is dropped, so a second Upload has nothing to write.
                Click(run, "Standard");
                Keys(run, "ctrl+shift+l");
                Window(run, "Yes");
                int shown = Count(run, "(AdvancedPage:ResetRecMic)");
                Press("Return");
                WaitForCount(run, "(AdvancedPage:ResetRecMic)", shown + 1);
                // Into the user-id box right of its label: after this dialog the program takes keys
                // again only once a control is clicked.
                ProgramRun.XDoTool("mousemove --window " + Window(run, "User ID:") + " 110 7 click 1");
                Keys(run, "ctrl+shift+u");
                WaitForCount(run, "(DeviceConfigurationTab:RunUpload)", 2);
                Assert.Equal(1, Count(run, "(RecMic:Save)"));
                Assert.Contains("powerMode OA_POWERMODE_LOWPOWER", run.Device("dump A0000001"));

                // Reset: the device and the saved profile return to standard power.
                Keys(run, "ctrl+shift+r");
                Window(run, "Yes");
                Press("Return");
                run.WaitFor(() => !ProfileXml(run).Contains("<PowerMode mode=\"1\" />"), 10, "the profile saved after the reset");
                Assert.Contains("powerMode OA_POWERMODE_STANDARD", run.Device("dump A0000001"));
            }
        }

        // ---- job 27

        [Fact]
        public void PluggingAndUnpluggingRebuildTheListAndTheTabs()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace(Shown);

                run.Device("plug RM4010N C0000001 1.2");
                run.WaitForTrace("(RecMicList:AddRecMic) deviceHandle: 3");
                Assert.Contains("ledControlMode OA_LEDCONTROL_COMMAND", run.Device("dump C0000001"));

                // The current device leaves: the next one becomes current and hears its buttons.
                run.Device("unplug A0000001");
                run.WaitForTrace("(RecMicList:RemoveRecMic) deviceHandle: 1");
                run.Device("press REW B0000001");
                run.WaitForTrace("(DeviceConfigurationTab:NotifyRecMicButtonEvent), buttonId: OA_BUTTONID_REW");

                // Without devices the list offers none and only the start page stays.
                run.Device("unplug B0000001");
                run.Device("unplug C0000001");
                run.WaitForTrace("(MainForm:DoSelectedDevice), No device");
            }
        }

        // ---- job 29

        [Fact]
        public void ButtonsAndMotionReachApplicationControlOnlyWhileTheToolIsNotInFront()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForTrace(Shown);
                Keys(run, "ctrl+1");
                run.Device("press REC");
                run.WaitForTrace("(MainForm:OnButtonNotify), Not add event");
                run.WaitForTrace("(DeviceImage:NotifyRecMicButtonEvent), buttonId: OA_BUTTONID_REC");

                // Alt+F4 hides the window: from then on events go to application control.
                Keys(run, "alt+F4");
                run.WaitForTrace("(MainForm:MainForm_VisibleChanged) hide");
                run.Device("release REC");
                run.WaitForTrace("(ApplicationControl:AddButtonEvent), OA_BUTTONID_REC, OA_FUNCTIONID_REC, OA_EVENT_BUTTON_RELEASE, OA_BUTTONTYPE_SLIDE");
                run.Device("laydown");
                run.WaitForTrace("(MotionEvent:NotifyRecMicMotionEvent), motionEvent: OA_EVENT_MOTION_LAIDDOWN");
                run.WaitForTrace("(ApplicationControl:AddMotionEvent), OA_EVENT_MOTION_LAIDDOWN");
            }
        }

        // ---- issue 4: RecMic and RecMicList with the device stand-in, in-process

        [Fact]
        public void RecMicReadsASimulatedDeviceAndWritesItsSettingsBack()
        {
            RecMic mic = AddSimulatedDevice("RM4110");
            try
            {
                Assert.Equal(2, mic.Generation);
                Assert.Equal("1.10", mic.FirmwareVersionString);
                ProfileRecMic2Configuraton read = mic.Profile.deviceConfigurations.recMic2Configuraton;
                Assert.Equal(1, read.microphone.activeMode);      // OA_MICSETTING_PRESET_SPEECHRECO
                Assert.Equal(4, mic.micSettingProfileList.Count); // three presets and customized 1

                Profile edit = new Profile();
                edit.Copy(mic.Profile);
                ProfileRecMic2Configuraton gen2 = edit.deviceConfigurations.recMic2Configuraton;
                gen2.general.powerMode = 1;                       // OA_POWERMODE_LOWPOWER
                gen2.microphone.activeMode = 0x10000;             // OA_MICSETTING_CUSTOMIZED_1
                gen2.microphone.directivity = 3;
                gen2.microphone.noiseCancel = 0;
                gen2.microphone.autoGain = 0;
                gen2.deviceButtons.buttonMode = 2;                // OA_BUTTONMODE_KEYBOARD
                gen2.deviceButtons.keyboardOperationType = 2;
                ProfileDeviceButton rec = gen2.deviceButtons.deviceButtons.First(b => b.id == 5);   // OA_BUTTONID_REC, its slide-switch entry
                ProfileKeyboardFunctionShortcut shortcut = new ProfileKeyboardFunctionShortcut();
                shortcut.modifierKeys = ProfileKeyboardFunctionShortcut.MODIFIERKEYS_CTRL | ProfileKeyboardFunctionShortcut.MODIFIERKEYS_SHIFT;
                shortcut.keyCodeList.Add(0x4E);                   // N
                rec.keyboard.type = 7;                            // OA_RM_KBD_FUNC_SHORTCUT
                rec.keyboard.function = shortcut;
                edit.idInformation.activeDevice.userId = "DEV_1";

                Assert.True(mic.Save(edit));
                // Finished by the device's own setting-changed event and the window's 1140.
                Assert.Equal(RecMic.WaitEventType.Save, mic.WaitEventState);
                Assert.Equal(2, mic.WaitEventCount);

                // Read the device again, as a reconnect does.
                RecMic again = AddSimulatedDevice("RM4110");
                Assert.Same(mic, again);
                Assert.True(gen2.Equal(again.Profile.deviceConfigurations.recMic2Configuraton));
                Assert.Equal("DEV_1", again.Profile.idInformation.activeDevice.userId);

                // An empty user id leaves the device's one.
                edit.idInformation.activeDevice.userId = "";
                Assert.True(mic.Save(edit));
                Assert.Equal("DEV_1", mic.Profile.idInformation.activeDevice.userId);

                Assert.True(mic.Reset());
                Assert.Equal(RecMic.WaitEventType.Reset, mic.WaitEventState);
                Assert.Equal(2, mic.WaitEventCount);
                Assert.True(mic.Load());
                Assert.Equal(0, mic.Profile.deviceConfigurations.recMic2Configuraton.general.powerMode);
                Assert.Equal(1, mic.Profile.deviceConfigurations.recMic2Configuraton.deviceButtons.buttonMode);
            }
            finally
            {
                RecMicList.GetInstance().RemoveRecMic(mic.DeviceHandle);
            }
        }

        [Fact]
        public void AFirstGenerationDeviceHasEventModeOnlyAndADroppedDeviceCannotBeWritten()
        {
            RecMic mic = AddSimulatedDevice("DR2200");
            uint handle = mic.DeviceHandle;
            try
            {
                Assert.Equal(1, mic.Generation);
                Assert.Equal("2.03", mic.FirmwareVersionString);
                Assert.Equal(1, mic.Profile.deviceConfigurations.recMic1Configuraton.deviceButtons.buttonMode);

                Profile edit = new Profile();
                edit.Copy(mic.Profile);
                ProfileRecMic1Configuraton gen1 = edit.deviceConfigurations.recMic1Configuraton;
                gen1.deviceButtons.buttonMode = 2;
                gen1.general.buttonClickSuppression = 0;
                // The generation-2 block is not this device's: it is neither written nor read.
                edit.deviceConfigurations.recMic2Configuraton.general.powerMode = 1;
                Assert.True(mic.Save(edit));
                ProfileRecMic1Configuraton read = mic.Profile.deviceConfigurations.recMic1Configuraton;
                Assert.Equal(1, read.deviceButtons.buttonMode);
                Assert.Equal(0, read.general.buttonClickSuppression);
                Assert.Equal(0, mic.Profile.deviceConfigurations.recMic2Configuraton.general.powerMode);

                // Unplugged: the list drops it and it can neither read nor write.
                RecMicList.GetInstance().SelectRecMic(IndexOf(mic));
                RecMicList.GetInstance().RemoveRecMic(handle);
                Assert.Null(RecMicList.GetInstance().GetRecMic(handle));
                Assert.Null(RecMicList.GetInstance().CurrentRecMic);
                Assert.False(mic.Load());
                Assert.False(mic.Save(edit));
                Assert.False(mic.Reset());
            }
            finally
            {
                RecMicList.GetInstance().RemoveRecMic(handle);
            }
        }

        [Fact]
        public void TheSetupModeMicShowsASlideSwitchModelsWheelEntryFirstAsADeviceReadDoes()
        {
            Profile profile = new Profile();
            profile.filePath = Path.Combine(ProgramRun.RepoDir, "src", "Profile", "DefaultProfile.xml");
            Assert.True(profile.LoadProfile(false));
            // The Buttons page shows a button's first entry. The default profile's Index: button
            // entry Ctrl+Shift+D (68), wheel entry Ctrl+Shift+Left (37).
            foreach (string[] c in new[] { new[] { "RM4110", "37" }, new[] { "RM4010", "68" } })
            {
                profile.idInformation.activeDevice.modelName = c[0];
                RecMic mic = new RecMic(profile);
                ProfileDeviceButton index = mic.Profile.deviceConfigurations.recMic2Configuraton.deviceButtons.deviceButtons.First(b => b.id == 7);
                Assert.Equal(int.Parse(c[1]), ((ProfileKeyboardFunctionShortcut)index.keyboard.function).keyCodeList[0]);
            }
        }

        // ---- helpers: the device stand-in in-process

        static DeviceTests()
        {
            // Read by the stand-in when the first device manager of this process is made.
            string devices = Path.Combine(Path.GetTempPath(), "rct-device-tests-" + Process.GetCurrentProcess().Id + ".txt");
            File.WriteAllText(devices, "RM4110 T0000001 1.10\nDR2200 T0000002 2.3\n");
            Environment.SetEnvironmentVariable("SOLTAREL_DEVICES", devices);
            Environment.SetEnvironmentVariable("SOLTAREL_CONTROL", devices + ".control");
        }

        /// <summary>
        /// What MainForm.AddRecMic does for a device of the given model: takes its interfaces and
        /// hands them to RecMicList (the interop types are reached by reflection).
        /// </summary>
        private static RecMic AddSimulatedDevice(string model)
        {
            Assembly program = typeof(RecMic).Assembly;
            object manager = Activator.CreateInstance(program.GetType("interop.SoltaRel.OADeviceManagerClass"));
            Type managerType = manager.GetType();
            uint count = (uint)managerType.GetProperty("DeviceCount").GetValue(manager);
            for (uint index = 0; index < count; index++)
            {
                object device = managerType.GetMethod("GetDeviceByIndex").Invoke(manager, new object[] { index });
                Type deviceType = device.GetType();
                if ((string)deviceType.GetProperty("DeviceName").GetValue(device) != model)
                {
                    continue;
                }
                List<object> parts = new List<object>();
                parts.Add((uint)deviceType.GetProperty("Handle").GetValue(device));
                parts.Add(device);
                foreach (Guid iid in new Guid[] { IIDs.IID_IOARmSettings2, IIDs.IID_IOARmCapabilities2, IIDs.IID_IOAFirmwareUpdate })
                {
                    object[] args = new object[] { iid, IntPtr.Zero };
                    deviceType.GetMethod("QueryRmFunctionInterface").Invoke(device, args);
                    parts.Add(Marshal.GetObjectForIUnknown((IntPtr)args[1]));
                }
                MethodInfo add = typeof(RecMicList).GetMethods().Single(m => m.Name == "AddRecMic" && m.GetParameters().Length == 5);
                add.Invoke(RecMicList.GetInstance(), parts.ToArray());
                return RecMicList.GetInstance().GetRecMic((uint)parts[0]);
            }
            throw new InvalidOperationException("No simulated " + model);
        }

        private static int IndexOf(RecMic mic)
        {
            for (int index = 0; index < RecMicList.GetInstance().Count; index++)
            {
                if (RecMicList.GetInstance().GetRecMic(index) == mic)
                {
                    return index;
                }
            }
            return -1;
        }

        // ---- helpers: driving the running program's windows

        private static string ProfileXml(ProgramRun run)
        {
            string path = Path.Combine(run.AppDataDir, "Profile.xml");
            return File.Exists(path) ? File.ReadAllText(path) : "";
        }

        private static int Count(ProgramRun run, string text)
        {
            return Regex.Matches(run.Trace(), Regex.Escape(text)).Count;
        }

        private static void WaitForCount(ProgramRun run, string text, int count)
        {
            run.WaitFor(() => Count(run, text) >= count, 30, count + " trace lines \"" + text + "\"");
        }

        /// <summary>The program's process: the mono process whose folder is the run's.</summary>
        private static int Pid(ProgramRun run)
        {
            foreach (string dir in Directory.GetDirectories("/proc"))
            {
                try
                {
                    if (File.ReadAllText(Path.Combine(dir, "cmdline")).Contains("RecMicConfigurationTool.exe") &&
                        ReadLink(Path.Combine(dir, "cwd")) == run.RunDir)
                    {
                        return int.Parse(Path.GetFileName(dir));
                    }
                }
                catch (Exception)
                {
                }
            }
            throw new InvalidOperationException("The program's process is not found");
        }

        private static string ReadLink(string path)
        {
            ProcessStartInfo info = new ProcessStartInfo("readlink", path);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd().Trim();
                p.WaitForExit();
                return output;
            }
        }

        /// <summary>A visible window of this run with exactly this title (controls are titled by their text).</summary>
        private static string Window(ProgramRun run, string title)
        {
            string id = null;
            int pid = Pid(run);
            run.WaitFor(() =>
            {
                id = ProgramRun.XDoTool("search --pid " + pid + " --onlyvisible --name \"^" + title + "$\"").Split('\n').FirstOrDefault(l => l.Length > 0);
                return id != null;
            }, 30, "window \"" + title + "\"");
            return id;
        }

        /// <summary>
        /// The main window: the only visible window of this run with the program's title (the
        /// progress form and the message boxes have that title too).
        /// </summary>
        private static string MainWindow(ProgramRun run)
        {
            string[] ids = null;
            int pid = Pid(run);
            run.WaitFor(() =>
            {
                ids = ProgramRun.XDoTool("search --pid " + pid + " --onlyvisible --name \"^" + MainTitle + "$\"").Split('\n').Where(l => l.Length > 0).ToArray();
                return ids.Length == 1;
            }, 30, "the main window alone");
            return ids[0];
        }

        /// <summary>A visible window of this run of the given size that lies on the screen.</summary>
        private static string WindowOfSize(ProgramRun run, string size)
        {
            string found = null;
            run.WaitFor(() =>
            {
                string geometry = ProgramRun.XDoTool("search --onlyvisible --name \"^$\" getwindowgeometry %@");
                foreach (Match m in Regex.Matches(geometry, @"Window (\d+)\s+Position: (-?\d+),(-?\d+).*\s+Geometry: " + size))
                {
                    if (int.Parse(m.Groups[2].Value) >= 0 && int.Parse(m.Groups[2].Value) < 1280)
                    {
                        found = m.Groups[1].Value;
                        return true;
                    }
                }
                return false;
            }, 10, "a window of " + size);
            return found;
        }

        private static string[] Toplevels()
        {
            return ProgramRun.XDoTool("search --maxdepth 1 --onlyvisible --name \"^$\"").Split('\n').Where(l => l.Length > 0).ToArray();
        }

        private static int Height(string window)
        {
            return int.Parse(Regex.Match(ProgramRun.XDoTool("getwindowgeometry " + window), @"Geometry: \d+x(\d+)").Groups[1].Value);
        }

        /// <summary>Puts the main window in front (other runs may share the display).</summary>
        private static void Raise(ProgramRun run)
        {
            ProgramRun.XDoTool("windowraise " + MainWindow(run));
        }

        /// <summary>
        /// Keys to the main window. The keyboard focus goes to the pointer root (1) and back, so
        /// the program takes the window's activation anew (after a dialog it would not take keys).
        /// </summary>
        private static void Keys(ProgramRun run, string keys)
        {
            string main = MainWindow(run);
            ProgramRun.XDoTool("windowraise " + main + " windowfocus 1 windowfocus --sync " + main);
            Thread.Sleep(300);
            foreach (string key in keys.Split(' '))
            {
                ProgramRun.XDoTool("key " + key);
                Thread.Sleep(400);
            }
        }

        /// <summary>Keys to whatever has the keyboard (a dialog, an open list).</summary>
        private static void Press(params string[] keys)
        {
            foreach (string key in keys)
            {
                ProgramRun.XDoTool("key " + key);
                Thread.Sleep(300);
            }
        }

        /// <summary>Clicks the visible control whose text is the title.</summary>
        private static void Click(ProgramRun run, string title)
        {
            string control = Window(run, title);
            Raise(run);
            ProgramRun.XDoTool("mousemove --window " + control + " 8 8 click 1");
            Thread.Sleep(400);
        }
    }
}
