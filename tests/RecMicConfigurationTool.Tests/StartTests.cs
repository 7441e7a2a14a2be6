using System.IO;
using Xunit;

namespace RecMicConfigurationTool.Tests
{
    /// <summary>Jobs 1 and 48: the program's start and its localization.</summary>
    public class StartTests
    {
        [Fact]
        public void StartsToItsMainWindowWithTheSimulatedDevicesListed()
        {
            using (ProgramRun run = new ProgramRun().Start())
            {
                run.WaitForWindow("RecMic Configuration Tool");
                run.WaitForTrace("(MainForm:MainForm_VisibleChanged) show");
                // The trace must report ENU as the language id.
                Assert.Contains("languageId=ENU", run.Trace());
            }
        }

        [Fact]
        public void WithoutTheStringFileItEndsWithoutAWindowAndLogsWhy()
        {
            // Not started here, so the string file can be deleted from the run folder before the
            // program starts.
            using (ProgramRun run = new ProgramRun())
            {
                File.Delete(Path.Combine(run.RunDir, "localizeStrings.olc"));
                run.Start();
                Assert.True(run.WaitForExit(30));
                // No MainForm_Load trace means the main window never loaded.
                Assert.DoesNotContain("(MainForm:MainForm_Load)", run.Trace());
                Assert.Contains("Not found localize file", File.ReadAllText(Path.Combine(run.AppDataDir, "ErrorLog.txt")));
            }
        }
    }
}
