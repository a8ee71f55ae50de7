using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace mm.Tests
{
    /// <summary>
    /// Runs the program's main window on one UI thread for all tests, on a fresh drawing for each
    /// test, and answers the inputs and dialogs its commands wait for, in the order given: a
    /// string is typed in the prompt line, a gPoint is a click at that world point, Esc cancels,
    /// and an Action&lt;Form&gt; handles the next dialog that opens.
    /// </summary>
    internal static class Host
    {
        public static readonly object Esc = new object();
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static MasterForm master;
        private static readonly HashSet<Form> handling = new HashSet<Form>();
        private static Exception laterError;

        static Host()
        {
            // The settings file goes to a folder of the test run, not the user's own.
            Dir = Path.Combine(Path.GetTempPath(), "mm-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
            var thread = new Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// A folder for the test run's files.
        /// </summary>
        public static string Dir { get; }

        public static void Run(Action<MasterForm> body, params object[] answers)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                var queue = new Queue<object>(answers);
                var timer = new System.Windows.Forms.Timer { Interval = 30 };
                DateTime end = DateTime.Now.AddSeconds(120);
                bool late = false;
                timer.Tick += (sender, e) =>
                {
                    // A job still waiting after two minutes waits for an answer the test does not
                    // give: cancel its inputs and dialogs so that the test fails instead of hanging.
                    late = late || DateTime.Now > end;
                    if (late)
                    {
                        Unblock();
                    }
                    else
                    {
                        Answer(queue);
                    }
                };
                try
                {
                    if (master == null)
                    {
                        master = new MasterForm();
                        master.Show();
                    }
                    Utility.SelectNone(master.Selection);
                    master.Document.TryOpen(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "New.vdcl"));
                    master.Document.UndoHistory.Clear();
                    laterError = null;
                    timer.Start();
                    body(master);
                    // An exception in a posted handler does not reach the test by itself.
                    if (laterError != null)
                    {
                        throw new Exception(laterError.Message, laterError);
                    }
                    if (late)
                    {
                        throw new TimeoutException("the job waited for an input or a dialog that the test did not answer");
                    }
                    if (queue.Count != 0)
                    {
                        throw new InvalidOperationException(queue.Count + " answers were not asked for");
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                finally
                {
                    timer.Dispose();
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
            {
                throw new Exception(error.Message, error);
            }
        }

        /// <summary>
        /// Types a command name in the prompt line and presses Enter, as the user does.
        /// </summary>
        public static void Type(MasterForm form, string text)
        {
            FieldInfo field = typeof(MasterForm).GetField("promptText", BindingFlags.NonPublic | BindingFlags.Instance);
            var prompt = (TextBox)field.GetValue(form);
            prompt.Text = text;
            MethodInfo keyDown = typeof(MasterForm).GetMethod("PromptText_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
            keyDown.Invoke(form, new object[] { prompt, new KeyEventArgs(Keys.Enter) });
        }

        /// <summary>
        /// A private or public field of the object, declared in its class or a base class, or else
        /// the control of that name in a window.
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            if (owner is Control parent)
            {
                return (T)(object)parent.Controls.Find(name, true)[0];
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>
        /// Clicks a control of a dialog by its field name, as the user does.
        /// </summary>
        public static void Click(object dialog, string name)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Get<Control>(dialog, name), new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// The texts of the labels in a window, in order.
        /// </summary>
        public static List<string> Texts(Control parent)
        {
            var texts = new List<string>();
            foreach (Control control in parent.Controls)
            {
                if (control is Label)
                {
                    texts.Add(control.Text);
                }
                texts.AddRange(Texts(control));
            }
            return texts;
        }

        /// <summary>
        /// Answers a file dialog: picks the filter (1-based), types the path and presses Open or Save.
        /// </summary>
        public static Action<Form> FileAnswer(string path, int filterIndex)
        {
            return form =>
            {
                object dialog = Get<object>(form, "owner");
                Get<ComboBox>(dialog, "fileTypeComboBox").SelectedIndex = filterIndex - 1;
                Get<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Get<Button>(dialog, "openSaveButton").PerformClick();
            };
        }

        /// <summary>
        /// Answers a message box with the given button and keeps its text.
        /// </summary>
        public static Action<Form> Message(List<string> messages, DialogResult result = DialogResult.OK)
        {
            return form =>
            {
                messages.Add(Get<string>(form, "msgbox_text"));
                form.DialogResult = result;
            };
        }

        /// <summary>
        /// A survey point as the drawing keeps it: an MM_PT insert carrying MM_PNT and its number.
        /// </summary>
        public static vdInsert AddPoint(MasterForm master, string number, double x, double y, double z)
        {
            vdDocument doc = master.Document;
            vdBlock block = doc.Blocks.FindName("MM_PT") ?? doc.Blocks.InsertCopyOf(Program.Defaults.Document.Blocks.FindName("MM_PT"));
            var insert = new vdInsert(doc, block, new gPoint(x, y, z));
            insert.CreateDefaultAttributes();
            Utility.PropertySet(insert, "MM_PNT", 1);
            Utility.PropertySet(insert, "MM_NR", number);
            doc.ActiveLayOut.Entities.AddItem(insert);
            return insert;
        }

        /// <summary>
        /// Handles a dialog after the answer returns, so that the dialogs it opens in turn get
        /// their answers too. Until the handling ends, the dialog itself gets no further answer:
        /// when one of its dialogs has closed and the next is yet to open, it is the last window
        /// open, and the answer waits for that next dialog.
        /// </summary>
        public static Action<Form> Later(Action<Form> handle)
        {
            return form =>
            {
                handling.Add(form);
                form.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        handle(form);
                    }
                    catch (Exception e)
                    {
                        laterError = e;
                        form.Close();
                    }
                    finally
                    {
                        handling.Remove(form);
                    }
                }));
            };
        }

        /// <summary>
        /// Runs the print jobs and counts the pages of the PDF that came out of the default
        /// printer, the PDF printer that .ci/run sets up (CUPS-PDF, which writes to ~/PDF).
        /// </summary>
        public static int PrintedPages(Action print)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            Func<string[]> files = () => Directory.Exists(folder) ? Directory.GetFiles(folder, "*.pdf") : new string[0];
            var before = new HashSet<string>(files());
            print();
            for (DateTime end = DateTime.Now.AddSeconds(60); DateTime.Now < end; Thread.Sleep(200))
            {
                foreach (string file in files().Where(file => !before.Contains(file)))
                {
                    string pdf = File.ReadAllText(file, System.Text.Encoding.GetEncoding(28591));
                    if (pdf.TrimEnd().EndsWith("%%EOF"))
                    {
                        return System.Text.RegularExpressions.Regex.Matches(pdf, @"/Type\s*/Page(?!s)").Count;
                    }
                }
            }
            throw new TimeoutException("no PDF came out of the printer");
        }

        private static void Unblock()
        {
            foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
            {
                if (form != master && form.Visible)
                {
                    form.Close();
                }
            }
            if (master.Document.ActiveAction != null)
            {
                master.Document.CancelInput(master.CAD);
            }
        }

        private static void Answer(Queue<object> queue)
        {
            if (queue.Count == 0)
            {
                return;
            }
            object next = queue.Peek();
            if (next is Action<Form> handle)
            {
                Form dialog = null;
                foreach (Form form in Application.OpenForms)
                {
                    if (form != master && form.Visible)
                    {
                        dialog = form;
                    }
                }
                if (dialog != null && !handling.Contains(dialog))
                {
                    queue.Dequeue();
                    handle(dialog);
                }
                return;
            }
            if (master.Document.ActiveAction == null)
            {
                return;
            }
            queue.Dequeue();
            if (next == Esc)
            {
                master.Document.CancelInput(master.CAD);
            }
            else if (next is gPoint point)
            {
                master.Document.PostCommandActionPoint(point);
            }
            else
            {
                master.Document.PostCommandActionString(master.CAD, (string)next);
            }
        }
    }
}
