// Stand-in for the device COM library (SoltaRel): the simulated USB host. It holds the
// plugged-in microphones, reads the starting ones from the devices file, takes commands from the
// control file (plug, unplug, press, release, laydown, pickup, changed, dump, list; see
// README.md), and raises every device event in order from one event thread of its own. Like an
// apartment-threaded COM server, it hands each event to the thread that subscribed to the device
// manager's events (through that thread's SynchronizationContext) and waits until it has run.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using interop.SoltaRel;

namespace stubs.SoltaRel
{
    internal static class SimHost
    {
        public const string ENV_DEVICES = "SOLTAREL_DEVICES";
        public const string ENV_CONTROL = "SOLTAREL_CONTROL";
        private const string DEVICES_FILE = "devices.txt";
        private const string DEFAULT_CONTROL_FILE = "soltarel-control";
        private const int CONTROL_POLL_MS = 100;
        private const int E_INVALIDARG = unchecked((int)0x80070057);

        private static readonly object sync = new object();
        private static readonly List<SimDevice> plugged = new List<SimDevice>();
        private static readonly Dictionary<string, SimDevice> known = new Dictionary<string, SimDevice>();
        private static readonly BlockingCollection<Action> events = new BlockingCollection<Action>();
        private static uint nextHandle = 1;
        private static bool started = false;
        private static string controlPath;
        private static long controlOffset = 0;
        private static SynchronizationContext clientContext = null;

        /// <summary>
        /// Device notifications for every device manager object.
        /// </summary>
        public static event IOADeviceEvent_OnDeviceNotifyEventHandler DeviceNotify;

        /// <summary>
        /// First use: plugs in the devices of the devices file and starts the event thread and the
        /// control-file watcher. Later calls do nothing.
        /// </summary>
        public static void Start()
        {
            lock (sync)
            {
                if (started)
                {
                    return;
                }
                started = true;

                string devicesPath = FindDevicesFile();
                if (null != devicesPath && File.Exists(devicesPath))
                {
                    foreach (string line in File.ReadAllLines(devicesPath))
                    {
                        string text = line.Trim();
                        if (text.Length == 0 || text.StartsWith("#"))
                        {
                            continue;
                        }
                        try
                        {
                            Plug(text.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries), false);
                        }
                        catch (Exception ex)
                        {
                            Console.Error.WriteLine(string.Format("SoltaRel stand-in: {0}: {1}: {2}", devicesPath, text, ex.Message));
                        }
                    }
                }

                Thread eventThread = new Thread(RunEvents);
                eventThread.IsBackground = true;
                eventThread.Name = "SoltaRel events";
                eventThread.Start();

                controlPath = Environment.GetEnvironmentVariable(ENV_CONTROL);
                if (string.IsNullOrEmpty(controlPath))
                {
                    controlPath = Path.Combine(Path.GetTempPath(), DEFAULT_CONTROL_FILE);
                }
                controlOffset = File.Exists(controlPath) ? new FileInfo(controlPath).Length : 0;
                Thread controlThread = new Thread(WatchControlFile);
                controlThread.IsBackground = true;
                controlThread.Name = "SoltaRel control";
                controlThread.Start();
            }
        }

        /// <summary>
        /// $SOLTAREL_DEVICES if set (an empty value means no devices), else the first
        /// stubs/SoltaRel/devices.txt found going up from the program's folder.
        /// </summary>
        private static string FindDevicesFile()
        {
            string path = Environment.GetEnvironmentVariable(ENV_DEVICES);
            if (null != path)
            {
                return (path.Length == 0) ? null : path;
            }
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (null != dir)
            {
                string candidate = Path.Combine(dir.FullName, "stubs", "SoltaRel", DEVICES_FILE);
                if (File.Exists(candidate))
                {
                    return candidate;
                }
                dir = dir.Parent;
            }
            return null;
        }

        // ---- devices

        public static uint DeviceCount
        {
            get { lock (sync) { return (uint)plugged.Count; } }
        }

        public static SimDevice GetDeviceByIndex(uint index)
        {
            lock (sync)
            {
                if (index >= plugged.Count)
                {
                    throw new System.Runtime.InteropServices.COMException(string.Format("No device at index {0}", index), E_INVALIDARG);
                }
                return plugged[(int)index];
            }
        }

        public static SimDevice GetDevice(uint handle)
        {
            lock (sync)
            {
                foreach (SimDevice device in plugged)
                {
                    if (device.handle == handle)
                    {
                        return device;
                    }
                }
            }
            throw new System.Runtime.InteropServices.COMException(string.Format("No device with handle {0}", handle), E_INVALIDARG);
        }

        /// <summary>
        /// The plugged device of a serial number; with no serial number the first plugged one.
        /// </summary>
        public static SimDevice FindPlugged(string serialNumber)
        {
            lock (sync)
            {
                foreach (SimDevice device in plugged)
                {
                    if (null == serialNumber || device.SerialNumber == serialNumber)
                    {
                        return device;
                    }
                }
            }
            throw new ArgumentException(null == serialNumber ? "No device plugged in" : string.Format("Device {0} is not plugged in", serialNumber));
        }

        /// <summary>
        /// args: model serial [firmware major.minor [sub-CPU major.minor]]. A serial number
        /// plugged in before comes back with the settings it had.
        /// </summary>
        private static SimDevice Plug(string[] args, bool notify)
        {
            if (args.Length < 2 || args.Length > 4)
            {
                throw new ArgumentException("usage: plug <model> <serial> [<major.minor> [<sub-CPU major.minor>]]");
            }
            SimModel model = SimModel.Find(args[0]);
            if (null == model)
            {
                throw new ArgumentException(string.Format("Unknown model {0}", args[0]));
            }
            uint firmwareVersion = 1 << 16;
            uint subCpuVersion = 0;
            if (args.Length > 2 && !FirmwareFile.TryParseVersion(args[2], out firmwareVersion))
            {
                throw new ArgumentException(string.Format("Bad version {0}", args[2]));
            }
            if (args.Length > 3 && !FirmwareFile.TryParseVersion(args[3], out subCpuVersion))
            {
                throw new ArgumentException(string.Format("Bad version {0}", args[3]));
            }

            SimDevice device;
            lock (sync)
            {
                string serialNumber = args[1];
                if (null != plugged.Find(d => d.SerialNumber == serialNumber))
                {
                    throw new ArgumentException(string.Format("Device {0} is already plugged in", serialNumber));
                }
                if (!known.TryGetValue(serialNumber, out device) || device.Model != model)
                {
                    device = new SimDevice(model, serialNumber, firmwareVersion, subCpuVersion);
                    known[serialNumber] = device;
                }
                else if (args.Length > 2)
                {
                    device.firmwareVersion = firmwareVersion;
                    device.subCpuVersion = subCpuVersion;
                }
                device.handle = nextHandle++;
                plugged.Add(device);
            }
            if (notify)
            {
                RaiseDeviceNotify(oaDeviceEvent.OA_EVENT_DEVICE_CONNECT, device.handle);
            }
            return device;
        }

        private static void Unplug(string serialNumber)
        {
            SimDevice device = FindPlugged(serialNumber);
            lock (sync)
            {
                plugged.Remove(device);
            }
            RaiseDeviceNotify(oaDeviceEvent.OA_EVENT_DEVICE_DISCONNECT, device.handle);
        }

        // ---- events

        public static void RaiseDeviceNotify(oaDeviceEvent deviceEvent, uint handle)
        {
            Post(() =>
            {
                IOADeviceEvent_OnDeviceNotifyEventHandler handler = DeviceNotify;
                if (null != handler)
                {
                    handler(deviceEvent, handle);
                }
            });
        }

        /// <summary>
        /// The thread that subscribes to the device manager's events: from then on every event
        /// runs there, as a COM event reaches a single-threaded apartment through its message loop.
        /// Without a SynchronizationContext (no message loop) events run on the event thread.
        /// </summary>
        public static void SetClientContext(SynchronizationContext context)
        {
            clientContext = context;
        }

        /// <summary>
        /// Queues an event; events run one after another, each on the client's thread if it has
        /// subscribed, otherwise on the event thread.
        /// </summary>
        public static void Post(Action raise)
        {
            events.Add(raise);
        }

        private static void RunEvents()
        {
            foreach (Action raise in events.GetConsumingEnumerable())
            {
                try
                {
                    SynchronizationContext context = clientContext;
                    if (null != context)
                    {
                        context.Send(state => raise(), null);
                    }
                    else
                    {
                        raise();
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("SoltaRel stand-in: event handler failed: " + ex);
                }
            }
        }

        // ---- control file

        private static void WatchControlFile()
        {
            StringBuilder pending = new StringBuilder();
            while (true)
            {
                Thread.Sleep(CONTROL_POLL_MS);
                try
                {
                    if (!File.Exists(controlPath))
                    {
                        controlOffset = 0;
                        continue;
                    }
                    using (FileStream stream = new FileStream(controlPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete))
                    {
                        if (stream.Length < controlOffset)
                        {
                            // The file was truncated or replaced: read it from the start.
                            controlOffset = 0;
                            pending.Length = 0;
                        }
                        if (stream.Length == controlOffset)
                        {
                            continue;
                        }
                        stream.Seek(controlOffset, SeekOrigin.Begin);
                        byte[] data = new byte[stream.Length - controlOffset];
                        int length = stream.Read(data, 0, data.Length);
                        controlOffset += length;
                        pending.Append(Encoding.UTF8.GetString(data, 0, length));
                    }
                    string text = pending.ToString();
                    int end = text.LastIndexOf('\n');
                    if (end < 0)
                    {
                        continue;
                    }
                    pending.Remove(0, end + 1);
                    foreach (string line in text.Substring(0, end).Split('\n'))
                    {
                        string command = line.Trim();
                        if (command.Length > 0 && !command.StartsWith("#"))
                        {
                            Reply(Execute(command));
                        }
                    }
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("SoltaRel stand-in: control file: " + ex.Message);
                }
            }
        }

        private static void Reply(string text)
        {
            File.AppendAllText(controlPath + ".out", text, new UTF8Encoding(false));
        }

        /// <summary>
        /// Runs one control command; the reply ends with "ok &lt;command&gt;" or
        /// "error &lt;command&gt;: &lt;message&gt;".
        /// </summary>
        public static string Execute(string command)
        {
            string[] words = command.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            string[] args = new string[words.Length - 1];
            Array.Copy(words, 1, args, 0, args.Length);
            StringBuilder output = new StringBuilder();
            try
            {
                switch (words[0].ToLowerInvariant())
                {
                    case "plug":
                        SimDevice device = Plug(args, true);
                        output.AppendFormat("handle {0}\n", device.handle);
                        break;
                    case "unplug":
                        CheckArgs(args, 1, 1, "unplug <serial>");
                        Unplug(args[0]);
                        break;
                    case "press":
                    case "release":
                        CheckArgs(args, 1, 2, words[0] + " <button> [<serial>]");
                        FindPlugged(Optional(args, 1)).RaiseButton(ParseButton(args[0]),
                            words[0].ToLowerInvariant() == "press" ? oaButtonEvent.OA_EVENT_BUTTON_PUSH : oaButtonEvent.OA_EVENT_BUTTON_RELEASE);
                        break;
                    case "laydown":
                    case "pickup":
                        CheckArgs(args, 0, 1, words[0] + " [<serial>]");
                        FindPlugged(Optional(args, 0)).RaiseMotion(
                            words[0].ToLowerInvariant() == "laydown" ? oaMotionEvent.OA_EVENT_MOTION_LAIDDOWN : oaMotionEvent.OA_EVENT_MOTION_PICKEDUP);
                        break;
                    case "changed":
                        CheckArgs(args, 0, 1, "changed [<serial>]");
                        FindPlugged(Optional(args, 0)).RaiseSettingChanged();
                        break;
                    case "dump":
                        CheckArgs(args, 0, 1, "dump [<serial>]");
                        output.Append(FindPlugged(Optional(args, 0)).Settings.Dump());
                        break;
                    case "list":
                        CheckArgs(args, 0, 0, "list");
                        lock (sync)
                        {
                            foreach (SimDevice d in plugged)
                            {
                                output.AppendFormat("device {0} {1} {2} handle {3} firmware {4}.{5}\n", d.DeviceName, d.SerialNumber, d.Model.generation, d.handle, d.firmwareVersion >> 16, d.firmwareVersion & 0xFFFF);
                            }
                        }
                        break;
                    default:
                        throw new ArgumentException("Unknown command");
                }
            }
            catch (Exception ex)
            {
                return output.AppendFormat("error {0}: {1}\n", command, ex.Message).ToString();
            }
            return output.AppendFormat("ok {0}\n", command).ToString();
        }

        private static void CheckArgs(string[] args, int min, int max, string usage)
        {
            if (args.Length < min || args.Length > max)
            {
                throw new ArgumentException("usage: " + usage);
            }
        }

        private static string Optional(string[] args, int index)
        {
            return (args.Length > index) ? args[index] : null;
        }

        /// <summary>
        /// "REC", "OA_BUTTONID_REC", "rec" or the number 5.
        /// </summary>
        private static oaButtonID ParseButton(string text)
        {
            int number;
            if (int.TryParse(text, out number))
            {
                return (oaButtonID)number;
            }
            oaButtonID button;
            string name = text.ToUpperInvariant();
            if (!name.StartsWith("OA_BUTTONID_"))
            {
                name = "OA_BUTTONID_" + name;
            }
            if (!Enum.TryParse(name, out button))
            {
                throw new ArgumentException(string.Format("Unknown button {0}", text));
            }
            return button;
        }
    }
}
