using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using VectorDraw.Professional.Control;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;

namespace mm
{
    /// <summary>
    /// The main window: the ribbon, the CAD control and the prompt line under it. It makes one
    /// object of every Commands class in the program and runs their commands: a ribbon click or a
    /// command name typed in the prompt line runs the public parameterless method of that name.
    /// A command that waits for input keeps running inside the CAD control's input loop; while
    /// it waits, another command can be started on top of it (the first is then paused).
    /// </summary>
    internal partial class MasterForm : Form
    {
        private readonly List<Commands> groups = new List<Commands>();
        private readonly Dictionary<string, Action> commands = new Dictionary<string, Action>();
        /// <summary>
        /// Commands that take the text of their item, such as FileRecent(path) for FileRecent1..10.
        /// </summary>
        private readonly Dictionary<string, Action<string>> textCommands = new Dictionary<string, Action<string>>();
        private readonly HashSet<string> nonRepeat = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The running commands, innermost last; all but the last are paused.
        /// </summary>
        private readonly List<string> actions = new List<string>();
        private string lastCommand;
        private string undoCommand;
        private bool menuUpdatePending = true;
        private readonly Label promptLabel = new Label { Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft };
        private readonly TextBox promptText = new TextBox { Dock = DockStyle.Fill };
        private readonly ProgressBar progressBar = new ProgressBar { Dock = DockStyle.Right, Width = 200 };

        public MasterForm()
        {
            Text = Program.Caption;
            Size = new Size(1280, 800);
            KeyPreview = true;
            using (Graphics g = CreateGraphics())
            {
                ScreenScale = g.DpiX / 96.0;
            }
            CAD = new VectorDrawBaseControl { Dock = DockStyle.Fill };
            var promptLine = new Panel { Dock = DockStyle.Bottom, Height = promptText.PreferredHeight + 4, Padding = new Padding(2) };
            promptLine.Controls.AddRange(new Control[] { promptText, progressBar, promptLabel });
            Controls.AddRange(new Control[] { CAD, promptLine, Ribbon });
            BuildRibbon();
            Progress = new Progress(this, progressBar);
            Settings = new Settings(this);
            AddOwnCommands();
            CreateCommands();
            BindItems();
            CreateViewTools();
            // A new drawing starts from the template, as the File commands start theirs.
            Document.TryOpen(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "New.vdcl"));
            Prompt(null);
            Document.OnPrompt += Prompt;
            promptText.KeyDown += PromptText_KeyDown;
            CAD.vdMouseDown += CAD_vdMouseDown;
            CAD.KeyDown += CAD_KeyDown;
            CAD.KeyPress += CAD_KeyPress;
            Application.Idle += Application_Idle;
        }

        public VectorDrawBaseControl CAD { get; }

        public vdDocument Document
        {
            get { return CAD.ActiveDocument; }
        }

        /// <summary>
        /// The user's selection.
        /// </summary>
        public vdSelection Selection
        {
            get { return Document.Selection; }
        }

        public Progress Progress { get; }

        public Settings Settings { get; }

        /// <summary>
        /// The building model attached to the drawing, or null.
        /// </summary>
        public XBimModel XBimModel { get; set; }

        /// <summary>
        /// True when no command runs.
        /// </summary>
        public bool Idle
        {
            get { return actions.Count == 0; }
        }

        /// <summary>
        /// Points picked in a plan view get Z = 0 (ribbon item SnapFlat).
        /// </summary>
        public bool Flat { get; private set; }

        /// <summary>
        /// True if picked points are already in view coordinates; the view here always shows the
        /// world, so commands convert them with World2ViewMatrix.
        /// </summary>
        public bool UCSView
        {
            get { return false; }
        }

        /// <summary>
        /// The screen's dots per inch relative to 96.
        /// </summary>
        public double ScreenScale { get; }

        /// <summary>
        /// Set by a command around an input whose cancel cannot be told from its result; the
        /// window then sets UserActionCanceled when the user cancels.
        /// </summary>
        public bool UserActionStarted { get; set; }

        public bool UserActionCanceled { get; set; }

        /// <summary>
        /// Marks a command that Enter on an empty prompt line does not repeat.
        /// </summary>
        public void AddNonRepeatAction(string name)
        {
            nonRepeat.Add(name);
        }

        /// <summary>
        /// True while the command runs, also when it is paused.
        /// </summary>
        public bool Action(string name)
        {
            return actions.Contains(name);
        }

        /// <summary>
        /// True while the command waits under a command that was started on top of it.
        /// </summary>
        public bool ActionPaused(string name)
        {
            int i = actions.IndexOf(name);
            return i >= 0 && i < actions.Count - 1;
        }

        /// <summary>
        /// Cancels the input that the running commands wait for.
        /// </summary>
        public void CancelAction()
        {
            if (UserActionStarted)
            {
                UserActionCanceled = true;
            }
            Document.CancelInput(CAD);
        }

        /// <summary>
        /// Runs the command of a ribbon item as a click on it does.
        /// </summary>
        public void MenuCommand(BaseItem item)
        {
            item.RaiseClick();
        }

        /// <summary>
        /// Enables and checks the ribbon items of every Commands group and of the window itself.
        /// </summary>
        public void MenuUpdate()
        {
            menuUpdatePending = false;
            UpdateOwnItems();
            foreach (Commands group in groups)
            {
                group.MenuUpdate();
            }
        }

        /// <summary>
        /// Sets the keyword that Ctrl+Z types into the pending input while a command runs (for
        /// example "P" to take back the last point); null gives Ctrl+Z back to the drawing's undo.
        /// </summary>
        public void SetUndoCommand(string keyword)
        {
            undoCommand = keyword;
        }

        /// <summary>
        /// Makes one object of each Commands class and lists its commands: public parameterless
        /// methods, and methods taking one string (run with the text of their item).
        /// </summary>
        private void CreateCommands()
        {
            var types = new List<Type>(typeof(MasterForm).Assembly.GetTypes());
            types.Sort((a, b) => string.CompareOrdinal(a.Name, b.Name));
            foreach (Type type in types)
            {
                ConstructorInfo constructor = type.GetConstructor(new[] { typeof(MasterForm) });
                if (type.IsAbstract || !type.IsSubclassOf(typeof(Commands)) || constructor == null)
                {
                    continue;
                }
                var group = (Commands)constructor.Invoke(new object[] { this });
                groups.Add(group);
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                {
                    ParameterInfo[] parameters = method.GetParameters();
                    if (method.ReturnType != typeof(void) || method.IsSpecialName || commands.ContainsKey(method.Name))
                    {
                        continue;
                    }
                    if (parameters.Length == 0)
                    {
                        commands.Add(method.Name, (Action)Delegate.CreateDelegate(typeof(Action), group, method));
                    }
                    else if (parameters.Length == 1 && parameters[0].ParameterType == typeof(string))
                    {
                        textCommands[method.Name] = (Action<string>)Delegate.CreateDelegate(typeof(Action<string>), group, method);
                    }
                }
            }
        }

        /// <summary>
        /// Routes the click of every ribbon item that has a command to it.
        /// </summary>
        private void BindItems()
        {
            foreach (FieldInfo field in typeof(MasterForm).GetFields())
            {
                var item = field.GetValue(this) as BaseItem;
                if (item != null && (commands.ContainsKey(item.Name) || textCommands.ContainsKey(item.Name.TrimEnd("0123456789".ToCharArray()))))
                {
                    item.Click += Item_Click;
                }
            }
        }

        private void Item_Click(object sender, EventArgs e)
        {
            var item = (BaseItem)sender;
            Action command;
            if (commands.TryGetValue(item.Name, out command))
            {
                Run(item.Name, command);
            }
            else
            {
                string name = item.Name.TrimEnd("0123456789".ToCharArray());
                Run(name, () => textCommands[name](item.Text));
            }
        }

        /// <summary>
        /// Runs a command; a command that already runs is cancelled instead, so that a second
        /// click on its item ends it.
        /// </summary>
        private void Run(string name, Action command)
        {
            if (Action(name))
            {
                CancelAction();
                return;
            }
            if (!nonRepeat.Contains(name))
            {
                lastCommand = name;
            }
            actions.Add(name);
            MenuUpdate();
            try
            {
                command();
            }
            finally
            {
                actions.RemoveAt(actions.LastIndexOf(name));
                if (Idle)
                {
                    Progress.Wait(false);
                    Progress.Percent(0);
                    Prompt(null);
                }
                menuUpdatePending = true;
            }
        }

        /// <summary>
        /// Shows the CAD control's prompt in front of the prompt line.
        /// </summary>
        private void Prompt(string text)
        {
            promptLabel.Text = text ?? (Idle ? "Komento:" : "");
        }

        /// <summary>
        /// Enter gives the typed text to the running command's input, or runs the command of
        /// that name (an empty line repeats the last command); Esc cancels the input.
        /// </summary>
        private void PromptText_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                string typed = promptText.Text;
                string text = typed.Trim();
                promptText.Clear();
                if (!Idle)
                {
                    Document.PostCommandActionString(CAD, typed);
                }
                else if (text.Length == 0)
                {
                    if (lastCommand != null && ItemEnabled(lastCommand))
                    {
                        Run(lastCommand, commands[lastCommand]);
                    }
                }
                else
                {
                    string name = FindCommand(text);
                    if (name != null && ItemEnabled(name))
                    {
                        Run(name, commands[name]);
                    }
                    else if (name != null)
                    {
                        Prompt("Komento " + name + " ei ole nyt käytettävissä. Komento:");
                    }
                    else
                    {
                        Prompt("Tuntematon komento " + text + ". Komento:");
                    }
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                promptText.Clear();
                Escape();
            }
        }

        /// <summary>
        /// Esc cancels the input of the running command, or empties the selection.
        /// </summary>
        private void Escape()
        {
            if (!Idle)
            {
                CancelAction();
            }
            else if (Selection.Count != 0)
            {
                Utility.SelectNone(Selection);
                Selection_Changed();
            }
        }

        private void CAD_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The control itself cancels a waiting input.
                if (Idle)
                {
                    Escape();
                }
                else if (UserActionStarted)
                {
                    UserActionCanceled = true;
                }
            }
            else if (e.KeyCode == Keys.Enter)
            {
                PromptText_KeyDown(promptText, e);
            }
        }

        /// <summary>
        /// False when the command's ribbon item is disabled for the present selection, as a click
        /// on it cannot run it either; a command without an item can run.
        /// </summary>
        private bool ItemEnabled(string name)
        {
            MenuUpdate();
            return !(typeof(MasterForm).GetField(name)?.GetValue(this) is BaseItem item) || item.Enabled;
        }

        /// <summary>
        /// The name of the command typed in any case, or null.
        /// </summary>
        private string FindCommand(string typed)
        {
            foreach (string name in commands.Keys)
            {
                if (string.Equals(name, typed, StringComparison.OrdinalIgnoreCase))
                {
                    return name;
                }
            }
            return null;
        }

        /// <summary>
        /// Text typed while the drawing has the focus goes to the prompt line.
        /// </summary>
        private void CAD_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                promptText.Focus();
                promptText.AppendText(e.KeyChar.ToString());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Ctrl+Z outside the ribbon's fields: the undo keyword of the running command, or the
        /// drawing's undo.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            bool field = ActiveControl is TextBoxBase || ActiveControl is ComboBox;
            if (keyData == (Keys.Control | Keys.Z) && (!field || ActiveControl == promptText))
            {
                if (!Idle && undoCommand != null)
                {
                    Document.PostCommandActionString(CAD, undoCommand);
                }
                else if (Idle)
                {
                    Document.CommandAction.Undo(null);
                    menuUpdatePending = true;
                }
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void Application_Idle(object sender, EventArgs e)
        {
            if (menuUpdatePending)
            {
                MenuUpdate();
            }
        }

        /// <summary>
        /// Tells the Commands groups that the user's selection has changed.
        /// </summary>
        private void Selection_Changed()
        {
            foreach (Commands group in groups)
            {
                group.SelectionChanged();
            }
            menuUpdatePending = true;
        }

        /// <summary>
        /// Closing the window while a command waits for input cancels the input instead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (Document.ActiveAction != null)
            {
                e.Cancel = true;
                CancelAction();
            }
            base.OnFormClosing(e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Application.Idle -= Application_Idle;
            if (XBimModel != null)
            {
                XBimModel.Dispose();
                XBimModel = null;
            }
            base.OnFormClosed(e);
        }
    }
}
