/*
 * Runs a modal dialog that picks survey point inserts in the active layout by number, code, N/E/Z
 * coordinate, symbol block and scale, then adds them to, removes them from, or narrows the host
 * form's selection. Execute gathers the candidate inserts once, then shows the dialog in a loop. A
 * pick button closes the dialog with its name recorded, so the user can click a point in the
 * drawing; that point's value goes into the matching field and the dialog reopens. Match is the
 * one predicate shared by the three selection buttons and the hit counter. The validating handlers
 * reformat numeric boxes and keep each box's Tag as its last accepted text for Escape.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using VectorDraw.Geometry;
using VectorDraw.Serialize;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Actions;
using VectorDraw.Professional.Constants;
using VectorDraw.Render;

namespace mm
{
  class SelectPointsDialog : Form
  {
    /// <summary>
    /// Host form whose Document, Selection and Progress this dialog reads and changes; Execute sets
    /// it before the dialog is first shown.
    /// </summary>
    MasterForm master;

    /// <summary>
    /// Name of the pick button that closed the dialog. Execute reads it after ShowDialog returns to
    /// choose which field to fill, and clears it after each round so that a plain close ends the
    /// loop.
    /// </summary>
    string pick = "";

    /// <summary>
    /// Point inserts on unfrozen, unlocked layers, gathered once in Execute. Every selection button
    /// and the hit count iterate only this list, so points added to the drawing later are not seen.
    /// It is disposed with the form.
    /// </summary>
    vdSelection allpoints = new vdSelection();
    /// <summary>
    /// Parsed bounds written by Value_Validating through NumberValidate's out parameters; Match
    /// parses the text boxes again itself rather than reading these fields.
    /// </summary>
    double nmin;
    double nmax;
    double emin;
    double emax;
    double zmin;
    double zmax;
    double sizemin;
    double sizemax;
    /// <summary>
    /// Count of every live point insert, including those on frozen or locked layers, so the
    /// denominator of the "selected / total" label can exceed allpoints.Count.
    /// </summary>
    int total = 0;

    /// <summary>
    /// Block names indexed so that position plus one is the Symbol combo index, because item 0 of
    /// the combo is "Kaikki". For example, MM_LEVEL at index 6 maps to item 7, "Korko". A name
    /// missing here gives IndexOf -1, plus one is 0, which is the "Kaikki" item.
    /// </summary>
    readonly string[] symbolnames = {
      "MM_PT",
      "MM_POINT",
      "MM_ARROW_UL",
      "MM_ARROW_UR",
      "MM_ARROW_LR",
      "MM_ARROW_LL",
      "MM_LEVEL",
      "MM_PT_C+P",
      "MM_PT_P",
      "MM_PT_C",
      "MM_PT_P2"
    };

    public SelectPointsDialog()
    {
      InitializeComponent();
    }

    /// <summary>
    /// Builds the candidate list, then repeatedly shows the dialog and handles point picks until
    /// the dialog closes without a pick; every path returns true.
    /// </summary>
    public static bool Execute(SurveyCommands format)
    {
      SelectPointsDialog dialog = new SelectPointsDialog();
      dialog.master = format.Master;
      vdDocument document = dialog.master.Document;

      // The Code combo is a DropDownList, so an empty string item is added when the document has
      // no point codes, which keeps the list from being empty.
      dialog.Code.Items.Clear();
      string[] codes = SurveyCommands.GetAllPointCodes(document);
      if (codes.Length != 0)
        dialog.Code.Items.AddRange(codes);
      else
        dialog.Code.Items.Add("");
      // Item 0 is "Kaikki", which Match treats as no symbol condition.
      dialog.Symbol.SelectedIndex = 0;

      // Modify events are frozen and undo recording is turned off while highlight flags change
      // below; both are popped in reverse order after the walk.
      document.FreezeModifyEvents.Push(true);
      document.UndoHistory.PushEnable(false);
      dialog.total = 0;

      // Point inserts (those with an MM_PNT xproperty) always count toward total, but only those
      // on editable layers enter allpoints. Any other entity in the master selection is removed
      // and unhighlighted, so only point inserts stay selected. Invalidate runs both before and
      // after the flag changes, the same pattern the selection buttons use.
      foreach (vdFigure fig in dialog.master.Document.ActiveLayOut.Entities)
      {
        if (!fig.Deleted)
        {
          if ((fig is vdInsert) && (fig.XProperties.FindName("MM_PNT") != null))
          {
            if (!fig.Layer.Frozen && !fig.Layer.Lock)
              dialog.allpoints.Add(fig);
            dialog.total++;
          }
          else if (dialog.master.Selection.FindItem(fig))
          {
            dialog.master.Selection.RemoveItem(fig);
            fig.Invalidate();
            fig.HighLight = false;
            fig.ShowGrips = false;
            fig.Invalidate();
          }
        }
      }
      dialog.SelectedTotal.Text = dialog.GetSelectedTotalText();

      document.UndoHistory.PopEnable();
      document.FreezeModifyEvents.Pop();

      bool done = false;
      // Each pass revalidates every box and then shows the dialog modally. A close that leaves
      // pick set means a pick button closed the dialog, and the loop runs again after the pick.
      while (!done)
      {
        // A null sender makes Value_Validating parse every box without moving focus or beeping; it
        // also clears the hit labels.
        dialog.Value_Validating(null, new CancelEventArgs());

        if (dialog.ShowDialog(dialog.master) == DialogResult.OK)
        {
          done = true;
        }
        else
        {
          if (!Utility.StringEmpty(dialog.pick))
          {
            document.Prompt("Osoita mittapiste, jonka arvo valitaan.");
            // Waits for the user to click an entity. The pick is used only if it was not cancelled
            // and the entity is in allpoints, so clicks on other entities or on locked-layer
            // points are ignored and the dialog simply reopens.
            StatusCode ValueStatus = document.ActionUtility.getUserEntity(out vdFigure fig, out gPoint pt);
            document.Prompt(null);

            if ((ValueStatus != StatusCode.Cancel) && (fig != null) && dialog.allpoints.FindItem(fig))
            {
              // Each branch writes Tag along with Text, so Escape in that box later restores the
              // picked value. The cast to vdInsert holds because allpoints contains only inserts.
              if (dialog.pick == "NumberMinPick")
              {
                dialog.AttribGet(fig as vdInsert, "MM_NR", out string number, out bool show);
                dialog.NumberMin.Text = number;
                dialog.NumberMin.Tag = dialog.NumberMin.Text;
              }
              else if (dialog.pick == "NumberMaxPick")
              {
                dialog.AttribGet(fig as vdInsert, "MM_NR", out string number, out bool show);
                dialog.NumberMax.Text = number;
                dialog.NumberMax.Tag = dialog.NumberMax.Text;
              }
              else if (dialog.pick == "CodePick")
              {
                dialog.AttribGet(fig as vdInsert, "MM_CD", out string code, out bool show);
                dialog.Code.Text = code;
                dialog.Code.Tag = dialog.Code.Text;
              }
              else if (dialog.pick == "NMinPick")
              {
                // N comes from InsertionPoint.y, E from x and Z from z, each formatted in metres
                // like typed values.
                dialog.NMin.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).InsertionPoint.y, Utility.NumberUnit.m);
                dialog.NMin.Tag = dialog.NMin.Text;
              }
              else if (dialog.pick == "NMaxPick")
              {
                dialog.NMax.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).InsertionPoint.y, Utility.NumberUnit.m);
                dialog.NMax.Tag = dialog.NMax.Text;
              }
              else if (dialog.pick == "EMinPick")
              {
                dialog.EMin.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).InsertionPoint.x, Utility.NumberUnit.m);
                dialog.EMin.Tag = dialog.EMin.Text;
              }
              else if (dialog.pick == "EMaxPick")
              {
                dialog.EMax.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).InsertionPoint.x, Utility.NumberUnit.m);
                dialog.EMax.Tag = dialog.EMax.Text;
              }
              else if (dialog.pick == "ZMinPick")
              {
                dialog.ZMin.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).InsertionPoint.z, Utility.NumberUnit.m);
                dialog.ZMin.Tag = dialog.ZMin.Text;
              }
              else if (dialog.pick == "ZMaxPick")
              {
                dialog.ZMax.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).InsertionPoint.z, Utility.NumberUnit.m);
                dialog.ZMax.Tag = dialog.ZMax.Text;
              }
              else if (dialog.pick == "SymbolPick")
              {
                // Uses the same index-plus-one mapping as symbolnames; a block not in the list
                // selects item 0 and clears the symbol condition.
                dialog.Symbol.SelectedIndex = Array.IndexOf(dialog.symbolnames, (fig as vdInsert).Block.Name) + 1;
              }
              else if (dialog.pick == "SizeMinPick")
              {
                // Size is the insert's Xscale formatted in millimetres, the same unit Match uses
                // for SizeMin and SizeMax.
                dialog.SizeMin.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).Xscale, Utility.NumberUnit.mm);
                dialog.SizeMin.Tag = dialog.SizeMin.Text;
              }
              else if (dialog.pick == "SizeMaxPick")
              {
                dialog.SizeMax.Text = Utility.NumberFormat(dialog.master, (fig as vdInsert).Xscale, Utility.NumberUnit.mm);
                dialog.SizeMax.Tag = dialog.SizeMax.Text;
              }
              // A pick changes a condition, so the hit labels are cleared and the count button is
              // enabled again.
              dialog.UpdateHits(true);
            }
          }
          else
          {
            // A close without a pick (CloseButton, which is the form's CancelButton) ends the
            // loop.
            done = true;
          }
          // Cleared so that the next close without a pick exits the loop.
          dialog.pick = "";
        }
      }
      dialog.Dispose();
      return true;
    }

    /// <summary>
    /// A missing attribute gives an empty value and show=false, so a point without that attribute
    /// is treated as hidden with an empty value.
    /// </summary>
    void AttribGet(vdInsert ins, string name, out string value, out bool show)
    {
      vdAttrib attr = ins.Attributes.FindTagName(name);
      if (attr != null)
      {
        value = attr.ValueString;
        show = attr.visibility == vdFigure.VisibilityEnum.Visible;
      }
      else
      {
        value = "";
        show = false;
      }
    }

    /// <summary>
    /// Counts points whose ShowGrips is set. The selection buttons set ShowGrips together with
    /// selection membership, so the flag stands in for "selected". Points that were deleted, or
    /// whose layer became frozen or locked, are skipped.
    /// </summary>
    int SelectedPoints()
    {
      int sum = 0;

      foreach (vdFigure fig in allpoints)
      {
        if (!fig.Deleted && !fig.Layer.Frozen && !fig.Layer.Lock)
        {
          if (fig.ShowGrips)
            sum++;
        }
      }
      return sum;
    }

    string GetSelectedTotalText()
    {
      // For example, 12 points with grips out of 40 gives "12 / 40".
      return SelectedPoints().ToString() + " / " + total.ToString();
    }

    /// <summary>
    /// PointData.Number splits each string into a text part and a long part. The text parts are
    /// compared case-insensitively in the current culture first, and the numeric parts decide only
    /// when the text parts tie. For example, if the splits were ("A", 5) and ("A", 12), the texts
    /// tie and 5 &lt; 12 gives -1.
    /// </summary>
    public static int NumberCompare(string a, string b)
    {
      int cmp;
      string num1 = "";
      string num2 = "";
      long val1 = 0;
      long val2 = 0;

      PointData.Number(a, ref num1, ref val1);
      PointData.Number(b, ref num2, ref val2);

      cmp = string.Compare(num1, num2, StringComparison.CurrentCultureIgnoreCase);
      if (cmp == 0)
        cmp = val1 < val2 ? -1 : val1 > val2 ? 1 : 0;

      return cmp;
    }

    /// <summary>
    /// Returns true only when the point passes every active condition, checked in order and
    /// returning at the first failure. An empty bound, a checked CodeToggle, Symbol item 0 and an
    /// Indeterminate show button each impose no condition.
    /// </summary>
    bool Match(vdFigure fig)
    {
      if (fig is null)
        return false;

      if (fig.Deleted || fig.Layer.Frozen || fig.Layer.Lock)
        return false;

      string value = "";
      bool show = false;
      double val = double.NaN;
      double min = double.NaN;
      double max = double.NaN;

      AttribGet(fig as vdInsert, "MM_NR", out value, out show);
      // Both number bounds are inclusive: the point fails only when its number sorts strictly
      // before the minimum or strictly after the maximum.
      if (!Utility.StringEmpty(NumberMin.Text) && (NumberCompare(value, NumberMin.Text) == -1))
        return false;
      if (!Utility.StringEmpty(NumberMax.Text) && (NumberCompare(NumberMax.Text, value) == -1))
        return false;
      // When only a minimum is given and it parses as an integer, the point also fails if
      // NumberCompare ranks a single space below its number.
      if (Utility.StringEmpty(NumberMax.Text) && !Utility.StringEmpty(NumberMin.Text) &&
          int.TryParse(NumberMin.Text, out int number) && (NumberCompare(" ", value) == -1))
        return false;
      // Three-state visibility rule, repeated for each attribute: Checked requires the attribute
      // to be visible, Unchecked requires it to be hidden, and Indeterminate accepts both.
      if ((NumberShow.CheckState == CheckState.Checked) && !show ||
          (NumberShow.CheckState == CheckState.Unchecked) && show)
        return false;

      AttribGet(fig as vdInsert, "MM_CD", out value, out show);
      // When CodeToggle is unchecked the Code combo is enabled, and the point's code must equal
      // its text under Utility.StringEqual.
      if (!CodeToggle.Checked && !Utility.StringEqual(value, Code.Text))
        return false;
      if ((CodeShow.CheckState == CheckState.Checked) && !show ||
          (CodeShow.CheckState == CheckState.Unchecked) && show)
        return false;

      // The MM_N attribute supplies only the visibility flag. The range test uses the insertion
      // point, formatted and parsed back, so it compares at the precision shown in the boxes. A
      // bound that NumberValue returns as NaN sets no limit.
      AttribGet(fig as vdInsert, "MM_N", out value, out show);
      val = Utility.NumberValue(master.Document, Utility.NumberFormat(master, (fig as vdInsert).InsertionPoint.y, Utility.NumberUnit.m), Utility.NumberUnit.m);
      min = Utility.NumberValue(master.Document, NMin.Text, Utility.NumberUnit.m);
      max = Utility.NumberValue(master.Document, NMax.Text, Utility.NumberUnit.m);
      if (!double.IsNaN(min) && (val < min))
        return false;
      if (!double.IsNaN(max) && (val > max))
        return false;
      if ((NShow.CheckState == CheckState.Checked) && !show ||
          (NShow.CheckState == CheckState.Unchecked) && show)
        return false;

      AttribGet(fig as vdInsert, "MM_E", out value, out show);
      val = Utility.NumberValue(master.Document, Utility.NumberFormat(master, (fig as vdInsert).InsertionPoint.x, Utility.NumberUnit.m), Utility.NumberUnit.m);
      min = Utility.NumberValue(master.Document, EMin.Text, Utility.NumberUnit.m);
      max = Utility.NumberValue(master.Document, EMax.Text, Utility.NumberUnit.m);
      if (!double.IsNaN(min) && (val < min))
        return false;
      if (!double.IsNaN(max) && (val > max))
        return false;
      if ((EShow.CheckState == CheckState.Checked) && !show ||
          (EShow.CheckState == CheckState.Unchecked) && show)
        return false;

      AttribGet(fig as vdInsert, "MM_Z", out value, out show);
      val = Utility.NumberValue(master.Document, Utility.NumberFormat(master, (fig as vdInsert).InsertionPoint.z, Utility.NumberUnit.m), Utility.NumberUnit.m);
      min = Utility.NumberValue(master.Document, ZMin.Text, Utility.NumberUnit.m);
      max = Utility.NumberValue(master.Document, ZMax.Text, Utility.NumberUnit.m);
      if (!double.IsNaN(min) && (val < min))
        return false;
      if (!double.IsNaN(max) && (val > max))
        return false;
      if ((ZShow.CheckState == CheckState.Checked) && !show ||
          (ZShow.CheckState == CheckState.Unchecked) && show)
        return false;

      // A block name missing from symbolnames maps to 0, so such a point fails every symbol choice
      // except "Kaikki".
      if ((Symbol.SelectedIndex != 0) && (Array.IndexOf(symbolnames, (fig as vdInsert).Block.Name) + 1 != Symbol.SelectedIndex))
        return false;

      // Size has no visibility condition; it compares Xscale in millimetres against the inclusive
      // SizeMin and SizeMax.
      val = Utility.NumberValue(master.Document, Utility.NumberFormat(master, (fig as vdInsert).Xscale, Utility.NumberUnit.mm), Utility.NumberUnit.mm);
      min = Utility.NumberValue(master.Document, SizeMin.Text, Utility.NumberUnit.mm);
      max = Utility.NumberValue(master.Document, SizeMax.Text, Utility.NumberUnit.mm);
      if (!double.IsNaN(min) && (val < min))
        return false;
      if (!double.IsNaN(max) && (val > max))
        return false;

      return true;
    }

    /// <summary>
    /// With a null sender every box can set Cancel; with a specific box only that box can, although
    /// every box is still reparsed to refresh the bound fields. A box that parses is rewritten in
    /// canonical format and its Tag is updated. NumberMin and NumberMax are free text and only have
    /// their Tag stored.
    /// </summary>
    void Value_Validating(object sender, CancelEventArgs e)
    {
      var control = sender as Control;
      vdDocument document = master.Document;

      // Cleared because callers pass in reused or fresh arguments, and each check below only ORs
      // failures into Cancel.
      e.Cancel = false;

      if (sender == NumberMin)
        NumberMin.Tag = NumberMin.Text;

      if (sender == NumberMax)
        NumberMax.Tag = NumberMax.Text;

      bool ok = Utility.NumberValidate(document, NMin.Text, out nmin, double.NaN, Utility.NumberUnit.m, true);
      if ((sender == null) || (sender == NMin))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == NMin))
      {
        NMin.Text = Utility.NumberFormat(master, nmin, Utility.NumberUnit.m);
        NMin.Tag = NMin.Text;
      }
      ok = Utility.NumberValidate(document, NMax.Text, out nmax, double.NaN, Utility.NumberUnit.m, true);
      if ((sender == null) || (sender == NMax))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == NMax))
      {
        NMax.Text = Utility.NumberFormat(master, nmax, Utility.NumberUnit.m);
        NMax.Tag = NMax.Text;
      }
      ok = Utility.NumberValidate(document, EMin.Text, out emin, double.NaN, Utility.NumberUnit.m, true);
      if ((sender == null) || (sender == EMin))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == EMin))
      {
        EMin.Text = Utility.NumberFormat(master, emin, Utility.NumberUnit.m);
        EMin.Tag = EMin.Text;
      }
      ok = Utility.NumberValidate(document, EMax.Text, out emax, double.NaN, Utility.NumberUnit.m, true);
      if ((sender == null) || (sender == EMax))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == EMax))
      {
        EMax.Text = Utility.NumberFormat(master, emax, Utility.NumberUnit.m);
        EMax.Tag = EMax.Text;
      }
      ok = Utility.NumberValidate(document, ZMin.Text, out zmin, double.NaN, Utility.NumberUnit.m, true);
      if ((sender == null) || (sender == ZMin))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == ZMin))
      {
        ZMin.Text = Utility.NumberFormat(master, zmin, Utility.NumberUnit.m);
        ZMin.Tag = ZMin.Text;
      }
      ok = Utility.NumberValidate(document, ZMax.Text, out zmax, double.NaN, Utility.NumberUnit.m, true);
      if ((sender == null) || (sender == ZMax))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == ZMax))
      {
        ZMax.Text = Utility.NumberFormat(master, zmax, Utility.NumberUnit.m);
        ZMax.Tag = ZMax.Text;
      }
      ok = Utility.NumberValidate(document, SizeMin.Text, out sizemin, double.NaN, Utility.NumberUnit.mm, true);
      if ((sender == null) || (sender == SizeMin))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == SizeMin))
      {
        SizeMin.Text = Utility.NumberFormat(master, sizemin, Utility.NumberUnit.mm);
        SizeMin.Tag = SizeMin.Text;
      }
      ok = Utility.NumberValidate(document, SizeMax.Text, out sizemax, double.NaN, Utility.NumberUnit.mm, true);
      if ((sender == null) || (sender == SizeMax))
        e.Cancel = e.Cancel || !ok;
      if (ok && (sender == SizeMax))
      {
        SizeMax.Text = Utility.NumberFormat(master, sizemax, Utility.NumberUnit.mm);
        SizeMax.Tag = SizeMax.Text;
      }

      // With a null sender control is null, so focus, select-all and beep happen only for an
      // edited box that failed. Keeping Cancel set also keeps focus in that box.
      if (e.Cancel && (sender != null))
      {
        (control as TextBox).Focus();
        (control as TextBox).SelectAll();
        Utility.Beep();
      }

      // Any edit makes earlier hit counts stale, so the labels are cleared.
      UpdateHits(true);
    }

    /// <summary>
    /// Marks Return and Escape as input keys so the box's KeyDown receives them. Otherwise the form
    /// would treat Escape as a dialog key and close through CancelButton.
    /// </summary>
    void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
    {
      if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape)
        e.IsInputKey = true;
    }

    void Value_KeyDown(object sender, KeyEventArgs e)
    {
      var control = sender as Control;

      // Return commits the box at once through the validator without leaving it; SuppressKeyPress
      // stops the key from reaching the box as a character.
      if (e.KeyCode == Keys.Return)
      {
        Value_Validating(sender, new CancelEventArgs(false));
        e.SuppressKeyPress = true;
      }
      else if (e.KeyCode == Keys.Escape)
      {
        // Escape restores the last accepted text held in Tag, then revalidates, which reformats
        // the box and clears the hit counts.
        control.Text = control.Tag as string;
        e.SuppressKeyPress = true;
        Value_Validating(sender, new CancelEventArgs());
      }
    }

    /// <summary>
    /// Runs the validator for the focused control so that a pending edit is judged before a button
    /// acts. It returns false only when that control is a numeric box holding text that does not
    /// parse. For any other control, such as the Symbol combo, no check matches the sender, so
    /// Cancel stays false.
    /// </summary>
    bool CheckValidation()
    {
      if (ActiveControl != null)
      {
        var e = new CancelEventArgs();
        Value_Validating(ActiveControl, e);
        return !e.Cancel;
      }
      return true;
    }

    void Pick_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      // The button's Name becomes pick and must match the strings tested in Execute. Close ends
      // ShowDialog without OK, which lets Execute start the pick.
      this.pick = (sender as ToolButton).Name;
      this.Close();
    }

    /// <summary>
    /// AutoCheck is off, so this handler alone flips the state. Checked means the code is ignored,
    /// and the combo and its pick button are disabled to match.
    /// </summary>
    void CodeToggle_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      CodeToggle.Checked = !CodeToggle.Checked;
      Code.Enabled = !CodeToggle.Checked;
      CodePick.Enabled = !CodeToggle.Checked;
      UpdateHits(true);
    }

    /// <summary>
    /// Cycles Indeterminate to Checked to Unchecked and back to Indeterminate, updating the image
    /// and text; Match reads only CheckState.
    /// </summary>
    void Show_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      var button = sender as ToolButton;

      switch (button.CheckState)
      {
        case CheckState.Indeterminate:
          button.CheckState = CheckState.Checked;
          button.Image = Properties.Resources.Visible;
          button.Text = "      Päällä";
          break;

        case CheckState.Checked:
          button.CheckState = CheckState.Unchecked;
          button.Image = Properties.Resources.VisibleNot;
          button.Text = "      Pois";
          break;

        case CheckState.Unchecked:
          button.CheckState = CheckState.Indeterminate;
          button.Image = Properties.Resources.VisibleInd;
          button.Text = "      Kaikki";
          break;
      }
      UpdateHits(true);
    }

    void Symbol_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateHits(true);
    }

    void Code_SelectedIndexChanged(object sender, EventArgs e)
    {
      UpdateHits(true);
    }

    /// <summary>
    /// Returns every condition to the designer defaults. Tags are cleared so Escape restores empty
    /// boxes, and CodeToggle is set checked with its combo and pick disabled.
    /// </summary>
    void EmptyConditions_Click(object sender, EventArgs e)
    {
      NumberMin.Text = ""; NumberMin.Tag = "";
      NumberMax.Text = ""; NumberMax.Tag = "";
      NumberShow.CheckState = CheckState.Indeterminate; NumberShow.Image = Properties.Resources.VisibleInd; NumberShow.Text = "      Kaikki";
      Code.Text = ""; Code.Tag = "";
      Code.Enabled = false;
      CodePick.Enabled = false;
      CodeToggle.Checked = true; CodeShow.CheckState = CheckState.Indeterminate; CodeShow.Image = Properties.Resources.VisibleInd; CodeShow.Text = "      Kaikki";
      NMin.Text = ""; NMin.Tag = "";
      NMax.Text = ""; NMax.Tag = "";
      NShow.CheckState = CheckState.Indeterminate; NShow.Image = Properties.Resources.VisibleInd; NShow.Text = "      Kaikki";
      EMin.Text = ""; EMin.Tag = "";
      EMax.Text = ""; EMax.Tag = "";
      EShow.CheckState = CheckState.Indeterminate; EShow.Image = Properties.Resources.VisibleInd; EShow.Text = "      Kaikki";
      ZMin.Text = ""; ZMin.Tag = "";
      ZMax.Text = ""; ZMax.Tag = "";
      ZShow.CheckState = CheckState.Indeterminate; ZShow.Image = Properties.Resources.VisibleInd; ZShow.Text = "      Kaikki";
      Symbol.SelectedIndex = 0;
      SizeMin.Text = ""; SizeMin.Tag = "";
      SizeMax.Text = ""; SizeMax.Tag = "";

      UpdateHits(true);
    }

    /// <summary>
    /// Adds matching points that are not yet selected. Selection events are frozen and undo is
    /// disabled for the loop, and the progress bar goes back to 0 afterwards. The local total
    /// shadows the field of the same name.
    /// </summary>
    void SelectButton_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      vdSelection selection = master.Selection;
      selection.FreezeEvents = true;
      selection.Document.UndoHistory.PushEnable(false);

      int total = allpoints.Count;
      for (int i = 0; i < total; ++i)
      {
        master.Progress.Percent(Utility.Percent(i, total));
        var item = allpoints[i];
        if (!item.Deleted && !item.Layer.Frozen && !item.Layer.Lock && !selection.FindItem(item))
        {
          if (Match(item))
          {
            item.Invalidate();
            // FindItem above already excludes points that are already selected.
            selection.AddItem(item, false, vdSelection.AddItemCheck.Nochecking);
            item.HighLight = true;
            // ShowGrips is the flag that SelectedPoints and UpdateHits read as selected, so it
            // must change together with selection membership.
            item.ShowGrips = true;
            item.Invalidate();
          }
        }
      }
      master.Progress.Percent(0);

      selection.Document.UndoHistory.PopEnable();
      selection.FreezeEvents = false;
      SelectedTotal.Text = GetSelectedTotalText();
      UpdateHits(true);
    }

    /// <summary>
    /// Removes matching points that are currently selected, using the same freeze, undo and
    /// progress pattern as SelectButton_Click.
    /// </summary>
    void ReleaseButton_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      vdSelection selection = master.Selection;
      selection.FreezeEvents = true;
      selection.Document.UndoHistory.PushEnable(false);

      int total = allpoints.Count;
      for (int i = 0; i < total; ++i)
      {
        master.Progress.Percent(Utility.Percent(i, total));
        var item = allpoints[i];
        if (!item.Deleted && !item.Layer.Frozen && !item.Layer.Lock && selection.FindItem(item))
        {
          if (Match(item))
          {
            selection.RemoveItem(item);
            item.Invalidate();
            item.HighLight = false;
            item.ShowGrips = false;
            item.Invalidate();
          }
        }
      }
      master.Progress.Percent(0);

      selection.Document.UndoHistory.PopEnable();
      selection.FreezeEvents = false;
      SelectedTotal.Text = GetSelectedTotalText();
      UpdateHits(true);
    }

    /// <summary>
    /// Narrows the selection: selected points that fail Match are removed, and unselected points
    /// are left untouched.
    /// </summary>
    void FilterButton_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      vdSelection selection = master.Selection;
      selection.FreezeEvents = true;
      selection.Document.UndoHistory.PushEnable(false);

      int total = allpoints.Count;
      for (int i = 0; i < total; ++i)
      {
        master.Progress.Percent(Utility.Percent(i, total));
        var item = allpoints[i];
        if (!item.Deleted && !item.Layer.Frozen && !item.Layer.Lock && selection.FindItem(item))
        {
          if (!Match(item))
          {
            selection.RemoveItem(item);
            item.Invalidate();
            item.HighLight = false;
            item.ShowGrips = false;
            item.Invalidate();
          }
        }
      }
      master.Progress.Percent(0);

      selection.Document.UndoHistory.PopEnable();
      selection.FreezeEvents = false;
      SelectedTotal.Text = GetSelectedTotalText();
      UpdateHits(true);
    }

    /// <summary>
    /// Counting runs Match on every point, so only this button counts; the other handlers just
    /// clear the labels.
    /// </summary>
    void UpdateHitsButton_Click(object sender, EventArgs e)
    {
      if (!CheckValidation())
        return;
      UpdateHits(false);
    }

    /// <summary>
    /// reset=true clears the labels and enables the count button. reset=false counts: select is
    /// unselected matches (what Select would add), release is selected matches, and filter is
    /// selected non-matches (what Filter would remove). With ten points, four with grips of which
    /// three match, and six without of which two match, the result is 2, 3 and 1.
    /// </summary>
    void UpdateHits(bool reset)
    {
      int select = 0;
      int release = 0;
      int filter = 0;

      if (!reset)
      {
        int total = allpoints.Count;
        for (int i = 0; i < total; ++i)
        {
          master.Progress.Percent(Utility.Percent(i, total));
          var item = allpoints[i] as vdFigure;
          if (!item.Deleted && !item.Layer.Frozen && !item.Layer.Lock)
          {
            var match = Match(item);
            if (!item.ShowGrips)
            {
              if (match)
                select++;
            }
            else
            {
              if (match)
                release++;
              else
                filter++;
            }
          }
        }
        master.Progress.Percent(0);
      }
      SelectLabel.Text = !reset ? select.ToString() + " osuma(a)" : "";
      ReleaseLabel.Text = !reset ? release.ToString() + " osuma(a)" : "";
      FilterLabel.Text = !reset ? filter.ToString() + " osuma(a)" : "";
      // After a count the button stays disabled until some change calls UpdateHits(true).
      UpdateHitsButton.Enabled = reset;
    }

    /// <summary>
    /// Disposes the allpoints collection along with the designer components when the form is
    /// disposed.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        if (allpoints != null)
          allpoints.Dispose();
      }

      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button CloseButton;
    private System.Windows.Forms.Label NumberTitle;
    private System.Windows.Forms.Label NDots;
    private System.Windows.Forms.Label SelectedTitle;
    private System.Windows.Forms.ToolTip Tooltip;
    private System.Windows.Forms.TableLayoutPanel ConditionPanel;
    private ImageComboBox Symbol;
    private System.Windows.Forms.ImageList SymbolImages;
    private ToolButton SizeMaxPick;
    private ToolButton SelectButton;
    private ToolButton ReleaseButton;
    private ToolButton FilterButton;
    private System.Windows.Forms.Label SizeTitle;
    private System.Windows.Forms.Label SymbolTitle;
    private System.Windows.Forms.Label ZTitle;
    private System.Windows.Forms.Label ETitle;
    private System.Windows.Forms.Label NTitle;
    private System.Windows.Forms.Label CodeTitle;
    private ToolButton SizeMinPick;
    private ToolButton SymbolPick;
    private ToolButton ZMaxPick;
    private ToolButton ZMinPick;
    private ToolButton EMaxPick;
    private ToolButton EMinPick;
    private ToolButton NMaxPick;
    private ToolButton NMinPick;
    private ToolButton CodePick;
    private ToolButton NumberMaxPick;
    private ToolButton NumberMinPick;
    private ToolButton CodeToggle;
    private System.Windows.Forms.TextBox SizeMax;
    private System.Windows.Forms.TextBox SizeMin;
    private System.Windows.Forms.TextBox ZMax;
    private System.Windows.Forms.TextBox ZMin;
    private System.Windows.Forms.TextBox EMax;
    private System.Windows.Forms.TextBox EMin;
    private System.Windows.Forms.TextBox NMax;
    private System.Windows.Forms.TextBox NMin;
    private TextComboBox Code;
    private System.Windows.Forms.TextBox NumberMax;
    private System.Windows.Forms.TextBox NumberMin;
    private ToolButton NShow;
    private System.Windows.Forms.Label SizeDots;
    private System.Windows.Forms.Label ZDots;
    private System.Windows.Forms.Label EDots;
    private System.Windows.Forms.Label NumberDots;
    private ToolButton ZShow;
    private ToolButton EShow;
    private ToolButton CodeShow;
    private ToolButton NumberShow;
    private System.Windows.Forms.TableLayoutPanel SelectionPanel;
    private System.Windows.Forms.GroupBox ConditionBox;
    private System.Windows.Forms.GroupBox SelectionBox;
    private ToolButton EmptyConditions;
    private Label TitleShow;
    private Label TitleMax;
    private Label TitleMin;
    private Label SelectedTotal;
    private ToolButton UpdateHitsButton;
    private Label FilterLabel;
    private Label ReleaseLabel;
    private Label SelectLabel;

    /// <summary>
    /// Builds the two panels. Pick buttons go to Pick_Click, numeric boxes to the validating and
    /// key handlers, and three-state show buttons start Indeterminate and go to Show_Click.
    /// CloseButton returns Cancel and is the form's CancelButton.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectPointsDialog));
            this.CloseButton = new System.Windows.Forms.Button();
            this.NumberTitle = new System.Windows.Forms.Label();
            this.NDots = new System.Windows.Forms.Label();
            this.SelectedTitle = new System.Windows.Forms.Label();
            this.Tooltip = new System.Windows.Forms.ToolTip(this.components);
            this.SizeMinPick = new mm.ToolButton();
            this.SymbolPick = new mm.ToolButton();
            this.ZMaxPick = new mm.ToolButton();
            this.ZMinPick = new mm.ToolButton();
            this.EMaxPick = new mm.ToolButton();
            this.EMinPick = new mm.ToolButton();
            this.SizeMaxPick = new mm.ToolButton();
            this.NMaxPick = new mm.ToolButton();
            this.NMinPick = new mm.ToolButton();
            this.CodePick = new mm.ToolButton();
            this.NumberMaxPick = new mm.ToolButton();
            this.NumberMinPick = new mm.ToolButton();
            this.EmptyConditions = new mm.ToolButton();
            this.ConditionPanel = new System.Windows.Forms.TableLayoutPanel();
            this.TitleShow = new System.Windows.Forms.Label();
            this.SizeDots = new System.Windows.Forms.Label();
            this.TitleMax = new System.Windows.Forms.Label();
            this.ZDots = new System.Windows.Forms.Label();
            this.TitleMin = new System.Windows.Forms.Label();
            this.EDots = new System.Windows.Forms.Label();
            this.NumberDots = new System.Windows.Forms.Label();
            this.ZShow = new mm.ToolButton();
            this.EShow = new mm.ToolButton();
            this.CodeShow = new mm.ToolButton();
            this.NumberShow = new mm.ToolButton();
            this.SizeMax = new System.Windows.Forms.TextBox();
            this.SizeMin = new System.Windows.Forms.TextBox();
            this.ZMax = new System.Windows.Forms.TextBox();
            this.ZMin = new System.Windows.Forms.TextBox();
            this.EMax = new System.Windows.Forms.TextBox();
            this.EMin = new System.Windows.Forms.TextBox();
            this.NMax = new System.Windows.Forms.TextBox();
            this.NMin = new System.Windows.Forms.TextBox();
            this.Code = new mm.TextComboBox();
            this.NumberMax = new System.Windows.Forms.TextBox();
            this.NumberMin = new System.Windows.Forms.TextBox();
            this.CodeToggle = new mm.ToolButton();
            this.SizeTitle = new System.Windows.Forms.Label();
            this.SymbolTitle = new System.Windows.Forms.Label();
            this.ZTitle = new System.Windows.Forms.Label();
            this.ETitle = new System.Windows.Forms.Label();
            this.Symbol = new mm.ImageComboBox();
            this.SymbolImages = new System.Windows.Forms.ImageList(this.components);
            this.NTitle = new System.Windows.Forms.Label();
            this.CodeTitle = new System.Windows.Forms.Label();
            this.NShow = new mm.ToolButton();
            this.SelectionPanel = new System.Windows.Forms.TableLayoutPanel();
            this.UpdateHitsButton = new mm.ToolButton();
            this.FilterLabel = new System.Windows.Forms.Label();
            this.ReleaseLabel = new System.Windows.Forms.Label();
            this.SelectLabel = new System.Windows.Forms.Label();
            this.SelectedTotal = new System.Windows.Forms.Label();
            this.SelectButton = new mm.ToolButton();
            this.FilterButton = new mm.ToolButton();
            this.ReleaseButton = new mm.ToolButton();
            this.ConditionBox = new System.Windows.Forms.GroupBox();
            this.SelectionBox = new System.Windows.Forms.GroupBox();
            this.ConditionPanel.SuspendLayout();
            this.SelectionPanel.SuspendLayout();
            this.ConditionBox.SuspendLayout();
            this.SelectionBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // CloseButton
            // 
            this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CloseButton.Location = new System.Drawing.Point(363, 414);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(78, 25);
            this.CloseButton.TabIndex = 0;
            this.CloseButton.Text = "&Sulje";
            this.CloseButton.UseVisualStyleBackColor = true;
            // 
            // NumberTitle
            // 
            this.NumberTitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.NumberTitle, 2);
            this.NumberTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NumberTitle.Location = new System.Drawing.Point(0, 24);
            this.NumberTitle.Margin = new System.Windows.Forms.Padding(0);
            this.NumberTitle.Name = "NumberTitle";
            this.NumberTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NumberTitle.Size = new System.Drawing.Size(54, 23);
            this.NumberTitle.TabIndex = 13;
            this.NumberTitle.Text = "Numero";
            this.NumberTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NDots
            // 
            this.NDots.AutoSize = true;
            this.NDots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NDots.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NDots.Location = new System.Drawing.Point(185, 72);
            this.NDots.Margin = new System.Windows.Forms.Padding(0);
            this.NDots.Name = "NDots";
            this.NDots.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NDots.Size = new System.Drawing.Size(20, 23);
            this.NDots.TabIndex = 15;
            this.NDots.Text = "...";
            this.NDots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SelectedTitle
            // 
            this.SelectedTitle.AutoSize = true;
            this.SelectedTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SelectedTitle.Location = new System.Drawing.Point(128, 0);
            this.SelectedTitle.Margin = new System.Windows.Forms.Padding(0);
            this.SelectedTitle.Name = "SelectedTitle";
            this.SelectedTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SelectedTitle.Size = new System.Drawing.Size(139, 23);
            this.SelectedTitle.TabIndex = 16;
            this.SelectedTitle.Text = "Valittuna";
            this.SelectedTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SizeMinPick
            // 
            this.SizeMinPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.SizeMinPick.AutoCheck = false;
            this.SizeMinPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeMinPick.FlatAppearance.BorderSize = 0;
            this.SizeMinPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SizeMinPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SizeMinPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.SizeMinPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SizeMinPick.Image = ((System.Drawing.Image)(resources.GetObject("SizeMinPick.Image")));
            this.SizeMinPick.Location = new System.Drawing.Point(161, 169);
            this.SizeMinPick.Margin = new System.Windows.Forms.Padding(0);
            this.SizeMinPick.Name = "SizeMinPick";
            this.SizeMinPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SizeMinPick.Size = new System.Drawing.Size(23, 23);
            this.SizeMinPick.TabIndex = 37;
            this.SizeMinPick.TabStop = false;
            this.SizeMinPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SizeMinPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.SizeMinPick, "Poimi");
            this.SizeMinPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // SymbolPick
            // 
            this.SymbolPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.SymbolPick.AutoCheck = false;
            this.SymbolPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SymbolPick.FlatAppearance.BorderSize = 0;
            this.SymbolPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SymbolPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SymbolPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.SymbolPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SymbolPick.Image = ((System.Drawing.Image)(resources.GetObject("SymbolPick.Image")));
            this.SymbolPick.Location = new System.Drawing.Point(161, 144);
            this.SymbolPick.Margin = new System.Windows.Forms.Padding(0);
            this.SymbolPick.Name = "SymbolPick";
            this.SymbolPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SymbolPick.Size = new System.Drawing.Size(23, 23);
            this.SymbolPick.TabIndex = 37;
            this.SymbolPick.TabStop = false;
            this.SymbolPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SymbolPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.SymbolPick, "Poimi");
            this.SymbolPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // ZMaxPick
            // 
            this.ZMaxPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.ZMaxPick.AutoCheck = false;
            this.ZMaxPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZMaxPick.FlatAppearance.BorderSize = 0;
            this.ZMaxPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ZMaxPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ZMaxPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ZMaxPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZMaxPick.Image = ((System.Drawing.Image)(resources.GetObject("ZMaxPick.Image")));
            this.ZMaxPick.Location = new System.Drawing.Point(311, 120);
            this.ZMaxPick.Margin = new System.Windows.Forms.Padding(0);
            this.ZMaxPick.Name = "ZMaxPick";
            this.ZMaxPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ZMaxPick.Size = new System.Drawing.Size(23, 23);
            this.ZMaxPick.TabIndex = 37;
            this.ZMaxPick.TabStop = false;
            this.ZMaxPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ZMaxPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.ZMaxPick, "Poimi");
            this.ZMaxPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // ZMinPick
            // 
            this.ZMinPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.ZMinPick.AutoCheck = false;
            this.ZMinPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZMinPick.FlatAppearance.BorderSize = 0;
            this.ZMinPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ZMinPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ZMinPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ZMinPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZMinPick.Image = ((System.Drawing.Image)(resources.GetObject("ZMinPick.Image")));
            this.ZMinPick.Location = new System.Drawing.Point(161, 120);
            this.ZMinPick.Margin = new System.Windows.Forms.Padding(0);
            this.ZMinPick.Name = "ZMinPick";
            this.ZMinPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ZMinPick.Size = new System.Drawing.Size(23, 23);
            this.ZMinPick.TabIndex = 37;
            this.ZMinPick.TabStop = false;
            this.ZMinPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ZMinPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.ZMinPick, "Poimi");
            this.ZMinPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // EMaxPick
            // 
            this.EMaxPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.EMaxPick.AutoCheck = false;
            this.EMaxPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EMaxPick.FlatAppearance.BorderSize = 0;
            this.EMaxPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EMaxPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EMaxPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.EMaxPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EMaxPick.Image = ((System.Drawing.Image)(resources.GetObject("EMaxPick.Image")));
            this.EMaxPick.Location = new System.Drawing.Point(311, 96);
            this.EMaxPick.Margin = new System.Windows.Forms.Padding(0);
            this.EMaxPick.Name = "EMaxPick";
            this.EMaxPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.EMaxPick.Size = new System.Drawing.Size(23, 23);
            this.EMaxPick.TabIndex = 37;
            this.EMaxPick.TabStop = false;
            this.EMaxPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.EMaxPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.EMaxPick, "Poimi");
            this.EMaxPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // EMinPick
            // 
            this.EMinPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.EMinPick.AutoCheck = false;
            this.EMinPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EMinPick.FlatAppearance.BorderSize = 0;
            this.EMinPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EMinPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EMinPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.EMinPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EMinPick.Image = ((System.Drawing.Image)(resources.GetObject("EMinPick.Image")));
            this.EMinPick.Location = new System.Drawing.Point(161, 96);
            this.EMinPick.Margin = new System.Windows.Forms.Padding(0);
            this.EMinPick.Name = "EMinPick";
            this.EMinPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.EMinPick.Size = new System.Drawing.Size(23, 23);
            this.EMinPick.TabIndex = 37;
            this.EMinPick.TabStop = false;
            this.EMinPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.EMinPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.EMinPick, "Poimi");
            this.EMinPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // SizeMaxPick
            // 
            this.SizeMaxPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.SizeMaxPick.AutoCheck = false;
            this.SizeMaxPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeMaxPick.FlatAppearance.BorderSize = 0;
            this.SizeMaxPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SizeMaxPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SizeMaxPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.SizeMaxPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SizeMaxPick.Image = ((System.Drawing.Image)(resources.GetObject("SizeMaxPick.Image")));
            this.SizeMaxPick.Location = new System.Drawing.Point(311, 169);
            this.SizeMaxPick.Margin = new System.Windows.Forms.Padding(0);
            this.SizeMaxPick.Name = "SizeMaxPick";
            this.SizeMaxPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SizeMaxPick.Size = new System.Drawing.Size(23, 23);
            this.SizeMaxPick.TabIndex = 33;
            this.SizeMaxPick.TabStop = false;
            this.SizeMaxPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.SizeMaxPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.SizeMaxPick, "Poimi");
            this.SizeMaxPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // NMaxPick
            // 
            this.NMaxPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.NMaxPick.AutoCheck = false;
            this.NMaxPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NMaxPick.FlatAppearance.BorderSize = 0;
            this.NMaxPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NMaxPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NMaxPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.NMaxPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NMaxPick.Image = ((System.Drawing.Image)(resources.GetObject("NMaxPick.Image")));
            this.NMaxPick.Location = new System.Drawing.Point(311, 72);
            this.NMaxPick.Margin = new System.Windows.Forms.Padding(0);
            this.NMaxPick.Name = "NMaxPick";
            this.NMaxPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NMaxPick.Size = new System.Drawing.Size(23, 23);
            this.NMaxPick.TabIndex = 37;
            this.NMaxPick.TabStop = false;
            this.NMaxPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.NMaxPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.NMaxPick, "Poimi");
            this.NMaxPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // NMinPick
            // 
            this.NMinPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.NMinPick.AutoCheck = false;
            this.NMinPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NMinPick.FlatAppearance.BorderSize = 0;
            this.NMinPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NMinPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NMinPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.NMinPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NMinPick.Image = ((System.Drawing.Image)(resources.GetObject("NMinPick.Image")));
            this.NMinPick.Location = new System.Drawing.Point(161, 72);
            this.NMinPick.Margin = new System.Windows.Forms.Padding(0);
            this.NMinPick.Name = "NMinPick";
            this.NMinPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NMinPick.Size = new System.Drawing.Size(23, 23);
            this.NMinPick.TabIndex = 37;
            this.NMinPick.TabStop = false;
            this.NMinPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.NMinPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.NMinPick, "Poimi");
            this.NMinPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // CodePick
            // 
            this.CodePick.Appearance = System.Windows.Forms.Appearance.Button;
            this.CodePick.AutoCheck = false;
            this.CodePick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CodePick.Enabled = false;
            this.CodePick.FlatAppearance.BorderSize = 0;
            this.CodePick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.CodePick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.CodePick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.CodePick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CodePick.Image = ((System.Drawing.Image)(resources.GetObject("CodePick.Image")));
            this.CodePick.Location = new System.Drawing.Point(161, 48);
            this.CodePick.Margin = new System.Windows.Forms.Padding(0);
            this.CodePick.Name = "CodePick";
            this.CodePick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.CodePick.Size = new System.Drawing.Size(23, 23);
            this.CodePick.TabIndex = 37;
            this.CodePick.TabStop = false;
            this.CodePick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.CodePick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.CodePick, "Poimi");
            this.CodePick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // NumberMaxPick
            // 
            this.NumberMaxPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.NumberMaxPick.AutoCheck = false;
            this.NumberMaxPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberMaxPick.FlatAppearance.BorderSize = 0;
            this.NumberMaxPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NumberMaxPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NumberMaxPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.NumberMaxPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NumberMaxPick.Image = ((System.Drawing.Image)(resources.GetObject("NumberMaxPick.Image")));
            this.NumberMaxPick.Location = new System.Drawing.Point(311, 24);
            this.NumberMaxPick.Margin = new System.Windows.Forms.Padding(0);
            this.NumberMaxPick.Name = "NumberMaxPick";
            this.NumberMaxPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NumberMaxPick.Size = new System.Drawing.Size(23, 23);
            this.NumberMaxPick.TabIndex = 37;
            this.NumberMaxPick.TabStop = false;
            this.NumberMaxPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.NumberMaxPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.NumberMaxPick, "Poimi");
            this.NumberMaxPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // NumberMinPick
            // 
            this.NumberMinPick.Appearance = System.Windows.Forms.Appearance.Button;
            this.NumberMinPick.AutoCheck = false;
            this.NumberMinPick.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberMinPick.FlatAppearance.BorderSize = 0;
            this.NumberMinPick.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NumberMinPick.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NumberMinPick.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.NumberMinPick.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NumberMinPick.Image = ((System.Drawing.Image)(resources.GetObject("NumberMinPick.Image")));
            this.NumberMinPick.Location = new System.Drawing.Point(161, 24);
            this.NumberMinPick.Margin = new System.Windows.Forms.Padding(0);
            this.NumberMinPick.Name = "NumberMinPick";
            this.NumberMinPick.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NumberMinPick.Size = new System.Drawing.Size(23, 23);
            this.NumberMinPick.TabIndex = 37;
            this.NumberMinPick.TabStop = false;
            this.NumberMinPick.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.NumberMinPick.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.Tooltip.SetToolTip(this.NumberMinPick, "Poimi");
            this.NumberMinPick.Click += new System.EventHandler(this.Pick_Click);
            // 
            // EmptyConditions
            // 
            this.EmptyConditions.Appearance = System.Windows.Forms.Appearance.Button;
            this.EmptyConditions.AutoCheck = false;
            this.EmptyConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EmptyConditions.FlatAppearance.BorderSize = 0;
            this.EmptyConditions.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EmptyConditions.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EmptyConditions.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.EmptyConditions.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EmptyConditions.ForeColor = System.Drawing.SystemColors.ControlText;
            this.EmptyConditions.Image = ((System.Drawing.Image)(resources.GetObject("EmptyConditions.Image")));
            this.EmptyConditions.Location = new System.Drawing.Point(0, 208);
            this.EmptyConditions.Margin = new System.Windows.Forms.Padding(0);
            this.EmptyConditions.Name = "EmptyConditions";
            this.EmptyConditions.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.EmptyConditions.Size = new System.Drawing.Size(23, 23);
            this.EmptyConditions.TabIndex = 40;
            this.EmptyConditions.TabStop = false;
            this.Tooltip.SetToolTip(this.EmptyConditions, "Nollaa ehdot");
            this.EmptyConditions.Click += new System.EventHandler(this.EmptyConditions_Click);
            // 
            // ConditionPanel
            // 
            this.ConditionPanel.ColumnCount = 14;
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 31F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 105F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 71F));
            this.ConditionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 17F));
            this.ConditionPanel.Controls.Add(this.TitleShow, 12, 0);
            this.ConditionPanel.Controls.Add(this.SizeDots, 7, 14);
            this.ConditionPanel.Controls.Add(this.TitleMax, 8, 0);
            this.ConditionPanel.Controls.Add(this.ZDots, 7, 10);
            this.ConditionPanel.Controls.Add(this.TitleMin, 3, 0);
            this.ConditionPanel.Controls.Add(this.EDots, 7, 8);
            this.ConditionPanel.Controls.Add(this.NumberDots, 7, 2);
            this.ConditionPanel.Controls.Add(this.ZShow, 12, 10);
            this.ConditionPanel.Controls.Add(this.EShow, 12, 8);
            this.ConditionPanel.Controls.Add(this.CodeShow, 12, 4);
            this.ConditionPanel.Controls.Add(this.NumberShow, 12, 2);
            this.ConditionPanel.Controls.Add(this.SizeMax, 8, 14);
            this.ConditionPanel.Controls.Add(this.SizeMin, 3, 14);
            this.ConditionPanel.Controls.Add(this.ZMax, 8, 10);
            this.ConditionPanel.Controls.Add(this.ZMin, 3, 10);
            this.ConditionPanel.Controls.Add(this.EMax, 8, 8);
            this.ConditionPanel.Controls.Add(this.EMin, 3, 8);
            this.ConditionPanel.Controls.Add(this.NMax, 8, 6);
            this.ConditionPanel.Controls.Add(this.NMin, 3, 6);
            this.ConditionPanel.Controls.Add(this.Code, 3, 4);
            this.ConditionPanel.Controls.Add(this.NumberMax, 8, 2);
            this.ConditionPanel.Controls.Add(this.NumberMin, 3, 2);
            this.ConditionPanel.Controls.Add(this.CodeToggle, 8, 4);
            this.ConditionPanel.Controls.Add(this.SizeMinPick, 5, 14);
            this.ConditionPanel.Controls.Add(this.SymbolPick, 5, 12);
            this.ConditionPanel.Controls.Add(this.ZMaxPick, 10, 10);
            this.ConditionPanel.Controls.Add(this.ZMinPick, 5, 10);
            this.ConditionPanel.Controls.Add(this.EMaxPick, 10, 8);
            this.ConditionPanel.Controls.Add(this.EMinPick, 5, 8);
            this.ConditionPanel.Controls.Add(this.SizeMaxPick, 10, 14);
            this.ConditionPanel.Controls.Add(this.NMaxPick, 10, 6);
            this.ConditionPanel.Controls.Add(this.NMinPick, 5, 6);
            this.ConditionPanel.Controls.Add(this.CodePick, 5, 4);
            this.ConditionPanel.Controls.Add(this.NumberMaxPick, 10, 2);
            this.ConditionPanel.Controls.Add(this.NumberMinPick, 5, 2);
            this.ConditionPanel.Controls.Add(this.SizeTitle, 0, 14);
            this.ConditionPanel.Controls.Add(this.SymbolTitle, 0, 12);
            this.ConditionPanel.Controls.Add(this.ZTitle, 0, 10);
            this.ConditionPanel.Controls.Add(this.ETitle, 0, 8);
            this.ConditionPanel.Controls.Add(this.Symbol, 3, 12);
            this.ConditionPanel.Controls.Add(this.NTitle, 0, 6);
            this.ConditionPanel.Controls.Add(this.CodeTitle, 0, 4);
            this.ConditionPanel.Controls.Add(this.NumberTitle, 0, 2);
            this.ConditionPanel.Controls.Add(this.NShow, 12, 6);
            this.ConditionPanel.Controls.Add(this.NDots, 7, 6);
            this.ConditionPanel.Controls.Add(this.EmptyConditions, 0, 16);
            this.ConditionPanel.Location = new System.Drawing.Point(9, 14);
            this.ConditionPanel.Name = "ConditionPanel";
            this.ConditionPanel.RowCount = 18;
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 2F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.ConditionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.ConditionPanel.Size = new System.Drawing.Size(413, 236);
            this.ConditionPanel.TabIndex = 28;
            // 
            // TitleShow
            // 
            this.TitleShow.AutoSize = true;
            this.TitleShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleShow.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TitleShow.Location = new System.Drawing.Point(335, 0);
            this.TitleShow.Margin = new System.Windows.Forms.Padding(0);
            this.TitleShow.Name = "TitleShow";
            this.TitleShow.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.TitleShow.Size = new System.Drawing.Size(71, 23);
            this.TitleShow.TabIndex = 42;
            this.TitleShow.Text = "Näkyvyys";
            this.TitleShow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SizeDots
            // 
            this.SizeDots.AutoSize = true;
            this.SizeDots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeDots.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SizeDots.Location = new System.Drawing.Point(185, 169);
            this.SizeDots.Margin = new System.Windows.Forms.Padding(0);
            this.SizeDots.Name = "SizeDots";
            this.SizeDots.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SizeDots.Size = new System.Drawing.Size(20, 23);
            this.SizeDots.TabIndex = 37;
            this.SizeDots.Text = "...";
            this.SizeDots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TitleMax
            // 
            this.TitleMax.AutoSize = true;
            this.TitleMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleMax.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TitleMax.Location = new System.Drawing.Point(205, 0);
            this.TitleMax.Margin = new System.Windows.Forms.Padding(0);
            this.TitleMax.Name = "TitleMax";
            this.TitleMax.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.TitleMax.Size = new System.Drawing.Size(105, 23);
            this.TitleMax.TabIndex = 41;
            this.TitleMax.Text = "Päättyen";
            this.TitleMax.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ZDots
            // 
            this.ZDots.AutoSize = true;
            this.ZDots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZDots.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ZDots.Location = new System.Drawing.Point(185, 120);
            this.ZDots.Margin = new System.Windows.Forms.Padding(0);
            this.ZDots.Name = "ZDots";
            this.ZDots.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ZDots.Size = new System.Drawing.Size(20, 23);
            this.ZDots.TabIndex = 38;
            this.ZDots.Text = "...";
            this.ZDots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TitleMin
            // 
            this.TitleMin.AutoSize = true;
            this.TitleMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TitleMin.ForeColor = System.Drawing.SystemColors.GrayText;
            this.TitleMin.Location = new System.Drawing.Point(55, 0);
            this.TitleMin.Margin = new System.Windows.Forms.Padding(0);
            this.TitleMin.Name = "TitleMin";
            this.TitleMin.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.TitleMin.Size = new System.Drawing.Size(105, 23);
            this.TitleMin.TabIndex = 40;
            this.TitleMin.Text = "Alkaen";
            this.TitleMin.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // EDots
            // 
            this.EDots.AutoSize = true;
            this.EDots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EDots.ForeColor = System.Drawing.SystemColors.GrayText;
            this.EDots.Location = new System.Drawing.Point(185, 96);
            this.EDots.Margin = new System.Windows.Forms.Padding(0);
            this.EDots.Name = "EDots";
            this.EDots.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.EDots.Size = new System.Drawing.Size(20, 23);
            this.EDots.TabIndex = 38;
            this.EDots.Text = "...";
            this.EDots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // NumberDots
            // 
            this.NumberDots.AutoSize = true;
            this.NumberDots.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberDots.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NumberDots.Location = new System.Drawing.Point(185, 24);
            this.NumberDots.Margin = new System.Windows.Forms.Padding(0);
            this.NumberDots.Name = "NumberDots";
            this.NumberDots.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NumberDots.Size = new System.Drawing.Size(20, 23);
            this.NumberDots.TabIndex = 38;
            this.NumberDots.Text = "...";
            this.NumberDots.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ZShow
            // 
            this.ZShow.Appearance = System.Windows.Forms.Appearance.Button;
            this.ZShow.AutoCheck = false;
            this.ZShow.Checked = true;
            this.ZShow.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.ZShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZShow.FlatAppearance.BorderSize = 0;
            this.ZShow.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ZShow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ZShow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ZShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ZShow.Image = ((System.Drawing.Image)(resources.GetObject("ZShow.Image")));
            this.ZShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ZShow.Location = new System.Drawing.Point(335, 120);
            this.ZShow.Margin = new System.Windows.Forms.Padding(0);
            this.ZShow.Name = "ZShow";
            this.ZShow.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ZShow.Size = new System.Drawing.Size(71, 23);
            this.ZShow.TabIndex = 19;
            this.ZShow.TabStop = false;
            this.ZShow.Text = "      Kaikki";
            this.ZShow.ThreeState = true;
            this.ZShow.Click += new System.EventHandler(this.Show_Click);
            // 
            // EShow
            // 
            this.EShow.Appearance = System.Windows.Forms.Appearance.Button;
            this.EShow.AutoCheck = false;
            this.EShow.Checked = true;
            this.EShow.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.EShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EShow.FlatAppearance.BorderSize = 0;
            this.EShow.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EShow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.EShow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.EShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EShow.Image = ((System.Drawing.Image)(resources.GetObject("EShow.Image")));
            this.EShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.EShow.Location = new System.Drawing.Point(335, 96);
            this.EShow.Margin = new System.Windows.Forms.Padding(0);
            this.EShow.Name = "EShow";
            this.EShow.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.EShow.Size = new System.Drawing.Size(71, 23);
            this.EShow.TabIndex = 16;
            this.EShow.TabStop = false;
            this.EShow.Text = "      Kaikki";
            this.EShow.ThreeState = true;
            this.EShow.Click += new System.EventHandler(this.Show_Click);
            // 
            // CodeShow
            // 
            this.CodeShow.Appearance = System.Windows.Forms.Appearance.Button;
            this.CodeShow.AutoCheck = false;
            this.CodeShow.Checked = true;
            this.CodeShow.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.CodeShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CodeShow.FlatAppearance.BorderSize = 0;
            this.CodeShow.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.CodeShow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.CodeShow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.CodeShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CodeShow.Image = ((System.Drawing.Image)(resources.GetObject("CodeShow.Image")));
            this.CodeShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CodeShow.Location = new System.Drawing.Point(335, 48);
            this.CodeShow.Margin = new System.Windows.Forms.Padding(0);
            this.CodeShow.Name = "CodeShow";
            this.CodeShow.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.CodeShow.Size = new System.Drawing.Size(71, 23);
            this.CodeShow.TabIndex = 10;
            this.CodeShow.TabStop = false;
            this.CodeShow.Text = "      Kaikki";
            this.CodeShow.ThreeState = true;
            this.CodeShow.Click += new System.EventHandler(this.Show_Click);
            // 
            // NumberShow
            // 
            this.NumberShow.Appearance = System.Windows.Forms.Appearance.Button;
            this.NumberShow.AutoCheck = false;
            this.NumberShow.Checked = true;
            this.NumberShow.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.NumberShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberShow.FlatAppearance.BorderSize = 0;
            this.NumberShow.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NumberShow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NumberShow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.NumberShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NumberShow.Image = ((System.Drawing.Image)(resources.GetObject("NumberShow.Image")));
            this.NumberShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NumberShow.Location = new System.Drawing.Point(335, 24);
            this.NumberShow.Margin = new System.Windows.Forms.Padding(0);
            this.NumberShow.Name = "NumberShow";
            this.NumberShow.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NumberShow.Size = new System.Drawing.Size(71, 23);
            this.NumberShow.TabIndex = 7;
            this.NumberShow.TabStop = false;
            this.NumberShow.Text = "      Kaikki";
            this.NumberShow.ThreeState = true;
            this.NumberShow.Click += new System.EventHandler(this.Show_Click);
            // 
            // SizeMax
            // 
            this.SizeMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeMax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SizeMax.Location = new System.Drawing.Point(205, 169);
            this.SizeMax.Margin = new System.Windows.Forms.Padding(0);
            this.SizeMax.Name = "SizeMax";
            this.SizeMax.Size = new System.Drawing.Size(105, 23);
            this.SizeMax.TabIndex = 22;
            this.SizeMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SizeMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.SizeMax.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.SizeMax.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // SizeMin
            // 
            this.SizeMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeMin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.SizeMin.Location = new System.Drawing.Point(55, 169);
            this.SizeMin.Margin = new System.Windows.Forms.Padding(0);
            this.SizeMin.Name = "SizeMin";
            this.SizeMin.Size = new System.Drawing.Size(105, 23);
            this.SizeMin.TabIndex = 21;
            this.SizeMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.SizeMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.SizeMin.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.SizeMin.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // ZMax
            // 
            this.ZMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZMax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ZMax.Location = new System.Drawing.Point(205, 120);
            this.ZMax.Margin = new System.Windows.Forms.Padding(0);
            this.ZMax.Name = "ZMax";
            this.ZMax.Size = new System.Drawing.Size(105, 23);
            this.ZMax.TabIndex = 18;
            this.ZMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ZMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.ZMax.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.ZMax.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // ZMin
            // 
            this.ZMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZMin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.ZMin.Location = new System.Drawing.Point(55, 120);
            this.ZMin.Margin = new System.Windows.Forms.Padding(0);
            this.ZMin.Name = "ZMin";
            this.ZMin.Size = new System.Drawing.Size(105, 23);
            this.ZMin.TabIndex = 17;
            this.ZMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ZMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.ZMin.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.ZMin.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // EMax
            // 
            this.EMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EMax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.EMax.Location = new System.Drawing.Point(205, 96);
            this.EMax.Margin = new System.Windows.Forms.Padding(0);
            this.EMax.Name = "EMax";
            this.EMax.Size = new System.Drawing.Size(105, 23);
            this.EMax.TabIndex = 15;
            this.EMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.EMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.EMax.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.EMax.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // EMin
            // 
            this.EMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.EMin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.EMin.Location = new System.Drawing.Point(55, 96);
            this.EMin.Margin = new System.Windows.Forms.Padding(0);
            this.EMin.Name = "EMin";
            this.EMin.Size = new System.Drawing.Size(105, 23);
            this.EMin.TabIndex = 14;
            this.EMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.EMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.EMin.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.EMin.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // NMax
            // 
            this.NMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NMax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NMax.Location = new System.Drawing.Point(205, 72);
            this.NMax.Margin = new System.Windows.Forms.Padding(0);
            this.NMax.Name = "NMax";
            this.NMax.Size = new System.Drawing.Size(105, 23);
            this.NMax.TabIndex = 12;
            this.NMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.NMax.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.NMax.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // NMin
            // 
            this.NMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NMin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NMin.Location = new System.Drawing.Point(55, 72);
            this.NMin.Margin = new System.Windows.Forms.Padding(0);
            this.NMin.Name = "NMin";
            this.NMin.Size = new System.Drawing.Size(105, 23);
            this.NMin.TabIndex = 11;
            this.NMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.NMin.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.NMin.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // Code
            // 
            this.Code.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Code.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Code.Enabled = false;
            this.Code.ForeColor = System.Drawing.SystemColors.WindowText;
            this.Code.Location = new System.Drawing.Point(55, 48);
            this.Code.Margin = new System.Windows.Forms.Padding(0);
            this.Code.Name = "Code";
            this.Code.Size = new System.Drawing.Size(105, 23);
            this.Code.TabIndex = 8;
            this.Code.SelectedIndexChanged += new System.EventHandler(this.Code_SelectedIndexChanged);
            // 
            // NumberMax
            // 
            this.NumberMax.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberMax.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NumberMax.Location = new System.Drawing.Point(205, 24);
            this.NumberMax.Margin = new System.Windows.Forms.Padding(0);
            this.NumberMax.Name = "NumberMax";
            this.NumberMax.Size = new System.Drawing.Size(105, 23);
            this.NumberMax.TabIndex = 6;
            this.NumberMax.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberMax.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.NumberMax.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.NumberMax.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // NumberMin
            // 
            this.NumberMin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NumberMin.ForeColor = System.Drawing.SystemColors.WindowText;
            this.NumberMin.Location = new System.Drawing.Point(55, 24);
            this.NumberMin.Margin = new System.Windows.Forms.Padding(0);
            this.NumberMin.Name = "NumberMin";
            this.NumberMin.Size = new System.Drawing.Size(105, 23);
            this.NumberMin.TabIndex = 5;
            this.NumberMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.NumberMin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Value_KeyDown);
            this.NumberMin.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.Value_PreviewKeyDown);
            this.NumberMin.Validating += new System.ComponentModel.CancelEventHandler(this.Value_Validating);
            // 
            // CodeToggle
            // 
            this.CodeToggle.Appearance = System.Windows.Forms.Appearance.Button;
            this.CodeToggle.AutoCheck = false;
            this.CodeToggle.Checked = true;
            this.CodeToggle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.CodeToggle.FlatAppearance.BorderSize = 0;
            this.CodeToggle.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.CodeToggle.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.CodeToggle.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.CodeToggle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CodeToggle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.CodeToggle.Location = new System.Drawing.Point(205, 48);
            this.CodeToggle.Margin = new System.Windows.Forms.Padding(0);
            this.CodeToggle.Name = "CodeToggle";
            this.CodeToggle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.CodeToggle.Size = new System.Drawing.Size(105, 23);
            this.CodeToggle.TabIndex = 9;
            this.CodeToggle.TabStop = false;
            this.CodeToggle.Text = "Ei koodia";
            this.CodeToggle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CodeToggle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.CodeToggle.Click += new System.EventHandler(this.CodeToggle_Click);
            // 
            // SizeTitle
            // 
            this.SizeTitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.SizeTitle, 2);
            this.SizeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SizeTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SizeTitle.Location = new System.Drawing.Point(0, 169);
            this.SizeTitle.Margin = new System.Windows.Forms.Padding(0);
            this.SizeTitle.Name = "SizeTitle";
            this.SizeTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SizeTitle.Size = new System.Drawing.Size(54, 23);
            this.SizeTitle.TabIndex = 37;
            this.SizeTitle.Text = "Koko";
            this.SizeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SymbolTitle
            // 
            this.SymbolTitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.SymbolTitle, 2);
            this.SymbolTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SymbolTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SymbolTitle.Location = new System.Drawing.Point(0, 144);
            this.SymbolTitle.Margin = new System.Windows.Forms.Padding(0);
            this.SymbolTitle.Name = "SymbolTitle";
            this.SymbolTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SymbolTitle.Size = new System.Drawing.Size(54, 23);
            this.SymbolTitle.TabIndex = 37;
            this.SymbolTitle.Text = "Symboli";
            this.SymbolTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ZTitle
            // 
            this.ZTitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.ZTitle, 2);
            this.ZTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ZTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ZTitle.Location = new System.Drawing.Point(0, 120);
            this.ZTitle.Margin = new System.Windows.Forms.Padding(0);
            this.ZTitle.Name = "ZTitle";
            this.ZTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ZTitle.Size = new System.Drawing.Size(54, 23);
            this.ZTitle.TabIndex = 37;
            this.ZTitle.Text = "Z";
            this.ZTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ETitle
            // 
            this.ETitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.ETitle, 2);
            this.ETitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ETitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ETitle.Location = new System.Drawing.Point(0, 96);
            this.ETitle.Margin = new System.Windows.Forms.Padding(0);
            this.ETitle.Name = "ETitle";
            this.ETitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ETitle.Size = new System.Drawing.Size(54, 23);
            this.ETitle.TabIndex = 37;
            this.ETitle.Text = "E";
            this.ETitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // Symbol
            // 
            this.Symbol.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Symbol.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.Symbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Symbol.FormattingEnabled = true;
            this.Symbol.ImageList = this.SymbolImages;
            this.Symbol.Items.AddRange(new object[] {
            "Kaikki",
            "Piste",
            "Tähtäin",
            "Ylävasen",
            "Yläoikea",
            "Alaoikea",
            "Alavasen",
            "Korko",
            "Ristiympyrä",
            "Risti",
            "Ympyrä",
            "Pieni risti"});
            this.Symbol.Location = new System.Drawing.Point(55, 144);
            this.Symbol.Margin = new System.Windows.Forms.Padding(0);
            this.Symbol.MaxDropDownItems = 11;
            this.Symbol.Name = "Symbol";
            this.Symbol.Size = new System.Drawing.Size(105, 24);
            this.Symbol.TabIndex = 20;
            this.Symbol.SelectedIndexChanged += new System.EventHandler(this.Symbol_SelectedIndexChanged);
            // 
            // SymbolImages
            // 
            this.SymbolImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("SymbolImages.ImageStream")));
            this.SymbolImages.TransparentColor = System.Drawing.Color.Transparent;
            this.SymbolImages.Images.SetKeyName(0, "Null.png");
            this.SymbolImages.Images.SetKeyName(1, "SymbolPoint.png");
            this.SymbolImages.Images.SetKeyName(2, "SymbolAim.png");
            this.SymbolImages.Images.SetKeyName(3, "SymbolUL.png");
            this.SymbolImages.Images.SetKeyName(4, "SymbolUR.png");
            this.SymbolImages.Images.SetKeyName(5, "SymbolLR.png");
            this.SymbolImages.Images.SetKeyName(6, "SymbolLL.png");
            this.SymbolImages.Images.SetKeyName(7, "SymbolLevel.png");
            this.SymbolImages.Images.SetKeyName(8, "SymbolCP.png");
            this.SymbolImages.Images.SetKeyName(9, "SymbolP.png");
            this.SymbolImages.Images.SetKeyName(10, "SymbolC.png");
            this.SymbolImages.Images.SetKeyName(11, "SymbolP2.png");
            // 
            // NTitle
            // 
            this.NTitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.NTitle, 2);
            this.NTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.NTitle.Location = new System.Drawing.Point(0, 72);
            this.NTitle.Margin = new System.Windows.Forms.Padding(0);
            this.NTitle.Name = "NTitle";
            this.NTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NTitle.Size = new System.Drawing.Size(54, 23);
            this.NTitle.TabIndex = 37;
            this.NTitle.Text = "N";
            this.NTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // CodeTitle
            // 
            this.CodeTitle.AutoSize = true;
            this.ConditionPanel.SetColumnSpan(this.CodeTitle, 2);
            this.CodeTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CodeTitle.ForeColor = System.Drawing.SystemColors.GrayText;
            this.CodeTitle.Location = new System.Drawing.Point(0, 48);
            this.CodeTitle.Margin = new System.Windows.Forms.Padding(0);
            this.CodeTitle.Name = "CodeTitle";
            this.CodeTitle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.CodeTitle.Size = new System.Drawing.Size(54, 23);
            this.CodeTitle.TabIndex = 37;
            this.CodeTitle.Text = "Koodi";
            this.CodeTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // NShow
            // 
            this.NShow.Appearance = System.Windows.Forms.Appearance.Button;
            this.NShow.AutoCheck = false;
            this.NShow.Checked = true;
            this.NShow.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.NShow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.NShow.FlatAppearance.BorderSize = 0;
            this.NShow.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NShow.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.NShow.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.NShow.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.NShow.Image = ((System.Drawing.Image)(resources.GetObject("NShow.Image")));
            this.NShow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.NShow.Location = new System.Drawing.Point(335, 72);
            this.NShow.Margin = new System.Windows.Forms.Padding(0);
            this.NShow.Name = "NShow";
            this.NShow.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.NShow.Size = new System.Drawing.Size(71, 23);
            this.NShow.TabIndex = 13;
            this.NShow.TabStop = false;
            this.NShow.Text = "      Kaikki";
            this.NShow.ThreeState = true;
            this.NShow.Click += new System.EventHandler(this.Show_Click);
            // 
            // SelectionPanel
            // 
            this.SelectionPanel.ColumnCount = 6;
            this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 127F));
            this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 139F));
            this.SelectionPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.SelectionPanel.Controls.Add(this.UpdateHitsButton, 0, 0);
            this.SelectionPanel.Controls.Add(this.FilterLabel, 4, 4);
            this.SelectionPanel.Controls.Add(this.ReleaseLabel, 2, 4);
            this.SelectionPanel.Controls.Add(this.SelectLabel, 0, 4);
            this.SelectionPanel.Controls.Add(this.SelectedTitle, 2, 0);
            this.SelectionPanel.Controls.Add(this.SelectedTotal, 4, 0);
            this.SelectionPanel.Controls.Add(this.SelectButton, 0, 2);
            this.SelectionPanel.Controls.Add(this.FilterButton, 4, 2);
            this.SelectionPanel.Controls.Add(this.ReleaseButton, 2, 2);
            this.SelectionPanel.Location = new System.Drawing.Point(8, 20);
            this.SelectionPanel.Name = "SelectionPanel";
            this.SelectionPanel.RowCount = 6;
            this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
            this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.SelectionPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.SelectionPanel.Size = new System.Drawing.Size(413, 94);
            this.SelectionPanel.TabIndex = 37;
            // 
            // UpdateHitsButton
            // 
            this.UpdateHitsButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.UpdateHitsButton.AutoCheck = false;
            this.UpdateHitsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UpdateHitsButton.FlatAppearance.BorderSize = 0;
            this.UpdateHitsButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.UpdateHitsButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.UpdateHitsButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.UpdateHitsButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateHitsButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.UpdateHitsButton.Image = ((System.Drawing.Image)(resources.GetObject("UpdateHitsButton.Image")));
            this.UpdateHitsButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.UpdateHitsButton.Location = new System.Drawing.Point(0, 0);
            this.UpdateHitsButton.Margin = new System.Windows.Forms.Padding(0);
            this.UpdateHitsButton.Name = "UpdateHitsButton";
            this.UpdateHitsButton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.UpdateHitsButton.Size = new System.Drawing.Size(127, 23);
            this.UpdateHitsButton.TabIndex = 40;
            this.UpdateHitsButton.TabStop = false;
            this.UpdateHitsButton.Text = "      Laske osumat";
            this.UpdateHitsButton.Click += new System.EventHandler(this.UpdateHitsButton_Click);
            // 
            // FilterLabel
            // 
            this.FilterLabel.AutoSize = true;
            this.FilterLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.FilterLabel.Location = new System.Drawing.Point(268, 63);
            this.FilterLabel.Margin = new System.Windows.Forms.Padding(0);
            this.FilterLabel.Name = "FilterLabel";
            this.FilterLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.FilterLabel.Size = new System.Drawing.Size(139, 23);
            this.FilterLabel.TabIndex = 42;
            this.FilterLabel.Text = "( )";
            this.FilterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ReleaseLabel
            // 
            this.ReleaseLabel.AutoSize = true;
            this.ReleaseLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReleaseLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ReleaseLabel.Location = new System.Drawing.Point(128, 63);
            this.ReleaseLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ReleaseLabel.Name = "ReleaseLabel";
            this.ReleaseLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ReleaseLabel.Size = new System.Drawing.Size(139, 23);
            this.ReleaseLabel.TabIndex = 42;
            this.ReleaseLabel.Text = "( )";
            this.ReleaseLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SelectLabel
            // 
            this.SelectLabel.AutoSize = true;
            this.SelectLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectLabel.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SelectLabel.Location = new System.Drawing.Point(0, 63);
            this.SelectLabel.Margin = new System.Windows.Forms.Padding(0);
            this.SelectLabel.Name = "SelectLabel";
            this.SelectLabel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SelectLabel.Size = new System.Drawing.Size(127, 23);
            this.SelectLabel.TabIndex = 41;
            this.SelectLabel.Text = "( )";
            this.SelectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // SelectedTotal
            // 
            this.SelectedTotal.AutoSize = true;
            this.SelectedTotal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectedTotal.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SelectedTotal.Location = new System.Drawing.Point(268, 0);
            this.SelectedTotal.Margin = new System.Windows.Forms.Padding(0);
            this.SelectedTotal.Name = "SelectedTotal";
            this.SelectedTotal.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SelectedTotal.Size = new System.Drawing.Size(139, 23);
            this.SelectedTotal.TabIndex = 40;
            this.SelectedTotal.Text = " /";
            this.SelectedTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // SelectButton
            // 
            this.SelectButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.SelectButton.AutoCheck = false;
            this.SelectButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelectButton.FlatAppearance.BorderSize = 0;
            this.SelectButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SelectButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.SelectButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.SelectButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.SelectButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.SelectButton.Image = ((System.Drawing.Image)(resources.GetObject("SelectButton.Image")));
            this.SelectButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.SelectButton.Location = new System.Drawing.Point(0, 39);
            this.SelectButton.Margin = new System.Windows.Forms.Padding(0);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.SelectButton.Size = new System.Drawing.Size(127, 23);
            this.SelectButton.TabIndex = 31;
            this.SelectButton.TabStop = false;
            this.SelectButton.Text = "      Lisää valintaan";
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // FilterButton
            // 
            this.FilterButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.FilterButton.AutoCheck = false;
            this.FilterButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterButton.FlatAppearance.BorderSize = 0;
            this.FilterButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FilterButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.FilterButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.FilterButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FilterButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FilterButton.Image = ((System.Drawing.Image)(resources.GetObject("FilterButton.Image")));
            this.FilterButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FilterButton.Location = new System.Drawing.Point(268, 39);
            this.FilterButton.Margin = new System.Windows.Forms.Padding(0);
            this.FilterButton.Name = "FilterButton";
            this.FilterButton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.FilterButton.Size = new System.Drawing.Size(139, 23);
            this.FilterButton.TabIndex = 33;
            this.FilterButton.TabStop = false;
            this.FilterButton.Text = "      Suodata valintaa";
            this.FilterButton.Click += new System.EventHandler(this.FilterButton_Click);
            // 
            // ReleaseButton
            // 
            this.ReleaseButton.Appearance = System.Windows.Forms.Appearance.Button;
            this.ReleaseButton.AutoCheck = false;
            this.ReleaseButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ReleaseButton.FlatAppearance.BorderSize = 0;
            this.ReleaseButton.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ReleaseButton.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(205)))), ((int)(((byte)(225)))));
            this.ReleaseButton.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(240)))));
            this.ReleaseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ReleaseButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ReleaseButton.Image = ((System.Drawing.Image)(resources.GetObject("ReleaseButton.Image")));
            this.ReleaseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ReleaseButton.Location = new System.Drawing.Point(128, 39);
            this.ReleaseButton.Margin = new System.Windows.Forms.Padding(0);
            this.ReleaseButton.Name = "ReleaseButton";
            this.ReleaseButton.Padding = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.ReleaseButton.Size = new System.Drawing.Size(139, 23);
            this.ReleaseButton.TabIndex = 32;
            this.ReleaseButton.TabStop = false;
            this.ReleaseButton.Text = "      Poista valinnasta";
            this.ReleaseButton.Click += new System.EventHandler(this.ReleaseButton_Click);
            // 
            // ConditionBox
            // 
            this.ConditionBox.Controls.Add(this.ConditionPanel);
            this.ConditionBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.ConditionBox.Location = new System.Drawing.Point(16, 13);
            this.ConditionBox.Name = "ConditionBox";
            this.ConditionBox.Size = new System.Drawing.Size(424, 254);
            this.ConditionBox.TabIndex = 38;
            this.ConditionBox.TabStop = false;
            this.ConditionBox.Text = "Ehdot";
            // 
            // SelectionBox
            // 
            this.SelectionBox.Controls.Add(this.SelectionPanel);
            this.SelectionBox.ForeColor = System.Drawing.SystemColors.GrayText;
            this.SelectionBox.Location = new System.Drawing.Point(16, 279);
            this.SelectionBox.Name = "SelectionBox";
            this.SelectionBox.Size = new System.Drawing.Size(424, 121);
            this.SelectionBox.TabIndex = 39;
            this.SelectionBox.TabStop = false;
            this.SelectionBox.Text = "Valinnat";
            // 
            // SelectPointsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.CloseButton;
            this.ClientSize = new System.Drawing.Size(456, 454);
            this.Controls.Add(this.SelectionBox);
            this.Controls.Add(this.ConditionBox);
            this.Controls.Add(this.CloseButton);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectPointsDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Valitse mittapisteitä";
            this.ConditionPanel.ResumeLayout(false);
            this.ConditionPanel.PerformLayout();
            this.SelectionPanel.ResumeLayout(false);
            this.SelectionPanel.PerformLayout();
            this.ConditionBox.ResumeLayout(false);
            this.SelectionBox.ResumeLayout(false);
            this.ResumeLayout(false);

    }
  }
}
