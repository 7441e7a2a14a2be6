using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

// The runs share one X display, and a second copy of the program gives way to the first one.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace RecMicConfigurationTool.Tests
{
    /// <summary>
    /// Runs the built program the way its user does: `mono RecMicConfigurationTool.exe` on the
    /// tests' X display (the README's test command runs under xvfb-run), with a home folder of its
    /// own (so its app-data folder is fresh), the device stand-in's control file, the Dragon
    /// stand-in's log, and the trace at debug level written to a file the test can wait on.
    /// </summary>
    internal sealed class ProgramRun : IDisposable
    {
        public static readonly string RepoDir = FindRepoDir();
        public static readonly string ExeDir = Path.Combine(RepoDir, "src", "bin", BuildConfiguration(), "net48");

        public readonly string Home;
        /// <summary>This run's copy of the program's folder, which a test may change.</summary>
        public readonly string RunDir;
        public readonly string AppDataDir;
        public readonly string ControlFile;
        public readonly string DragonLog;
        public readonly string TraceFile;
        public readonly Dictionary<string, string> Environment = new Dictionary<string, string>();
        private Process process;

        public ProgramRun()
        {
            Home = Path.Combine(Path.GetTempPath(), "rct-test-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            AppDataDir = Path.Combine(Home, ".config", "Minoza", "RecMic Configuration Tool");
            Directory.CreateDirectory(AppDataDir);
            RunDir = Path.Combine(Home, "app");
            CopyDirectory(ExeDir, RunDir);
            File.WriteAllText(Path.Combine(AppDataDir, "TraceDbg.txt"), "");
            ControlFile = Path.Combine(Home, "soltarel-control");
            DragonLog = Path.Combine(Home, "dragon.log");
            TraceFile = Path.Combine(Home, "trace.log");
            Environment["HOME"] = Home;
            Environment["XDG_CONFIG_HOME"] = Path.Combine(Home, ".config");
            Environment["TMPDIR"] = Path.Combine(Home, "tmp");
            Directory.CreateDirectory(Environment["TMPDIR"]);
            Environment["SOLTAREL_CONTROL"] = ControlFile;
            Environment["SOLTAREL_DEVICES"] = Path.Combine(RepoDir, "stubs", "SoltaRel", "devices.txt");
            Environment["DRAGON_STUB_LOG"] = DragonLog;
            Environment["DRAGON_STUB_CONTROL"] = Path.Combine(Home, "dragon-control");
            Environment["MONO_TRACE_LISTENER"] = "Console.Out";
            Environment["MONO_IOMAP"] = "all";
        }

        public int ExitCode { get { return process.ExitCode; } }
        public bool HasExited { get { return process.HasExited; } }

        /// <summary>Starts the program with the given command-line switches.</summary>
        public ProgramRun Start(params string[] args)
        {
            ProcessStartInfo info = new ProcessStartInfo("mono", "--debug RecMicConfigurationTool.exe " + string.Join(" ", args));
            info.WorkingDirectory = RunDir;
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            foreach (KeyValuePair<string, string> pair in Environment)
            {
                info.EnvironmentVariables[pair.Key] = pair.Value;
            }
            process = new Process();
            process.StartInfo = info;
            StreamWriter trace = new StreamWriter(TraceFile, false, new UTF8Encoding(false));
            trace.AutoFlush = true;
            DataReceivedEventHandler write = (s, e) => { if (e.Data != null) { lock (trace) { trace.WriteLine(e.Data); } } };
            process.OutputDataReceived += write;
            process.ErrorDataReceived += write;
            process.Start();
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return this;
        }

        public string Trace()
        {
            using (FileStream fs = new FileStream(TraceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (StreamReader reader = new StreamReader(fs))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>Waits until the program's trace holds the text; fails with the trace's tail.</summary>
        public void WaitForTrace(string text, int seconds = 30)
        {
            WaitFor(() => Trace().Contains(text), seconds, "trace line \"" + text + "\"");
        }

        public void WaitFor(Func<bool> condition, int seconds, string what)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    string trace = Trace();
                    throw new TimeoutException("Waited " + seconds + " s for " + what + ". Trace tail:\n" + trace.Substring(Math.Max(0, trace.Length - 3000)));
                }
                Thread.Sleep(100);
            }
        }

        /// <summary>Sends one command to the device stand-in and returns its reply.</summary>
        public string Device(string command)
        {
            string reply = ControlFile + ".out";
            int before = File.Exists(reply) ? File.ReadAllText(reply).Length : 0;
            File.AppendAllText(ControlFile, command + "\n");
            string answer = null;
            WaitFor(() =>
            {
                string all = File.Exists(reply) ? File.ReadAllText(reply) : "";
                if (all.Length > before && (all.Contains("ok " + command) || all.Contains("error " + command)))
                {
                    answer = all.Substring(before);
                    return true;
                }
                return false;
            }, 15, "device stand-in reply to \"" + command + "\"");
            return answer;
        }

        /// <summary>Runs xdotool on the tests' display and returns what it printed.</summary>
        public static string XDoTool(string arguments)
        {
            ProcessStartInfo info = new ProcessStartInfo("xdotool", arguments);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            using (Process p = Process.Start(info))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Trim();
            }
        }

        /// <summary>Waits for a visible window whose title is exactly the text and returns its id.</summary>
        public string WaitForWindow(string title, int seconds = 30)
        {
            string id = null;
            WaitFor(() =>
            {
                id = XDoTool("search --onlyvisible --name \"^" + title + "$\"").Split('\n').FirstOrDefault(l => l.Length > 0);
                return id != null;
            }, seconds, "window \"" + title + "\"");
            return id;
        }

        public bool WaitForExit(int seconds)
        {
            return process.WaitForExit(seconds * 1000);
        }

        public void Dispose()
        {
            try
            {
                if (process != null && !process.HasExited)
                {
                    process.Kill();
                    process.WaitForExit(5000);
                }
            }
            catch (InvalidOperationException)
            {
            }
            catch (System.ComponentModel.Win32Exception)
            {
                // The program ended by itself between the check and Kill.
            }
            try
            {
                Directory.Delete(Home, true);
            }
            catch (IOException)
            {
            }
        }

        private static void CopyDirectory(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
            {
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(from))
            {
                CopyDirectory(dir, Path.Combine(to, Path.GetFileName(dir)));
            }
        }

        private static string FindRepoDir()
        {
            string dir = TestDir();
            while (dir != null && !File.Exists(Path.Combine(dir, "src", "RecMicConfigurationTool.csproj")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return dir;
        }

        private static string TestDir()
        {
            // CodeBase, not Location: the runner may run a shadow copy of the tests.
            return Path.GetDirectoryName(new Uri(typeof(ProgramRun).Assembly.CodeBase).LocalPath);
        }

        private static string BuildConfiguration()
        {
            // The tests build with the same configuration as the program: bin/<Configuration>/net48.
            string dir = TestDir();
            return new DirectoryInfo(dir).Parent.Name;
        }
    }
}
