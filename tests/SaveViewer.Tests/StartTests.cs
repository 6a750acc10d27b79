/*
 * Checks start-up: the title and version menu after a good load, the error title and status for a
 * missing file, a wrong magic number or an unknown value code, and starting a second program
 * instance, which is found through /proc.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

using Viewer = SaveViewer.SaveViewer;

namespace SaveViewer.Tests
{
    public class StartTests : ViewerTest
    {
        [Fact]
        public void start_with_a_save_file_names_it_in_the_title_and_shows_the_version()
        {
            Viewer viewer = open(writeSave());

            Assert.Equal("SaveViewer (small.save)", viewer.Text);
            // The expected version is the ProductVersion read from the viewer assembly's file.
            string version = FileVersionInfo.GetVersionInfo(typeof(Viewer).Assembly.Location).ProductVersion;
            Assert.Equal("Version " + version, get<ToolStripMenuItem>(viewer, "tsmi_Version").Text);
        }

        [Fact]
        public void start_with_a_missing_or_foreign_file_shows_the_error()
        {
            string missing = Path.Combine(dir, "missing.save");
            Viewer viewer = open(missing);

            Assert.Equal("SaveViewer (ERROR:" + missing + ")", viewer.Text);
            Assert.Equal("Error at loading save file '" + missing + "'.", get<Label>(viewer, "l_Status_Text").Text);

            // 0xABCF replaces the default 0xABCE magic in the header.
            string foreign = new EsfWriter(0xABCF).record("ROOT", r => r.i32(1)).save(Path.Combine(dir, "later.save"));
            Assert.Equal("SaveViewer (ERROR:" + foreign + ")", open(foreign).Text);

            // Code 0x20 is not among the value codes the other tests read.
            string unknownType = new EsfWriter().record("ROOT", r => r.value(0x20, w => w.Write(1))).save(Path.Combine(dir, "unknown.save"));
            Assert.Equal("SaveViewer (ERROR:" + unknownType + ")", open(unknownType).Text);
        }

        [Fact]
        public void open_another_instance_starts_a_second_program()
        {
            Viewer viewer = open(writeSave());
            // A user starts the program from its own folder, which holds SaveViewer.exe.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            // Processes already running are recorded, so only a new one counts.
            List<int> before = instances();

            click(viewer, "tsmi_Instance");

            int started = 0;
            // Pumps until a new process id appears or 10 seconds pass; FirstOrDefault yields 0
            // while none has.
            pump(() => (started = instances().Except(before).FirstOrDefault()) != 0);
            Assert.NotEqual(0, started);
            // Killed so the second program does not outlive the test.
            Process.GetProcessById(started).Kill();
        }

        /// <summary>
        /// Lists process ids whose /proc cmdline contains SaveViewer.exe; this only works where
        /// /proc exists. Folders with non-numeric names are skipped, and a process that exits
        /// between listing and reading raises IOException and is ignored.
        /// </summary>
        private static List<int> instances()
        {
            List<int> found = new List<int>();
            foreach (string d in Directory.GetDirectories("/proc"))
            {
                int pid;
                try
                {
                    if (int.TryParse(Path.GetFileName(d), out pid) && File.ReadAllText(Path.Combine(d, "cmdline")).Contains("SaveViewer.exe"))
                    {
                        found.Add(pid);
                    }
                }
                catch (IOException)
                {
                }
            }
            return found;
        }
    }
}
