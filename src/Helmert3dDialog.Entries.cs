/*
 * Handles the coordinate entries of a dialog that fits a 3D transform between two point sets,
 * called A and B. Each pair has north, east and Z boxes. Every validation reparses all thirty
 * boxes into the a…/b… fields and builds point arrays for the first `points` rows (3 to 5). It
 * passes them to CoordinateSystems.Helmert3DMatrix and shows the per-point residuals, the scale
 * factor and the button states. Each box's Tag holds its last accepted text, and the shared
 * `changed` flag tracks edits against the set last loaded from the "Helmert3d" settings. Pick
 * buttons store a row number in `pick` and close the form; the Show4/Show5 toggles change
 * `points`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.ActionUtilities;
using VectorDraw.Professional.PrdComboBoxes;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdSnaps;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using VectorDraw.Professional.PrdComponents;

namespace mm {
internal partial class Helmert3dDialog : Form
{
	/// <summary>
	/// Shared Validating handler for all coordinate boxes, also called directly with a null sender
	/// to check everything at once. With a null sender, any box that fails to parse cancels. With a
	/// box as sender, only that box's result can cancel, and only that box is reformatted and
	/// tagged. The other boxes are still reparsed into their fields, so the fit below always uses
	/// the current text.
	/// </summary>
	private void Value_Validating(object sender, CancelEventArgs e)
	{
		Control ctl = sender as Control;
		// The document is handed to every NumberValidate call below for parsing the typed text.
		vdDocument doc = master.Document;

		bool success;
		// This block repeats for all thirty boxes. The parse result is written to the matching
		// field whatever the sender. Cancel is combined with |=, so a later successful box never
		// clears an earlier failure.
		success = Utility.NumberValidate(doc, A1N.Text, out a1n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A1N) {
			e.Cancel |= !success;
		}
		if (success && sender == A1N) {
			// The accepted value is rewritten in the program's number format. It is then compared
			// with the previous Tag, so `changed` is only raised when the formatted text really
			// differs. The Tag is then updated, which is the text Escape restores.
			A1N.Text = Utility.NumberFormat(master, a1n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A1N.Tag.ToString(), A1N.Text);
			A1N.Tag = A1N.Text;
		}
		success = Utility.NumberValidate(doc, A1E.Text, out a1e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A1E) {
			e.Cancel |= !success;
		}
		if (success && sender == A1E) {
			A1E.Text = Utility.NumberFormat(master, a1e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A1E.Tag.ToString(), A1E.Text);
			A1E.Tag = A1E.Text;
		}
		success = Utility.NumberValidate(doc, A1Z.Text, out a1z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A1Z) {
			e.Cancel |= !success;
		}
		if (success && sender == A1Z) {
			A1Z.Text = Utility.NumberFormat(master, a1z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A1Z.Tag.ToString(), A1Z.Text);
			A1Z.Tag = A1Z.Text;
		}
		success = Utility.NumberValidate(doc, B1N.Text, out b1n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B1N) {
			e.Cancel |= !success;
		}
		if (success && sender == B1N) {
			B1N.Text = Utility.NumberFormat(master, b1n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B1N.Tag.ToString(), B1N.Text);
			B1N.Tag = B1N.Text;
		}
		success = Utility.NumberValidate(doc, B1E.Text, out b1e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B1E) {
			e.Cancel |= !success;
		}
		if (success && sender == B1E) {
			B1E.Text = Utility.NumberFormat(master, b1e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B1E.Tag.ToString(), B1E.Text);
			B1E.Tag = B1E.Text;
		}
		success = Utility.NumberValidate(doc, B1Z.Text, out b1z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B1Z) {
			e.Cancel |= !success;
		}
		if (success && sender == B1Z) {
			B1Z.Text = Utility.NumberFormat(master, b1z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B1Z.Tag.ToString(), B1Z.Text);
			B1Z.Tag = B1Z.Text;
		}

		// Second point pair, same pattern as above.
		success = Utility.NumberValidate(doc, A2N.Text, out a2n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A2N) {
			e.Cancel |= !success;
		}
		if (success && sender == A2N) {
			A2N.Text = Utility.NumberFormat(master, a2n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A2N.Tag.ToString(), A2N.Text);
			A2N.Tag = A2N.Text;
		}
		success = Utility.NumberValidate(doc, A2E.Text, out a2e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A2E) {
			e.Cancel |= !success;
		}
		if (success && sender == A2E) {
			A2E.Text = Utility.NumberFormat(master, a2e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A2E.Tag.ToString(), A2E.Text);
			A2E.Tag = A2E.Text;
		}
		success = Utility.NumberValidate(doc, A2Z.Text, out a2z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A2Z) {
			e.Cancel |= !success;
		}
		if (success && sender == A2Z) {
			A2Z.Text = Utility.NumberFormat(master, a2z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A2Z.Tag.ToString(), A2Z.Text);
			A2Z.Tag = A2Z.Text;
		}
		success = Utility.NumberValidate(doc, B2N.Text, out b2n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B2N) {
			e.Cancel |= !success;
		}
		if (success && sender == B2N) {
			B2N.Text = Utility.NumberFormat(master, b2n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B2N.Tag.ToString(), B2N.Text);
			B2N.Tag = B2N.Text;
		}
		success = Utility.NumberValidate(doc, B2E.Text, out b2e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B2E) {
			e.Cancel |= !success;
		}
		if (success && sender == B2E) {
			B2E.Text = Utility.NumberFormat(master, b2e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B2E.Tag.ToString(), B2E.Text);
			B2E.Tag = B2E.Text;
		}
		success = Utility.NumberValidate(doc, B2Z.Text, out b2z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B2Z) {
			e.Cancel |= !success;
		}
		if (success && sender == B2Z) {
			B2Z.Text = Utility.NumberFormat(master, b2z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B2Z.Tag.ToString(), B2Z.Text);
			B2Z.Tag = B2Z.Text;
		}

		// Third point pair, the last one always used by the fit.
		success = Utility.NumberValidate(doc, A3N.Text, out a3n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A3N) {
			e.Cancel |= !success;
		}
		if (success && sender == A3N) {
			A3N.Text = Utility.NumberFormat(master, a3n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A3N.Tag.ToString(), A3N.Text);
			A3N.Tag = A3N.Text;
		}
		success = Utility.NumberValidate(doc, A3E.Text, out a3e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A3E) {
			e.Cancel |= !success;
		}
		if (success && sender == A3E) {
			A3E.Text = Utility.NumberFormat(master, a3e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A3E.Tag.ToString(), A3E.Text);
			A3E.Tag = A3E.Text;
		}
		success = Utility.NumberValidate(doc, A3Z.Text, out a3z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A3Z) {
			e.Cancel |= !success;
		}
		if (success && sender == A3Z) {
			A3Z.Text = Utility.NumberFormat(master, a3z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A3Z.Tag.ToString(), A3Z.Text);
			A3Z.Tag = A3Z.Text;
		}
		success = Utility.NumberValidate(doc, B3N.Text, out b3n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B3N) {
			e.Cancel |= !success;
		}
		if (success && sender == B3N) {
			B3N.Text = Utility.NumberFormat(master, b3n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B3N.Tag.ToString(), B3N.Text);
			B3N.Tag = B3N.Text;
		}
		success = Utility.NumberValidate(doc, B3E.Text, out b3e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B3E) {
			e.Cancel |= !success;
		}
		if (success && sender == B3E) {
			B3E.Text = Utility.NumberFormat(master, b3e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B3E.Tag.ToString(), B3E.Text);
			B3E.Tag = B3E.Text;
		}
		success = Utility.NumberValidate(doc, B3Z.Text, out b3z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B3Z) {
			e.Cancel |= !success;
		}
		if (success && sender == B3Z) {
			B3Z.Text = Utility.NumberFormat(master, b3z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B3Z.Tag.ToString(), B3Z.Text);
			B3Z.Tag = B3Z.Text;
		}

		// Fourth pair. It is parsed and checked even when `points` is 3, so with a null sender a
		// bad text here still cancels.
		success = Utility.NumberValidate(doc, A4N.Text, out a4n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A4N) {
			e.Cancel |= !success;
		}
		if (success && sender == A4N) {
			A4N.Text = Utility.NumberFormat(master, a4n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A4N.Tag.ToString(), A4N.Text);
			A4N.Tag = A4N.Text;
		}
		success = Utility.NumberValidate(doc, A4E.Text, out a4e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A4E) {
			e.Cancel |= !success;
		}
		if (success && sender == A4E) {
			A4E.Text = Utility.NumberFormat(master, a4e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A4E.Tag.ToString(), A4E.Text);
			A4E.Tag = A4E.Text;
		}
		success = Utility.NumberValidate(doc, A4Z.Text, out a4z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A4Z) {
			e.Cancel |= !success;
		}
		if (success && sender == A4Z) {
			A4Z.Text = Utility.NumberFormat(master, a4z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A4Z.Tag.ToString(), A4Z.Text);
			A4Z.Tag = A4Z.Text;
		}
		success = Utility.NumberValidate(doc, B4N.Text, out b4n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B4N) {
			e.Cancel |= !success;
		}
		if (success && sender == B4N) {
			B4N.Text = Utility.NumberFormat(master, b4n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B4N.Tag.ToString(), B4N.Text);
			B4N.Tag = B4N.Text;
		}
		success = Utility.NumberValidate(doc, B4E.Text, out b4e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B4E) {
			e.Cancel |= !success;
		}
		if (success && sender == B4E) {
			B4E.Text = Utility.NumberFormat(master, b4e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B4E.Tag.ToString(), B4E.Text);
			B4E.Tag = B4E.Text;
		}
		success = Utility.NumberValidate(doc, B4Z.Text, out b4z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B4Z) {
			e.Cancel |= !success;
		}
		if (success && sender == B4Z) {
			B4Z.Text = Utility.NumberFormat(master, b4z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B4Z.Tag.ToString(), B4Z.Text);
			B4Z.Tag = B4Z.Text;
		}

		// Fifth pair, handled like the fourth whether or not it is shown.
		success = Utility.NumberValidate(doc, A5N.Text, out a5n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A5N) {
			e.Cancel |= !success;
		}
		if (success && sender == A5N) {
			A5N.Text = Utility.NumberFormat(master, a5n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A5N.Tag.ToString(), A5N.Text);
			A5N.Tag = A5N.Text;
		}
		success = Utility.NumberValidate(doc, A5E.Text, out a5e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A5E) {
			e.Cancel |= !success;
		}
		if (success && sender == A5E) {
			A5E.Text = Utility.NumberFormat(master, a5e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A5E.Tag.ToString(), A5E.Text);
			A5E.Tag = A5E.Text;
		}
		success = Utility.NumberValidate(doc, A5Z.Text, out a5z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == A5Z) {
			e.Cancel |= !success;
		}
		if (success && sender == A5Z) {
			A5Z.Text = Utility.NumberFormat(master, a5z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(A5Z.Tag.ToString(), A5Z.Text);
			A5Z.Tag = A5Z.Text;
		}
		success = Utility.NumberValidate(doc, B5N.Text, out b5n, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B5N) {
			e.Cancel |= !success;
		}
		if (success && sender == B5N) {
			B5N.Text = Utility.NumberFormat(master, b5n, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B5N.Tag.ToString(), B5N.Text);
			B5N.Tag = B5N.Text;
		}
		success = Utility.NumberValidate(doc, B5E.Text, out b5e, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B5E) {
			e.Cancel |= !success;
		}
		if (success && sender == B5E) {
			B5E.Text = Utility.NumberFormat(master, b5e, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B5E.Tag.ToString(), B5E.Text);
			B5E.Tag = B5E.Text;
		}
		success = Utility.NumberValidate(doc, B5Z.Text, out b5z, double.NaN, Utility.NumberUnit.m, false);
		if (sender == null || sender == B5Z) {
			e.Cancel |= !success;
		}
		if (success && sender == B5Z) {
			B5Z.Text = Utility.NumberFormat(master, b5z, Utility.NumberUnit.m);
			changed |= !Utility.StringEqual(B5Z.Tag.ToString(), B5Z.Text);
			B5Z.Tag = B5Z.Text;
		}

		// `error` receives one residual per point from Helmert3DMatrix. Any exception during point
		// building or fitting leaves it as five NaN values, so the display code below can index up
		// to 4.
		double[] error = null;
		try {
			// Points are built with east as the first coordinate and north as the second, the
			// reverse of the on-screen N, E order.
			gPoint P1 = new gPoint(a1e, a1n, a1z);
			gPoint Q1 = new gPoint(b1e, b1n, b1z);
			gPoint P2 = new gPoint(a2e, a2n, a2z);
			gPoint Q2 = new gPoint(b2e, b2n, b2z);
			gPoint P3 = new gPoint(a3e, a3n, a3z);
			gPoint Q3 = new gPoint(b3e, b3n, b3z);
			gPoint P4 = null, Q4 = null;
			gPoint P5 = null, Q5 = null;

			// Both arrays are sized by `points`; for example, points = 4 gives indices 0 to 3.
			// `pointsa` is a field that keeps the A points after this call, while `pointsb` is
			// local.
			pointsa = new gPoint[points];
			gPoint[] pointsb = new gPoint[points];
			pointsa[0] = P1; pointsb[0] = Q1;
			pointsa[1] = P2; pointsb[1] = Q2;
			pointsa[2] = P3; pointsb[2] = Q3;
			// Rows 4 and 5 enter the fit only when `points` reaches 4 and 5 respectively, whatever
			// their boxes contain.
			if (points > 3) {
				P4 = new gPoint(a4e, a4n, a4z);
				Q4 = new gPoint(b4e, b4n, b4z);
				pointsa[3] = P4; pointsb[3] = Q4;
			}
			if (points > 4) {
				P5 = new gPoint(a5e, a5n, a5z);
				Q5 = new gPoint(b5e, b5n, b5z);
				pointsa[4] = P5; pointsb[4] = Q5;
			}

			// Sets the fields centroid1, centroid2 and RStotal that describe the fitted transform,
			// plus the residual array shown below.
			CoordinateSystems.Helmert3DMatrix(pointsa, pointsb, out centroid1, out centroid2, out RStotal, out error);
		}
		catch {
			error = new double[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN };
		}
		// E4 and E5 stay empty when the residual array is shorter than four or five entries.
		E1.Text = Utility.NumberFormat(master, error[0], Utility.NumberUnit.m);
		E2.Text = Utility.NumberFormat(master, error[1], Utility.NumberUnit.m);
		E3.Text = Utility.NumberFormat(master, error[2], Utility.NumberUnit.m);
		E4.Text = (error.Length > 3) ? Utility.NumberFormat(master, error[3], Utility.NumberUnit.m) : "";
		E5.Text = (error.Length > 4) ? Utility.NumberFormat(master, error[4], Utility.NumberUnit.m) : "";

		// `lines` is true only when every residual box needed for the active point count has text.
		// With points = 5, E1 to E5 must all be non-empty; with points = 3, only E1 to E3 are
		// checked.
		bool lines = true;
		if (E1.Text == "" || E2.Text == "" || E3.Text == "") {
			lines = false;
		}
		if (points == 4 && E4.Text == "") {
			lines = false;
		}
		if (points == 5 && E5.Text == "") {
			lines = false;
		}

		// The scale factor is taken from the x scale of RStotal's properties. It is NaN, and the
		// box is left empty, when `lines` is false or any link in that chain is null. For example,
		// 1.0000123 displays as "1.000012".
		double scaleFactor = (lines && RStotal != null && RStotal.Properties != null &&
			RStotal.Properties.Scales != null) ?
			RStotal.Properties.Scales.x : double.NaN;
		ScaleFactor.Text = (double.IsNaN(scaleFactor)) ? "" : scaleFactor.ToString("0.000000");
		
		// Highlighting and beeping apply only to a specific failed box; with a null sender, ctl is
		// null, so this is skipped.
		if (e.Cancel && sender != null) {
			(ctl as TextBox).SelectAll();
			Utility.Beep();
		}
		// Save needs a valid entry, unsaved changes and a name in SaveList. OK depends only on a
		// complete set of residuals, not on Cancel.
		Save.Enabled = !e.Cancel && changed && !Utility.StringEmpty(SaveList.Text);
		Delete.Enabled = true;
		Revert.Enabled = !e.Cancel;
		OKButton.Enabled = lines;
	}

	/// <summary>
	/// Reruns validation on the focused control before an action leaves or reloads the form, and
	/// returns false if its text fails to parse. When focus is on anything other than a coordinate
	/// box, no box matches the sender, so nothing cancels and the result is true. The residuals and
	/// button states are still refreshed.
	/// </summary>
	private bool CheckValidation()
	{
		if (ActiveControl != null) {
			CancelEventArgs e = new CancelEventArgs();
			Value_Validating(ActiveControl, e);
			return !e.Cancel;
		}
		return true;
	}

	/// <summary>
	/// Marks Return and Escape as input keys so they reach Value_KeyDown in the box instead of
	/// being handled as dialog keys by the form.
	/// </summary>
	private void Value_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) {
			e.IsInputKey = true;
		}
	}

	/// <summary>
	/// Return validates the box in place without moving focus. Escape restores the last accepted
	/// text from the Tag and then revalidates, so the fit matches the restored value.
	/// SuppressKeyPress keeps the key from being processed further by the box.
	/// </summary>
	private void Value_KeyDown(object sender, KeyEventArgs e)
	{
		Control ctl = sender as Control;
		if (e.KeyCode == Keys.Return) {
			Value_Validating(sender, new CancelEventArgs(false));
			e.SuppressKeyPress = true;
		}
		else if (e.KeyCode == Keys.Escape) {
			ctl.Text = ctl.Tag as String;
			e.SuppressKeyPress = true;
			Value_Validating(sender, new CancelEventArgs());
		}
	}

	/// <summary>
	/// Pick handlers refuse to close while the focused entry is invalid. Otherwise they leave the
	/// row number 1 to 5 in `pick` and close the dialog.
	/// </summary>
	private void A1Pick_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		pick = 1;
		Close();
	}

	private void A2Pick_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		pick = 2;
		Close();
	}

	private void A3Pick_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		pick = 3;
		Close();
	}

	private void A4Pick_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		pick = 4;
		Close();
	}

	private void A5Pick_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		pick = 5;
		Close();
	}

	/// <summary>
	/// Toggles row 4 and its boxes. Turning row 4 off also turns row 5 off and sets points to 3, so
	/// row 5 can never be active without row 4. A full validation with a null sender then refits
	/// with the new count.
	/// </summary>
	private void Show4_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		Show4.Checked = !Show4.Checked;
		bool show = Show4.Checked;
		Show4.Image = show ? mm.Properties.Resources.Visible : mm.Properties.Resources.VisibleNot;
		// The leading spaces in the label text are kept in every on/off assignment for both
		// toggles.
		Show4.Text = show ? "      " + "Päällä" : "      " + "Pois";
		A4Pick.Enabled = show;
		A4N.Enabled = show;
		A4E.Enabled = show;
		A4Z.Enabled = show;
		B4N.Enabled = show;
		B4E.Enabled = show;
		B4Z.Enabled = show;
		if (!show) {
			Show5.Checked = false;
			Show5.Image = mm.Properties.Resources.VisibleNot;
			Show5.Text = "      " + "Pois";
			A5Pick.Enabled = false;
			A5N.Enabled = false;
			A5E.Enabled = false;
			A5Z.Enabled = false;
			B5N.Enabled = false;
			B5E.Enabled = false;
			B5Z.Enabled = false;
		}
		points = show ? 4 : 3;
		Value_Validating(null, new CancelEventArgs());
	}

	/// <summary>
	/// Toggles row 5. Turning it on forces row 4 on as well, giving points = 5. Turning it off
	/// keeps row 4 on and gives points = 4.
	/// </summary>
	private void Show5_Click(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		Show5.Checked = !Show5.Checked;
		bool show = Show5.Checked;
		Show5.Image = show ? mm.Properties.Resources.Visible : mm.Properties.Resources.VisibleNot;
		Show5.Text = show ? "      " + "Päällä" : "      " + "Pois";
		A5Pick.Enabled = show;
		A5N.Enabled = show;
		A5E.Enabled = show;
		A5Z.Enabled = show;
		B5N.Enabled = show;
		B5E.Enabled = show;
		B5Z.Enabled = show;
		if (show) {
			Show4.Checked = show;
			Show4.Image = mm.Properties.Resources.Visible;
			Show4.Text = "      " + "Päällä";
			A4Pick.Enabled = show;
			A4N.Enabled = show;
			A4E.Enabled = show;
			A4Z.Enabled = show;
			B4N.Enabled = show;
			B4E.Enabled = show;
			B4Z.Enabled = show;
		}
		points = show ? 5 : 4;
		Value_Validating(null, new CancelEventArgs());
	}

	/// <summary>
	/// Refills SaveList from the "Helmert3d" setting read without a name. That setting holds the
	/// saved set names separated by NUL characters, and an empty setting leaves the list empty. A
	/// non-null value becomes the combo text; null clears both selection and text.
	/// BeginUpdate/EndUpdate hold off redrawing during the refill.
	/// </summary>
	private void SaveListUpdate(string value)
	{
		SaveList.BeginUpdate();
		SaveList.Items.Clear();
		string[] values = null;
		string settings = Utility.SettingRead("Helmert3d", null, null);
		if (!Utility.StringEmpty(settings)) {
			values = settings.Split(new[] { '\0' });
			SaveList.Items.AddRange(values);
		}
		if (value != null) {
			SaveList.Text = value;
		}
		else {
			SaveList.SelectedIndex = -1;
			SaveList.Text = "";
		}
		SaveList.EndUpdate();
	}

	/// <summary>
	/// Loads the named set, stored as one comma-separated setting of exactly thirty values. Any
	/// other count, an empty setting or a declined prompt ends in a beep with nothing changed.
	/// </summary>
	private void SaveListSelect(object sender, EventArgs e)
	{
		if (!CheckValidation()) {
			return;
		}
		string name = SaveList.SelectedItem.ToString();
		if (!Utility.StringEmpty(name)) {
			string[] values = null;
			string settings = Utility.SettingRead("Helmert3d", name, null);
			bool ok = !Utility.StringEmpty(settings);
			if (ok) {
				// Value order is A1 to A5 as N, E, Z, then B1 to B5. For example, values[2] is
				// A1Z, values[14] is A5Z and values[15] is B1N.
				values = settings.Split(new[] { ',' });
				ok = values.Length == 30;
			}
			if (ok) {
				// Overwriting counts as a change when another name is selected than the one last
				// loaded (kept in SaveList.Tag) or when any box differs from the stored text. The
				// else-if chain stops at the first difference, and a `changed` flag already true
				// from earlier edits also triggers the prompt.
				if (SaveList.Tag == null || !Utility.StringEqual(SaveList.Tag.ToString(), name)) {
					changed = true;
				}
				else if (!Utility.StringEqual(A1N.Text, values[0])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A1E.Text, values[1])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A1Z.Text, values[2])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A2N.Text, values[3])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A2E.Text, values[4])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A2Z.Text, values[5])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A3N.Text, values[6])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A3E.Text, values[7])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A3Z.Text, values[8])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A4N.Text, values[9])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A4E.Text, values[10])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A4Z.Text, values[11])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A5N.Text, values[12])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A5E.Text, values[13])) {
					changed = true;
				}
				else if (!Utility.StringEqual(A5Z.Text, values[14])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B1N.Text, values[15])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B1E.Text, values[16])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B1Z.Text, values[17])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B2N.Text, values[18])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B2E.Text, values[19])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B2Z.Text, values[20])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B3N.Text, values[21])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B3E.Text, values[22])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B3Z.Text, values[23])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B4N.Text, values[24])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B4E.Text, values[25])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B4Z.Text, values[26])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B5N.Text, values[27])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B5E.Text, values[28])) {
					changed = true;
				}
				else if (!Utility.StringEqual(B5Z.Text, values[29])) {
					changed = true;
				}
				if (changed) {
					// Only a Yes answer to the overwrite question lets the load proceed.
					ok = (MessageBox.Show(master, "Ylikirjoitetaanko nykyiset?", "Avaus", MessageBoxButtons.YesNo,
						MessageBoxIcon.Question) == DialogResult.Yes);
				}
			}
			if (ok) {
				A1N.Text = values[0];
				A1E.Text = values[1];
				A1Z.Text = values[2];
				A2N.Text = values[3];
				A2E.Text = values[4];
				A2Z.Text = values[5];
				A3N.Text = values[6];
				A3E.Text = values[7];
				A3Z.Text = values[8];
				A4N.Text = values[9];
				A4E.Text = values[10];
				A4Z.Text = values[11];
				A5N.Text = values[12];
				A5E.Text = values[13];
				A5Z.Text = values[14];
				B1N.Text = values[15];
				B1E.Text = values[16];
				B1Z.Text = values[17];
				B2N.Text = values[18];
				B2E.Text = values[19];
				B2Z.Text = values[20];
				B3N.Text = values[21];
				B3E.Text = values[22];
				B3Z.Text = values[23];
				B4N.Text = values[24];
				B4E.Text = values[25];
				B4Z.Text = values[26];
				B5N.Text = values[27];
				B5E.Text = values[28];
				B5Z.Text = values[29];
				// Tags are reset to the loaded texts so Escape reverts to them, and the set
				// becomes the clean baseline before the full revalidation.
				A1N.Tag = A1N.Text;
				A1E.Tag = A1E.Text;
				A1Z.Tag = A1Z.Text;
				B1N.Tag = B1N.Text;
				B1E.Tag = B1E.Text;
				B1Z.Tag = B1Z.Text;
				A2N.Tag = A2N.Text;
				A2E.Tag = A2E.Text;
				A2Z.Tag = A2Z.Text;
				B2N.Tag = B2N.Text;
				B2E.Tag = B2E.Text;
				B2Z.Tag = B2Z.Text;
				A3N.Tag = A3N.Text;
				A3E.Tag = A3E.Text;
				A3Z.Tag = A3Z.Text;
				B3N.Tag = B3N.Text;
				B3E.Tag = B3E.Text;
				B3Z.Tag = B3Z.Text;
				A4N.Tag = A4N.Text;
				A4E.Tag = A4E.Text;
				A4Z.Tag = A4Z.Text;
				B4N.Tag = B4N.Text;
				B4E.Tag = B4E.Text;
				B4Z.Tag = B4Z.Text;
				A5N.Tag = A5N.Text;
				A5E.Tag = A5E.Text;
				A5Z.Tag = A5Z.Text;
				B5N.Tag = B5N.Text;
				B5E.Tag = B5E.Text;
				B5Z.Tag = B5Z.Text;
				SaveList.Tag = name;
				changed = false;
				Value_Validating(null, new CancelEventArgs());
			}
			else {
				Utility.Beep();
			}
		}
		// Save state is recomputed here too, since the load, a refusal or an unchanged selection
		// can all leave `changed` in a different state.
		Save.Enabled = changed && !Utility.StringEmpty(SaveList.Text);
	}

	/// <summary>
	/// Typing a name different from the last loaded one marks the dialog changed, so it can be
	/// saved under that name. Validation runs with SaveList as sender, which matches no box and
	/// cannot cancel; it only refreshes the fit and the button states.
	/// </summary>
	private void SaveList_TextUpdate(object sender, EventArgs e)
	{
		if (SaveList.Text == null || SaveList.Tag == null || !Utility.StringEqual(SaveList.Text, SaveList.Tag.ToString())) {
			changed = true;
		}
		Value_Validating(sender, new CancelEventArgs());
	}
}
}
