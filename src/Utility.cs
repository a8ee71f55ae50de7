using System;
using System.Globalization;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace mm
{
    /// <summary>
    /// Helpers shared by every command and dialog: numbers in drawing units, settings, extended
    /// properties, undo groups, layers (and the ground-level layers of terrain models), ribbon
    /// state and small text helpers.
    /// </summary>
    internal static class Utility
    {
        /// <summary>
        /// The unit a number is shown and typed in. m, mm, m2 and m3 convert between the drawing
        /// unit (m, or mm when <see cref="UnitIsMM"/>) and the shown unit; Neutral and Scale are
        /// plain numbers (Neutral at full precision, Scale for angles and ratios); Pcs is a count.
        /// </summary>
        public enum NumberUnit
        {
            Neutral,
            Pcs,
            Scale,
            m,
            m2,
            m3,
            mm
        }

        /// <summary>
        /// The count of ground levels offered for terrain models.
        /// </summary>
        private const int GroundCount = 24;

        /// <summary>
        /// The extended property of a ground-level layer: its ground number, or "user" for a
        /// ground layer the user named.
        /// </summary>
        private const string GroundProperty = "MM_GROUNDLEVEL";

        /// <summary>
        /// The settings file of the user: an .ini file, made on the first write.
        /// </summary>
        private static readonly string SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "mm", "mm.ini");

        // ---------------------------------------- Numbers ----------------------------------------

        public static bool UnitIsMM(vdDocument doc)
        {
            return doc.InsUnits != vdDocument.InsUnitsEnum.Meters;
        }

        /// <summary>
        /// The factor from drawing units to the shown unit.
        /// </summary>
        private static double UnitFactor(vdDocument doc, NumberUnit unit)
        {
            bool mm = UnitIsMM(doc);
            switch (unit)
            {
                case NumberUnit.m:
                    return mm ? 0.001 : 1.0;
                case NumberUnit.mm:
                    return mm ? 1.0 : 1000.0;
                case NumberUnit.m2:
                    return mm ? 1e-6 : 1.0;
                case NumberUnit.m3:
                    return mm ? 1e-9 : 1.0;
                default:
                    return 1.0;
            }
        }

        /// <summary>
        /// Shows a value in drawing units in the given unit, with '.' decimals and no grouping
        /// (values are also stored comma-joined). Metres get the decimals of the settings,
        /// millimetres three fewer. NaN gives "".
        /// </summary>
        public static string NumberFormat(MasterForm master, double value, NumberUnit unit)
        {
            if (double.IsNaN(value))
                return "";
            string format;
            switch (unit)
            {
                case NumberUnit.Neutral:
                    format = "0.############";
                    break;
                case NumberUnit.Pcs:
                    format = "0";
                    break;
                case NumberUnit.Scale:
                    format = "0.0000";
                    break;
                case NumberUnit.mm:
                    format = "F" + Math.Max(master.Settings.PrecisionM - 3, 0);
                    break;
                default:
                    format = "F" + master.Settings.PrecisionM;
                    break;
            }
            string text = (value * UnitFactor(master.Document, unit)).ToString(format, CultureInfo.InvariantCulture);
            // A small negative value rounds to "-0.000", which is shown without the sign.
            return text.TrimStart('-').Trim('0', '.').Length == 0 ? text.TrimStart('-') : text;
        }

        /// <summary>
        /// Reads a number typed in the given unit ('.' or ',' as the decimal mark) into drawing
        /// units. Empty text gives def and is accepted only when allowEmpty is set.
        /// </summary>
        public static bool NumberValidate(vdDocument doc, string text, out double value, double def, NumberUnit unit, bool allowEmpty = false)
        {
            text = (text ?? "").Trim();
            if (text.Length == 0)
            {
                value = def;
                return allowEmpty;
            }
            if (double.TryParse(text.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value) &&
                !double.IsNaN(value) && !double.IsInfinity(value))
            {
                value /= UnitFactor(doc, unit);
                return true;
            }
            value = def;
            return false;
        }

        /// <summary>
        /// The number typed in the given unit, in drawing units; NaN for empty or invalid text.
        /// </summary>
        public static double NumberValue(vdDocument doc, string text, NumberUnit unit)
        {
            NumberValidate(doc, text, out double value, double.NaN, unit);
            return value;
        }

        /// <summary>
        /// Progress in whole percent, 0 to 100.
        /// </summary>
        public static int Percent(double part, double total)
        {
            return total > 0 ? (int)Math.Max(0, Math.Min(100, 100 * part / total)) : 0;
        }

        // ---------------------------------------- Strings ----------------------------------------

        public static bool StringEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        /// <summary>
        /// Exact comparison, with null equal to "".
        /// </summary>
        public static bool StringEqual(string a, string b)
        {
            return string.Equals(a ?? "", b ?? "", StringComparison.Ordinal);
        }

        /// <summary>
        /// Shortens a path to fit the width, keeping its file name: "C:\Data\Pro...\points.txt".
        /// </summary>
        public static string EllipsisText(string text, Font font, Size size)
        {
            text = text ?? "";
            if (TextRenderer.MeasureText(text, font).Width <= size.Width)
                return text;
            int cut = Math.Max(text.LastIndexOfAny(new[] { '\\', '/' }), 0);
            string head = text.Substring(0, cut);
            string tail = text.Substring(cut);
            while (head.Length > 0 && TextRenderer.MeasureText(head + "..." + tail, font).Width > size.Width)
                head = head.Substring(0, head.Length - 1);
            return head + "..." + tail;
        }

        /// <summary>
        /// A drop-down width that shows the widest item of the combo box.
        /// </summary>
        public static int ListWidth(ComboBox box)
        {
            int width = box.Width;
            foreach (object item in box.Items)
                width = Math.Max(width, TextRenderer.MeasureText(box.GetItemText(item), box.Font).Width + SystemInformation.VerticalScrollBarWidth);
            return width;
        }

        public static void Beep()
        {
            System.Media.SystemSounds.Beep.Play();
        }

        // ---------------------------------------- Settings ----------------------------------------

        /// <summary>
        /// A value of the settings file, or def when it is missing. A null key gives the names of
        /// the section's keys separated by '\0', with none after the last, as the callers list them.
        /// </summary>
        public static string SettingRead(string section, string key, string def)
        {
            char[] buffer = new char[32768];
            int count = NativeMethods.GetPrivateProfileString(section, key, def, buffer, (uint)buffer.Length, SettingsFile);
            string text = new string(buffer, 0, count);
            return key == null ? text.TrimEnd('\0') : text;
        }

        public static int SettingRead(string section, string key, int def)
        {
            string text = SettingRead(section, key, def.ToString(CultureInfo.InvariantCulture));
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : def;
        }

        /// <summary>
        /// Writes a value to the settings file; a null value deletes the key.
        /// </summary>
        public static void SettingWrite(string section, string key, string value)
        {
            NativeMethods.WritePrivateProfileString(section, key, value, SettingsFile);
        }

        public static void SettingWrite(string section, string key, int value)
        {
            SettingWrite(section, key, value.ToString(CultureInfo.InvariantCulture));
        }

        // ---------------------------------------- Extended properties ----------------------------------------

        private static object PropertyValue(vdPrimary primary, string name)
        {
            return primary?.XProperties.FindName(name)?.PropValue;
        }

        /// <summary>
        /// The extended property of that name as text, or def when it is missing.
        /// </summary>
        public static string PropertyGet(vdPrimary primary, string name, string def)
        {
            object value = PropertyValue(primary, name);
            return value == null ? def : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The extended property of that name as a number, or def when it is missing or no number.
        /// </summary>
        public static double PropertyGet(vdPrimary primary, string name, double def)
        {
            object value = PropertyValue(primary, name);
            if (value is string text)
                return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? number : def;
            return value is IConvertible ? Convert.ToDouble(value, CultureInfo.InvariantCulture) : def;
        }

        public static int PropertyGet(vdPrimary primary, string name, int def)
        {
            object value = PropertyValue(primary, name);
            if (value is string text)
                return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int number) ? number : def;
            return value is IConvertible ? Convert.ToInt32(value, CultureInfo.InvariantCulture) : def;
        }

        private static void PropertyStore(vdPrimary primary, string name, object value)
        {
            vdXProperty property = primary.XProperties.FindName(name);
            if (property == null)
            {
                property = new vdXProperty();
                property.Name = name;
                primary.XProperties.Add(property);
            }
            property.PropValue = value;
        }

        /// <summary>
        /// Sets the extended property of that name, adding it when missing.
        /// </summary>
        public static void PropertySet(vdPrimary primary, string name, int value)
        {
            PropertyStore(primary, name, value);
        }

        public static void PropertySet(vdPrimary primary, string name, double value)
        {
            PropertyStore(primary, name, value);
        }

        public static void PropertySet(vdPrimary primary, string name, string value)
        {
            PropertyStore(primary, name, value);
        }

        // ---------------------------------------- Undo, selection, coordinates ----------------------------------------

        /// <summary>
        /// Starts an undo group: the changes up to <see cref="UndoEnd"/> undo as one step.
        /// Returns the group's id for UndoEnd.
        /// </summary>
        public static int UndoBegin(vdDocument doc)
        {
            return doc.UndoHistory.BeginGroup();
        }

        /// <summary>
        /// Ends the undo group begun with the id. With discard set, the group's changes are undone
        /// and it leaves no step (a job that changed nothing or failed).
        /// </summary>
        public static void UndoEnd(vdDocument doc, bool discard, int id)
        {
            doc.UndoHistory.EndGroup(id, discard);
        }

        /// <summary>
        /// Empties the selection and takes off its highlight and grips.
        /// </summary>
        public static void SelectNone(vdSelection selection)
        {
            foreach (vdFigure figure in selection)
            {
                figure.HighLight = false;
                figure.ShowGrips = false;
                figure.Invalidate();
            }
            selection.RemoveAll();
        }

        /// <summary>
        /// Makes picks and commands work in world coordinates before a job that moves or zooms
        /// the whole drawing. The drawing's user coordinate system is the world system, so there
        /// is nothing to switch.
        /// </summary>
        public static void BeginWCS(MasterForm master)
        {
        }

        /// <summary>
        /// Brings the view up to date with the user coordinate system after such a job.
        /// </summary>
        public static void UpdateUCS(MasterForm master)
        {
            master.Document.Invalidate();
        }

        // ---------------------------------------- Ribbon ----------------------------------------

        /// <summary>
        /// Enables a ribbon item or a control of the ribbon or a dialog.
        /// </summary>
        public static void MenuEnable(object item, bool enabled)
        {
            if (item is BaseItem baseItem)
                baseItem.Enabled = enabled;
            else if (item is Control control)
                control.Enabled = enabled;
        }

        /// <summary>
        /// Shows a ribbon button (or a check box) as checked. The third argument marks the buttons
        /// of a running command, which show the same checked state.
        /// </summary>
        public static void MenuCheck(object item, bool check, bool running = false)
        {
            if (item is ButtonItem button)
                button.Checked = check;
            else if (item is CheckBox box)
                box.Checked = check;
        }

        // ---------------------------------------- Dialogs ----------------------------------------

        /// <summary>
        /// A button of the program's own dialogs (78 × 25) that closes the dialog with
        /// <paramref name="result"/>.
        /// </summary>
        public static Button DialogButton(string name, string text, int x, int y, DialogResult result)
        {
            var button = new Button();
            button.DialogResult = result;
            button.FlatStyle = FlatStyle.System;
            button.Location = new Point(x, y);
            button.Name = name;
            button.Size = new Size(78, 25);
            button.Text = text;
            return button;
        }

        /// <summary>
        /// Gives one of the program's own dialogs its look (Segoe UI 9, a fixed border without
        /// icon, boxes or taskbar button, centred on the screen) and its Enter and Esc buttons.
        /// </summary>
        public static void DialogStyle(Form form, Button accept, Button cancel)
        {
            form.AcceptButton = accept;
            form.AutoScaleDimensions = new SizeF(96F, 96F);
            form.AutoScaleMode = AutoScaleMode.Dpi;
            form.CancelButton = cancel;
            form.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.MaximizeBox = false;
            form.MinimizeBox = false;
            form.ShowIcon = false;
            form.ShowInTaskbar = false;
            form.StartPosition = FormStartPosition.CenterScreen;
        }

        // ---------------------------------------- Layers ----------------------------------------

        /// <summary>
        /// The drawing's own line type of the model's name, else a copy of the model's (for
        /// example from the defaults drawing) added to the drawing.
        /// </summary>
        public static vdLineType LineTypeEnsure(vdDocument doc, vdLineType model)
        {
            vdLineType lineType = doc.LineTypes.FindName(model.Name);
            if (lineType == null)
            {
                lineType = (vdLineType)model.Clone(doc);
                doc.LineTypes.AddItem(lineType);
            }
            return lineType;
        }

        /// <summary>
        /// The layer of that name, made (or undeleted) when needed with the line type, weight and
        /// colour of the same layer in the defaults drawing, or of its "Uusi" layer.
        /// </summary>
        public static vdLayer LayerEnsure(vdDocument doc, string name)
        {
            vdLayer layer = doc.Layers.FindName(name);
            if (layer == null || layer.Deleted)
            {
                if (layer == null)
                    layer = doc.Layers.Add(name);
                layer.Deleted = false;
                vdLayer model = Program.Defaults.Document.Layers.FindName(name) ?? Program.Defaults.Document.Layers.FindName("Uusi");
                if (model != null)
                {
                    layer.LineType = LineTypeEnsure(doc, model.LineType);
                    layer.LineWeight = model.LineWeight;
                    layer.PenColor = model.PenColor;
                }
            }
            return layer;
        }

        /// <summary>
        /// Makes a layer usable: on, thawed and unlocked.
        /// </summary>
        public static void LayerEnable(vdLayer layer)
        {
            layer.On = true;
            layer.Frozen = false;
            layer.Lock = false;
            layer.Update();
            layer.Invalidate();
        }

        /// <summary>
        /// The ground number of ground level i (0 to 23): "1" to "24".
        /// </summary>
        public static string GroundNumber(int index)
        {
            return (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The index of a ground number, -1 when it is not one.
        /// </summary>
        public static int GroundIndex(string number)
        {
            for (int i = 0; i < GroundCount; i++)
            {
                if (GroundNumber(i) == (number ?? "").Trim())
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// The description of ground level i; "" for an index that is none.
        /// </summary>
        public static string GroundName(int index)
        {
            return index >= 0 && index < GroundCount ? "Maastotaso " + GroundNumber(index) : "";
        }

        /// <summary>
        /// The name of the layer of a ground number: the live layer that holds it, or else the
        /// name such a layer gets.
        /// </summary>
        public static string GroundLayerName(vdDocument doc, string number)
        {
            number = (number ?? "").Trim();
            foreach (vdLayer layer in doc.Layers)
            {
                if (!layer.Deleted && PropertyGet(layer, GroundProperty, "") == number)
                    return layer.Name;
            }
            return "_MAASTOTASO " + number;
        }

        /// <summary>
        /// The layer of a ground number, made when needed; it carries the number in MM_GROUNDLEVEL.
        /// </summary>
        public static vdLayer GroundLayerEnsure(vdDocument doc, string number)
        {
            number = (number ?? "").Trim();
            return GroundLayerMake(doc, GroundLayerName(doc, number), number);
        }

        /// <summary>
        /// The names of the live ground layers that the user made.
        /// </summary>
        public static string[] UserGroundLayerNames(vdDocument doc)
        {
            var names = new System.Collections.Generic.List<string>();
            foreach (vdLayer layer in doc.Layers)
            {
                if (!layer.Deleted && PropertyGet(layer, GroundProperty, "") == "user")
                    names.Add(layer.Name);
            }
            return names.ToArray();
        }

        /// <summary>
        /// A ground layer with the user's name (an existing layer of that name becomes one).
        /// </summary>
        public static vdLayer UserGroundLayerCreate(vdDocument doc, string name)
        {
            return GroundLayerMake(doc, name.Trim(), "user");
        }

        /// <summary>
        /// The named layer marked with its ground level. A layer made or undeleted here gets the
        /// colour that ground layers are restored with: index 95, half transparent.
        /// </summary>
        private static vdLayer GroundLayerMake(vdDocument doc, string name, string level)
        {
            vdLayer layer = doc.Layers.FindName(name);
            bool made = layer == null || layer.Deleted;
            layer = LayerEnsure(doc, name);
            if (made)
                layer.PenColor = new vdColor { ColorIndex = 95, AlphaBlending = 127 };
            PropertySet(layer, GroundProperty, level);
            return layer;
        }

        /// <summary>
        /// The prefix with the first number that no block of the drawing has yet.
        /// </summary>
        public static string UniqueBlockName(vdDocument doc, string prefix)
        {
            int i = 1;
            while (doc.Blocks.FindName(prefix + i.ToString(CultureInfo.InvariantCulture)) != null)
                i++;
            return prefix + i.ToString(CultureInfo.InvariantCulture);
        }
    }
}
