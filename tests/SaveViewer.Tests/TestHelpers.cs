/*
 * EsfWriter builds binary saves in memory. It writes a header of a magic number and three zero
 * uints, then nodes through chained calls. save appends the name table and patches its offset into
 * byte 12. ViewerTest gives each test a fresh folder, holding an ini copy, as the current
 * directory, opens viewers and reaches private controls by reflection. pump and whenShown timers
 * drive the message loop, and Dispose closes every form and deletes the folder. Parallel runs are
 * disabled because tests share the current directory and the open forms.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using Viewer = SaveViewer.SaveViewer;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SaveViewer.Tests
{
    /// <summary>Writes a small ABCE savegame: records, record blocks and values.</summary>
    public class EsfWriter
    {
        /// <summary>
        /// The stream is patched in place by sized and save before its bytes are written out.
        /// </summary>
        private readonly MemoryStream stream = new MemoryStream();
        private readonly BinaryWriter w;
        /// <summary>
        /// Record names in first-use order; a header stores a name's index in this list.
        /// </summary>
        private readonly List<string> names = new List<string>();

        /// <summary>
        /// The header is 16 bytes: magic, then three uints, the last of which (at offset 12) save
        /// fills with the name table offset.
        /// </summary>
        public EsfWriter(uint magic = 0xABCE)
        {
            w = new BinaryWriter(stream);
            w.Write(magic);
            w.Write(0u);
            w.Write(0u);
            w.Write(0u);
        }

        public EsfWriter record(string name, Action<EsfWriter> body)
        {
            // A record is code 0x80, name index, a zero byte, then its body behind an end offset.
            header(0x80, name);
            sized(() => body(this));
            return this;
        }

        /// <summary>
        /// A block is code 0x81 and its header, then an entry count and each entry behind its own
        /// end offset; two entries give count 2 and two sized bodies.
        /// </summary>
        public EsfWriter block(string name, params Action<EsfWriter>[] entries)
        {
            header(0x81, name);
            sized(() =>
            {
                w.Write(entries.Length);
                foreach (Action<EsfWriter> entry in entries)
                {
                    sized(() => entry(this));
                }
            });
            return this;
        }

        /// <summary>
        /// Writes the code byte and then the raw bytes; the caller must write exactly what that
        /// code's reader expects.
        /// </summary>
        public EsfWriter value(byte code, Action<BinaryWriter> data)
        {
            w.Write(code);
            data(w);
            return this;
        }

        public EsfWriter i32(int v)
        {
            return value(0x04, b => b.Write(v));
        }

        public EsfWriter ascii(string s)
        {
            // The length is the char count, which equals the bytes written when the text is plain
            // ASCII.
            return value(0x0F, b => { b.Write((ushort)s.Length); b.Write(s.ToCharArray()); });
        }

        public string save(string path)
        {
            // The name table starts where the last node ended.
            long table = stream.Position;
            w.Write((short)names.Count);
            foreach (string n in names)
            {
                w.Write((ushort)n.Length);
                w.Write(n.ToCharArray());
            }
            // Moves back to the header's fourth uint to store the table offset.
            stream.Position = 12;
            w.Write((uint)table);
            // ToArray copies the whole stream regardless of the current position.
            File.WriteAllBytes(path, stream.ToArray());
            return path;
        }

        private void header(byte code, string name)
        {
            // A repeated name reuses its first index, so both ARMY records share one entry.
            if (!names.Contains(name))
            {
                names.Add(name);
            }
            w.Write(code);
            w.Write((ushort)names.IndexOf(name));
            w.Write((byte)0);
        }

        // Writes a placeholder, runs body, then patches in the absolute end offset.
        private void sized(Action body)
        {
            // Offsets are absolute, so nested calls each patch their own placeholder: a
            // placeholder at 20 with 8 body bytes from 24 gets 32.
            long at = stream.Position;
            w.Write(0u);
            body();
            long end = stream.Position;
            stream.Position = at;
            w.Write((uint)end);
            stream.Position = end;
        }
    }

    /// <summary>
    /// Runs each test in a temporary folder holding a copy of SaveViewer.ini, as the program runs
    /// from its own folder, and gives access to the windows' controls.
    /// </summary>
    public abstract class ViewerTest : IDisposable
    {
        protected readonly string dir;
        private readonly string oldDir = Environment.CurrentDirectory;
        /// <summary>
        /// Timers are kept so Dispose can stop them before they fire into the next test.
        /// </summary>
        private readonly List<System.Windows.Forms.Timer> timers = new List<System.Windows.Forms.Timer>();

        protected ViewerTest()
        {
            // A GUID in "N" form gives each test its own folder.
            dir = Path.Combine(Path.GetTempPath(), "SaveViewerTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The ini comes from the test output folder, beside the built program.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SaveViewer.ini"), Path.Combine(dir, "SaveViewer.ini"));
            // Relative paths used by the program and the tests now resolve inside the test folder.
            Environment.CurrentDirectory = dir;
        }

        public void Dispose()
        {
            timers.ForEach(t => t.Dispose());
            // The list is copied first because disposing forms changes Application.OpenForms.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
            // The old directory is restored before the test folder is deleted.
            Environment.CurrentDirectory = oldDir;
            Directory.Delete(dir, true);
        }

        /// <summary>ROOT: a text, a number, SETTINGS and the FACTIONS block of two entries.</summary>
        protected string writeSave(string name = "small.save", int britainGold = 1200)
        {
            // Entry 0's ARMY holds "gold 12" and entry 1's holds "golden", which the scan tests
            // depend on.
            return new EsfWriter().record("ROOT", r => r
                .ascii("campaign").i32(7)
                .record("SETTINGS", s => s.ascii("hard"))
                .block("FACTIONS",
                    e => e.ascii("britain").i32(britainGold).record("ARMY", a => a.ascii("gold 12")),
                    e => e.ascii("france").i32(900).record("ARMY", a => a.ascii("golden"))))
                .save(Path.Combine(dir, name));
        }

        protected Viewer open(string saveFile)
        {
            Viewer viewer = new Viewer(new[] { "-f:" + saveFile });
            viewer.Show();
            // Pumping lets the form's load and show events run before the test looks at it.
            pump();
            return viewer;
        }

        /// <summary>Selects the tree node at these child indexes below the root, as a user clicks down.</summary>
        protected static TreeNode select(Viewer viewer, params int[] path)
        {
            TreeView tree = get<TreeView>(viewer, "tv_Nodes");
            TreeNode node = tree.Nodes[0];
            // SelectedNode is set at each level before indexing into its children, since child
            // nodes only appear after selection.
            tree.SelectedNode = node;
            foreach (int i in path)
            {
                node = node.Nodes[i];
                tree.SelectedNode = node;
            }
            return node;
        }

        protected static List<string[]> rows(DataGridView grid)
        {
            // Convert.ToString turns a null cell into an empty string, so blank cells compare as
            // "".
            return grid.Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToList();
        }

        protected static T get<T>(object o, string field)
        {
            // Only private and other non-public instance fields are searched, as declared on the
            // object's own type.
            return (T)o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        protected static void click(object o, string menuItem)
        {
            get<ToolStripMenuItem>(o, menuItem).PerformClick();
            // Pumping after the click lets queued events from the handler finish.
            pump();
        }

        protected static void call(object o, string method, EventArgs args = null)
        {
            // The handler gets the object itself as sender, and EventArgs.Empty when no args are
            // given.
            o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, args ?? EventArgs.Empty });
        }

        protected static void pump(Func<bool> until = null)
        {
            // At least one pass of DoEvents and a 10 ms sleep always runs. With a condition, it
            // loops until that holds or 10 seconds pass, and it does not fail on timeout, so
            // callers assert afterwards.
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (until != null && !until() && watch.ElapsedMilliseconds < 10000);
        }

        /// <summary>
        /// Runs action on the first visible form that matches, from the message loop of a modal
        /// dialog, every 50 ms until the test ends, so a dialog that ignored one try gets another.
        /// </summary>
        protected void whenShown(Func<Form, bool> match, Action<Form> action)
        {
            // A Windows Forms timer ticks on the UI thread, so it also fires inside a modal
            // dialog's loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timers.Add(timer);
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    // The action runs on every tick while the form stays visible, so an action
                    // that does not close it repeats.
                    action(form);
                }
            };
            timer.Start();
        }
    }
}
