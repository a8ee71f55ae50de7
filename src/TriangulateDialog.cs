/*
 * Runs a modal dialog that builds a triangulated ground surface from drawing points or a point
 * file, optionally constrained by breaklines, and adds it to a chosen layer. Execute creates the
 * form, presets its toggle buttons from what the drawing and selection contain, and shows it. On
 * OK it collects points, merging those closer than Epsilon in 2D and keeping the higher z. It then
 * splits breaklines into two-point segments snapped onto the same point set, triangulates, and
 * embeds the segments in repeated passes inside one undo group. The click handlers keep each
 * button group exclusive and call CheckValidation so OK is enabled only while some input is
 * chosen.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Management;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Actions;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Generics;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.TextObjects;
using VectorDraw.Professional.ComponentModel;

namespace mm {
	class TriangulateDialog: Form {

		MasterForm master;
		PointData.Formats format;
		UnknownSurveyPointFormatSettings formatsettings;
		/// <summary>
		/// Computed once in Execute; the click handlers reuse pointselected and cadpointselected to
		/// decide whether a "selected only" button may be enabled.
		/// </summary>
		bool pointselected, pointexist, cadpointselected, cadpointexist, lineselected, lineexist;
		/// <summary>
		/// Stays NaN until Execute sets it, so Lines and the merge loops only behave as intended
		/// after Execute has run.
		/// </summary>
		double Epsilon = Double.NaN;

		public TriangulateDialog() {
			InitializeComponent();
		}

		public static bool Execute(GroundCommands groundcom) {
			TriangulateDialog P = new TriangulateDialog();
			P.master = groundcom.Master;
			vdDocument D = P.master.Document;
			// The tolerance is refreshed before it is read, so Epsilon follows the current
			// drawing.
			GroundModelingNew.UpdateEpsilon(P.master);
			P.Epsilon = GroundModelingNew.Millimeter;
			// The first 24 entries of LayerBox are numbered ground layers; an index below this
			// maps back through GroundNumber, and later entries are user layers looked up by name.
			const int maxlayercount = 24;
			
			P.LayerBox.BeginUpdate();
			for (int i = 0;  i < maxlayercount;  i++) {
				string gno = Utility.GroundNumber(i);
				string name = Utility.GroundLayerName(D, gno);
				P.LayerBox.Items.Add(name);
			}
			P.LayerBox.Items.AddRange(Utility.UserGroundLayerNames(D));
			P.LayerBox.SelectedIndex = 0;
			P.LayerBox.EndUpdate();
			
			// A selected hit counts as existing, so the scan of the whole layout is skipped in
			// that case.
			P.pointselected = P.PointSelected();
			P.pointexist = P.pointselected || P.PointExist();
			P.cadpointselected = P.CadPointSelected();
			P.cadpointexist = P.cadpointselected || P.CadPointExist();
			P.lineselected = P.LineSelected();
			P.lineexist = P.lineselected || P.LineExist();
			
			// Default precedence: survey points if any exist, else CAD points, else file import.
			P.PointsNone.Checked = false;
			P.Points.Checked = P.pointexist;
			P.Points.Enabled = P.pointexist;
			P.PointsSelected.Checked = P.pointselected;
			P.PointsSelected.Enabled = P.pointselected;
			
			P.CadPoints.Checked = !P.Points.Checked && P.cadpointexist;
			P.CadPoints.Enabled = P.cadpointexist;
			P.CadPointsSelected.Checked = P.cadpointselected;
			// Enabled only together with CadPoints. For example, with CAD points selected but
			// survey points present, CadPoints starts unchecked and this stays disabled.
			P.CadPointsSelected.Enabled = P.CadPoints.Checked && P.cadpointselected;
			
			P.PointsImport.Checked = !P.Points.Checked && !P.CadPoints.Checked;
			P.PointsOpen.Enabled = P.PointsImport.Checked;
			P.PointsFile.Enabled = P.PointsImport.Checked;
			
			P.BreaklinesSelected.Checked = false;
			P.BreaklinesSelected.Enabled = P.lineselected;
			P.BreaklinesAll.Checked = false;
			P.BreaklinesAll.Enabled = P.lineexist;
			P.BreaklinesNone.Checked = true;
			
			// The name box shares cell 0,0 with LayerBox and stays hidden until LayerNew is
			// toggled.
			P.LayerPanel.Controls.Add(P.LayerNewName, 0, 0);
			P.LayerNewName.Dock = DockStyle.Fill;
			P.LayerNewName.Visible = false;
			P.LayerNew.Checked = false;
			
			// Sets OK's enabled state before the form is shown; a null sender skips any focus
			// handling.
			P.Value_Validating(null, new CancelEventArgs());
			bool OK = P.ShowDialog(P.master) == DialogResult.OK;
			if (OK) {
				PointData.Point[] pointsA = null;
				gPoints pointsB = new gPoints();
				gPoints[] pointsC = null;

				bool Ok = false;
				int count, c;
				// PointsFile.Tag holds the full path, while Text may be shortened for display.
				if (P.PointsImport.Checked && !Utility.StringEmpty(P.PointsFile.Text)) {
					string type;
					Ok = PointData.PointsRead(P.master, P.PointsFile.Tag.ToString(), P.format, P.formatsettings, out pointsA, out type);
					if  (!Ok) {
						MessageBox.Show(P.master, "Pistetiedostoa " + P.PointsFile.Tag.ToString() + " ei voitu avata.", "Kolmiointi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				else if (P.Points.Checked) {
					Ok = PointData.Points(P.master, P.PointsSelected.Checked, out pointsA);
				}
				else if (P.CadPoints.Checked) {
					Ok = PointsCad(P.master, P.CadPointsSelected.Checked, out pointsA);
				}
				// Example with Epsilon 0.001: A (10, 20, 5) is added, then B (10.0004, 20, 6) lies
				// 0.0004 away, and because B is higher A takes B's coordinates. A later C (10, 20,
				// 4) is dropped, since it is lower.
				if (pointsA != null) {
					c = pointsA.Length;  count = 0;
					foreach (PointData.Point pnt in pointsA) {
						count++;
						P.master.Progress.Percent(Utility.Percent(count, c));
						gPoint point;
						// Copies: the merges below write into the collected points, which must
						// not move the survey and CAD points of the drawing.
						if (pnt.Insert != null) {
							point = new gPoint(pnt.Insert.InsertionPoint);
						}
						else if (pnt.RefEntity != null && pnt.RefEntity is vdPoint) {
							point = new gPoint(((vdPoint) pnt.RefEntity).InsertionPoint);
						}
						else {
							point = PointData.ToDrawingPoint(D, pnt);
						}
						// The first point has nothing to compare with, so it is added directly.
						if (pointsB.Count > 0) {
							gPoint P1 = pointsB.FindClosest(point, true);
							if (point.Distance2D(P1) < P.Epsilon) {
								if (point.z > P1.z) {
									P1.x = point.x;
									P1.y = point.y;
									P1.z = point.z;
								}
							}
							else {
								pointsB.Add(point);
							}
						}
						else {
							pointsB.Add(point);
						}
					}
				}
				
				if (P.BreaklinesSelected.Checked) {
					// Lines is called before "|| Ok" so it runs even when points were already
					// read, and breaklines alone can make the run succeed.
					Ok = P.Lines(P.master, true, out pointsC) || Ok;
				}
				else if (P.BreaklinesAll.Checked) {
					Ok = P.Lines(P.master, false, out pointsC) || Ok;
				}
				gPoints[] lines = null;
				// Each vertex within Epsilon of an existing point is moved onto that point, which
				// takes the higher of both z values. This gives segment ends that coincide with
				// triangulation vertices. Any other vertex becomes a new surface point.
				if (pointsC != null && pointsC.Length > 0) {
					c = pointsC.Length;  count = 0;
					List<gPoints> lineisB = new List<gPoints>();
					foreach (gPoints line in pointsC) {
						count++;
						P.master.Progress.Percent(Utility.Percent(count, c));
						for (int j = 0;  j < line.Count;  j++) {
							gPoint point = line[j];
							if (pointsB.Count > 0) {
								gPoint P1 = pointsB.FindClosest(point, true);
								if (point.Distance2D(P1) < P.Epsilon) {
									P1.z = Math.Max(P1.z, point.z);
									point.x = P1.x;
									point.y = P1.y;
									point.z = P1.z;
								}
								else {
									pointsB.Add(point);
								}
							}
							else {
								pointsB.Add(point);
							}
							if (j > 0) {
								// Each vertex after the first ends a segment from the one before,
								// both snapped already, so a polyline with 4 vertices gives 3
								// two-point segments. The segment holds new gPoint copies. Later
								// edits to the shared surface points therefore do not move its ends.
								gPoints segment = new gPoints();
								segment.Add(new gPoint(line[j - 1]));
								segment.Add(new gPoint(line[j]));
								lineisB.Add(segment);
							}
						}
					}
					lines = lineisB.ToArray();
				}

				// The selection is cleared before the drawing is changed.
				Utility.SelectNone(P.master.Selection);

				// Fewer than three points cannot form a triangle. The warning is shown only when
				// reading succeeded, so it never stacks on a read failure.
				if (Ok && pointsB.Count < 3) {
					MessageBox.Show(P.master, "Kolmiointi edellyttää vähintään 3 pistettä.", "Kolmiointi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					Ok = false;
				}
				if (Ok) {
					// The token from UndoBegin goes to UndoEnd together with the failure flag, on
					// both the success and the failure path.
					int info = Utility.UndoBegin(D);
					vdPolyface vdfaceB = GroundModeling.Triangulation(pointsB);
					// A null result from Triangulation counts as failure and skips the rest.
					if (vdfaceB == null) {
						Ok = false;
					}
					if (Ok) {
						if (lines != null) {
							pointsC = lines;

							// Segments are embedded into the triangle list in passes of at most 5.
							// Example with 3 segments: pass 1 gives All, Some, none, so 2 remain.
							// Pass 2 finishes the second, leaving 1. In pass 3 the last segment
							// fails again, no count drops and tryagain stays false, so the loop
							// stops.
							gTriangles polyfaceB = vdfaceB.GetTriangles();
							c = pointsC.Length;
							bool[] finished = new bool[c];
							int retries = 0;
							bool allfinished = false;
							bool tryagain = true;
							int lastremaining = c;
							while (tryagain && !allfinished && retries < 5) { 
								retries++;
								allfinished = true;
								tryagain = false;
								int remaining = 0;
								for (int i1 = 0;  i1 < c;  i1++) {
									P.master.Progress.Percent(Utility.Percent(i1, c));
									if (!finished[i1]) {
										gPoints linesPoly = pointsC[i1];
										GroundModelingNew.FlipResult test = GroundModelingNew.RegionEmbed2New(polyfaceB, linesPoly, false, P.master);
										if (test == GroundModelingNew.FlipResult.All) {
											finished[i1] = true;
											tryagain = true;
										}
										else {
											allfinished = false;
											if (test == GroundModelingNew.FlipResult.Some) {
												tryagain = true;
											}
											remaining++;
										}
									}
								}
								if (remaining < lastremaining) {
									lastremaining = remaining;
								}
								else if (!tryagain) {
									break;
								}
							}
							// A fresh polyface is built from the edited triangles and replaces the
							// one Triangulation returned.
							vdfaceB = new vdPolyface();
							vdfaceB.MergeTriangles(polyfaceB);
							vdfaceB.ClearVerticies();
						}
						
						// The MM_TRI property and the document defaults are set before the surface
						// joins the model.
						Utility.PropertySet(vdfaceB, "MM_TRI", 1);
						vdfaceB.SetUnRegisterDocument(D);
						vdfaceB.setDocumentDefaults();

						vdLayer layer = null;
						if (!P.LayerNew.Checked) {
							int selected = P.LayerBox.SelectedIndex;
							// Indexes below 24 are ground layers by number; later ones are found
							// by the name shown in the list.
							if (selected < maxlayercount) {
								layer = Utility.GroundLayerEnsure(D, Utility.GroundNumber(selected));
							}
							else {
								layer = D.Layers.FindName(P.LayerBox.SelectedItem.ToString());
							}
						}
						else {
							// The name was already checked by LayerNewName_Validating against
							// empty input and names in use.
							layer = Utility.UserGroundLayerCreate(D, P.LayerNewName.Text);
						}
						vdfaceB.Layer = layer;
					
						D.Model.Entities.AddItem(vdfaceB);
						vdfaceB.Update();
						vdfaceB.Invalidate();
						// Zooms to the extents so the new surface is in view, then regenerates.
						D.CommandAction.Zoom("E", null, null);
						D.CommandAction.RegenAll();
					}
					Utility.UndoEnd(D, !Ok, info);
					if (!Ok) {
						MessageBox.Show(P.master, "Kolmiointi ei onnistunut.", "Kolmiointi", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
				// Resets the progress bar that the loops above advanced.
				P.master.Progress.Percent(0);
			}
			// The form is disposed on both OK and cancel; only the result is returned.
			P.Dispose();
			return OK;
		}

		/// <summary>
		/// True at the first non-deleted selected insert that carries the MM_PNT property. Unlike
		/// PointExist, frozen layers are not checked here.
		/// </summary>
		bool PointSelected() {
			bool found = false;
			int count = master.Selection.Count;
			if (count > 0) {
				for (int i = 0;  i < count;  i++) {
					vdFigure fig = master.Selection[i];
					if (!fig.Deleted && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null) {
						found = true;
						break;
					}
				}
			}
			return found;
		}
		
		/// <summary>
		/// Same test as PointSelected, but over the active layout's entities and skipping frozen
		/// layers.
		/// </summary>
		bool PointExist() {
			foreach (vdFigure fig in master.Document.ActiveLayOut.Entities) {
				if (!fig.Deleted && !fig.Layer.Frozen && fig is vdInsert && fig.XProperties.FindName("MM_PNT") != null) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// True at the first selected, non-deleted vdPoint.
		/// </summary>
		bool CadPointSelected() {
			bool found = false;
			int count = master.Selection.Count;
			if (count > 0) {
				for (int i = 0;  i < count;  i++) {
					vdFigure fig = master.Selection[i];
					if (!fig.Deleted && fig is vdPoint) {
						found = true;
						break;
					}
				}
			}
			return found;
		}
		
		bool CadPointExist() {
			foreach (vdFigure fig in master.Document.ActiveLayOut.Entities) {
				if (!fig.Deleted && !fig.Layer.Frozen && fig is vdPoint) {
					return true;
				}
			}
			return false;
		}
		
		/// <summary>
		/// Number and Code come from three property pairs in order. The next pair is tried only
		/// when both of the current pair are empty; for example, an empty MM_GTNR with MM_GTCD "x"
		/// keeps the first pair. Returns false with an empty array when no points are found.
		/// </summary>
		public static bool PointsCad(MasterForm master, bool selected, out PointData.Point[] points) {
			points = null;
			List<PointData.Point> pnts = new List<PointData.Point>();
			vdDocument D = master.Document;
			// In selected mode the live selection is read directly, and non-vdPoint entries drop
			// out at the "as" cast.
			vdSelection sel = selected ? master.Selection : new vdSelection();

			if (!selected) {
				foreach (vdFigure fig in D.ActiveLayOut.Entities) {
					if (!fig.Deleted && !fig.Layer.Frozen && fig is vdPoint) {
						sel.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
					}
				}
			}
			int count = sel.Count;
			for (int j = 0;  j < count;  j++) {
				master.Progress.Percent(Utility.Percent(j, count));
				vdPoint obj = sel[j] as vdPoint;
				if (obj != null) {
					PointData.Point result = PointData.FromDrawingPoint(D, obj.InsertionPoint);
					result.Number = Utility.PropertyGet(obj, "MM_GTNR", "");
					result.Code = Utility.PropertyGet(obj, "MM_GTCD", "");
					if (String.IsNullOrEmpty(result.Number) && String.IsNullOrEmpty(result.Code)) {
						result.Number = Utility.PropertyGet(obj, "MM_PIHNR", "");
						result.Code = Utility.PropertyGet(obj, "MM_PIHCD", "");
						if (String.IsNullOrEmpty(result.Number) && String.IsNullOrEmpty(result.Code)) {
							result.Number = Utility.PropertyGet(obj, "MM_SBGNR", "");
							result.Code = Utility.PropertyGet(obj, "MM_SBGCD", "");
						}
					}
					result.RefEntity = obj;
					pnts.Add(result);
				}
			}
			master.Progress.Percent(0);
			points = pnts.ToArray();
			return pnts.Count > 0;
		}

		/// <summary>
		/// Breakline candidates are polylines, lines, arcs, circles and rectangles, the same set
		/// that LineExist and Lines use.
		/// </summary>
		bool LineSelected() {
			bool found = false;
			int count = master.Selection.Count;
			if (count > 0) {
				for (int i = 0;  i < count;  i++) {
					vdFigure fig = master.Selection[i];
					if (!fig.Deleted) {
						if (fig is vdPolyline || fig is vdLine || fig is vdArc || fig is vdCircle || fig is vdRect) {
							found = true;
							break;
						}
					}
				}
			}
			return found;
		}
		
		bool LineExist() {
			foreach (vdFigure fig in master.Document.ActiveLayOut.Entities) {
				if (!fig.Deleted && !fig.Layer.Frozen) {
					if (fig is vdPolyline || fig is vdLine || fig is vdArc || fig is vdCircle || fig is vdRect) {
						return true;
					}
				}
			}
			return false;
		}
		/// <summary>
		/// Always fills a new selection, in both modes, so master.Selection is never altered here.
		/// Each candidate that is a vdCurve is sampled into points, near-equal points within
		/// Epsilon are removed, and the curve is kept only if at least two points remain.
		/// </summary>
		public bool Lines(MasterForm master, bool selected, out gPoints[] lines) {
			List<gPoints> pnts = new List<gPoints>();
			vdDocument D = master.Document;
			vdSelection sel = new vdSelection();

			if (!selected) {
				foreach (vdFigure fig in D.ActiveLayOut.Entities) {
					if (!fig.Deleted && !fig.Layer.Frozen) {
						if (fig is vdPolyline || fig is vdLine || fig is vdArc || fig is vdCircle || fig is vdRect) {
							sel.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
						}
					}
				}
			}
			else {
				foreach (vdFigure fig in master.Selection) {
					if (!fig.Deleted) {
						if (fig is vdPolyline || fig is vdLine || fig is vdArc || fig is vdCircle || fig is vdRect) {
							sel.AddItem(fig, true, vdSelection.AddItemCheck.Nochecking);
						}
					}
				}
			}
			int count = sel.Count;
			for (int j = 0;  j < count;  j++) {
				master.Progress.Percent(Utility.Percent(j, count));
				vdFigure fig = sel[j];
				// Candidates that are not vdCurve are dropped without a message.
				if (fig is vdCurve) {
					vdCurve curve = fig as vdCurve;
					gPoints points = Geometry.GetCurveSamplePoints(curve);
					points.RemoveEqualPoints2d(Epsilon);
					if (points.Count > 1) {
						pnts.Add(points);
					}
				}
			}
			lines = pnts.ToArray();
			master.Progress.Percent(0);
			return lines.Length > 0;
		}

		/// <summary>
		/// Enables OK when a file is chosen for import, survey or CAD points are on, or any
		/// breakline mode other than none is on. Breaklines alone are enough.
		/// </summary>
		void Value_Validating(object sender, CancelEventArgs e) {
			Control ctrl = sender as Control;
			e.Cancel = false;
			OKButton.Enabled = ( (PointsImport.Checked && !Utility.StringEmpty((string) PointsFile.Tag))
				|| ( Points.Checked || CadPoints.Checked || BreaklinesSelected.Checked)
				|| BreaklinesAll.Checked
				);
			if (e.Cancel && (sender != null)) {
				(ctrl as TextBox).Focus();
				(ctrl as TextBox).SelectAll();
				Utility.Beep();
			}
		}

		/// <summary>
		/// Reruns Value_Validating for the focused control, so OK's enabled state follows each
		/// click. It returns true when no control has focus.
		/// </summary>
		bool CheckValidation() {
			if (ActiveControl != null) {
				CancelEventArgs e = new CancelEventArgs();
				Value_Validating(ActiveControl, e);
				return !e.Cancel;
			}
			return true;
		}

		/// <summary>
		/// These buttons have AutoCheck off, so Checked is set only here. The two "selected only"
		/// buttons toggle, while the other four act as one radio group with exactly one checked.
		/// </summary>
		void PointsButtons_Click(object sender, EventArgs e) {
			if (!CheckValidation()) {
				return;
			}
			if (sender == PointsSelected) {
				PointsSelected.Checked = !PointsSelected.Checked;
			}
			else if (sender == CadPointsSelected) {
				CadPointsSelected.Checked = !CadPointsSelected.Checked;
			}
			else {
				PointsNone.Checked = (sender == PointsNone);
				Points.Checked = (sender == Points);
				PointsSelected.Enabled = pointselected && Points.Checked;
				CadPoints.Checked = (sender == CadPoints);
				CadPointsSelected.Enabled = cadpointselected && CadPoints.Checked;
				PointsImport.Checked = (sender == PointsImport);
				PointsFile.Enabled = PointsImport.Checked;
				PointsOpen.Enabled = PointsImport.Checked;
			}
			CheckValidation();
		}
	
		/// <summary>
		/// The three breakline buttons form one radio group.
		/// </summary>
		void BreaklinesButtons_Click(object sender, EventArgs e) {
			if (!CheckValidation()) {
				return;
			}
			BreaklinesNone.Checked = (sender == BreaklinesNone);
			BreaklinesAll.Checked = (sender == BreaklinesAll);
			BreaklinesSelected.Checked = (sender == BreaklinesSelected);
			CheckValidation();
		}
	
		/// <summary>
		/// The filter lists built-in formats first, then the user formats, and FilterIndex is
		/// 1-based. With 5 built-in formats, index 3 gives intformats[2], while index 7 gives User
		/// with userformats[7 - 5 - 1] = userformats[1].
		/// </summary>
		void Open_Click(object sender, EventArgs e) {
			if (!CheckValidation()) {
				return;
			}
			bool ok;
			TextBox file = PointsFile;
			OpenFileDialog ofile = new OpenFileDialog();
			ofile.Title = "Kolmiopisteet";
			List<PointData.Formats> intformats = PointData.GetDefaultFormatOrder(true);
			string userfilter = PointData.GetPointFilter(intformats);
			List<string> userformats;
			string filter;
			PointData.ReadUserFormats(out userformats, out filter);
			if (!String.IsNullOrEmpty(filter)) {
				userfilter += filter;
			}
			ofile.Filter = userfilter;
			PointData.Formats format = PointData.FormatFromValue(Utility.SettingRead("Mittaus", "Muoto", 0));
			int i = intformats.IndexOf(format);
			// A saved format not in the list falls back to the first filter.
			ofile.FilterIndex = (i == -1 ? 1 : i + 1);
			ofile.FileName = (string) file.Tag;
			ok = (ofile.ShowDialog() == DialogResult.OK);
			if (ok) {
				string filename = ofile.FileName;
				int index = ofile.FilterIndex;
				format = index > intformats.Count ? PointData.Formats.User : intformats[index - 1];
				int index2 = -1;
				if (format == PointData.Formats.User) {
					index2 = index - intformats.Count - 1;
				}
				string settings = (format == PointData.Formats.User) ? userformats[index2] : null;

				UnknownSurveyPointFormatSettings settings2;
				bool valid;
				settings2 = PointData.GetUnknownPointFormatSettings(master, format, filename, settings, out valid);
				bool[] fieldvalidness;
				// Known built-in formats are accepted as they are; Unknown and User need settings
				// that report themselves valid.
				ok = (format != PointData.Formats.Unknown && format != PointData.Formats.User) || (settings2 != null && settings2.IsValid(out fieldvalidness));

				if (ok) {
					// The dialog's state changes only on acceptance, so a cancelled or invalid
					// choice keeps the previous file.
					file.Tag = ofile.FileName;
					file.Text = Utility.EllipsisText(ofile.FileName, file.Font, PointsFile.ClientSize);
					this.format = format;
					formatsettings = settings2;
				}
			}
			ofile.Dispose();
			CheckValidation();
		}
	
		/// <summary>
		/// Swaps LayerBox for the name box. It proposes the first free name of the series "Uusi",
		/// "Uusi1", "Uusi2" and so on, and stores it in Tag as the value Escape restores.
		/// </summary>
		void LayerNew_Click(object sender, EventArgs e) {
			if (!CheckValidation()) {
				return;
			}
			LayerNew.Checked = !LayerNew.Checked;
			bool newlayer = LayerNew.Checked;
			LayerBox.Visible = !newlayer;
			LayerNewName.Visible = newlayer;
			// The shown one goes first, so that it gets the cell also where a hidden control keeps one (Mono).
			LayerPanel.Controls.SetChildIndex(newlayer ? (Control)LayerNewName : LayerBox, 0);
			if (newlayer) {
				string name = "Uusi";
				int i = 0;
				while (master.Document.Layers.FindName(name) != null) {
					name = "Uusi" + (++i).ToString();
				}
				LayerNewName.Text = name;
				LayerNewName.Tag = name;
			}
			CheckValidation();
		}

		/// <summary>
		/// Marking Return and Escape as input keys lets KeyDown handle them in the name box instead
		/// of the form's accept and cancel buttons.
		/// </summary>
		void LayerNewName_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e) {
			if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Escape) {
				e.IsInputKey = true;
			}
		}

		/// <summary>
		/// Return runs the name check, while Escape restores the last accepted name from Tag.
		/// </summary>
		void LayerNewName_KeyDown(object sender, KeyEventArgs e) {
			Control control = sender as Control;
			if (e.KeyCode == Keys.Return) {
				LayerNewName_Validating(sender, new CancelEventArgs(false));
				e.SuppressKeyPress = true;
			}
			else if (e.KeyCode == Keys.Escape) {
				control.Text = control.Tag as string;
				e.SuppressKeyPress = true;
			}
		}
	
		/// <summary>
		/// Rejects a trimmed name that is blank or already found in Layers and sets e.Cancel so
		/// focus stays. An accepted name is stored in Tag.
		/// </summary>
		void LayerNewName_Validating(object sender, CancelEventArgs e) {
			// No check while the form is hidden or closes (Mono validates every field, hidden ones
			// too, as the form closes).
			if (!Visible || DialogResult != DialogResult.None) {
				return;
			}
			if (sender == LayerNewName) {
				string name = LayerNewName.Text.Trim();
				vdLayer lay = master.Document.Layers.FindName(name);
				if (lay == null && !String.IsNullOrWhiteSpace(name)) {
					LayerNewName.Tag = name;
				}
				else {
					e.Cancel = true;
					LayerNewName.SelectAll();
					Utility.Beep();
					MessageBox.Show(master, "Nimi on jo varattu toiselle (ehkä poistetulle) kuvatasolle", "Nimi", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// The dialog closes with OK only when validation passes.
		/// </summary>
		void OKButton_Click(object sender, EventArgs e) {
			if (CheckValidation()) {
				DialogResult = DialogResult.OK;
				Close();
			}
		}

		#region Windows Form Designer generated code
		
		System.ComponentModel.IContainer components;
		System.Windows.Forms.Button CloseButton;
		System.Windows.Forms.Button OKButton;
		ToolButton PointsImport;
		ToolButton PointsSelected;
		ToolButton PointsOpen;
		System.Windows.Forms.TableLayoutPanel PointsPanel;
		System.Windows.Forms.TextBox PointsFile;
		ToolButton Points;
		TextComboBox LayerBox;
		System.Windows.Forms.GroupBox LayerGroup;
		System.Windows.Forms.TableLayoutPanel LayerPanel;
		System.Windows.Forms.GroupBox BreaklinesGroup;
		System.Windows.Forms.TableLayoutPanel BreaklinesPanel;
		ToolButton BreaklinesNone;
		ToolButton BreaklinesAll;
		ToolButton BreaklinesSelected;
		ToolButton PointsNone;
		ToolButton CadPoints;
		ToolButton CadPointsSelected;
		ToolButton LayerNew;
		System.Windows.Forms.TextBox LayerNewName;
		
		/// <summary>
		/// Disposes the designer's component container along with the form.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the controls; every toggle is a flat ToolButton with AutoCheck off, so its
		/// checked state comes only from the click handlers.
		/// </summary>
		void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TriangulateDialog));
			this.PointsPanel = new System.Windows.Forms.TableLayoutPanel();
			this.CadPointsSelected = new ToolButton();
			this.PointsNone = new ToolButton();
			this.PointsFile = new System.Windows.Forms.TextBox();
			this.PointsOpen = new ToolButton();
			this.PointsImport = new ToolButton();
			this.PointsSelected = new ToolButton();
			this.CadPoints = new ToolButton();
			this.Points = new ToolButton();
			this.CloseButton = new System.Windows.Forms.Button();
			this.OKButton = new System.Windows.Forms.Button();
			this.LayerGroup = new System.Windows.Forms.GroupBox();
			this.LayerPanel = new System.Windows.Forms.TableLayoutPanel();
			this.LayerNew = new ToolButton();
			this.LayerBox = new TextComboBox();
			this.BreaklinesGroup = new System.Windows.Forms.GroupBox();
			this.BreaklinesPanel = new System.Windows.Forms.TableLayoutPanel();
			this.BreaklinesNone = new ToolButton();
			this.BreaklinesSelected = new ToolButton();
			this.BreaklinesAll = new ToolButton();
			this.LayerNewName = new System.Windows.Forms.TextBox();
			GroupBox PointsGroup = new System.Windows.Forms.GroupBox();
			PointsGroup.SuspendLayout();
			this.PointsPanel.SuspendLayout();
			this.LayerGroup.SuspendLayout();
			this.LayerPanel.SuspendLayout();
			this.BreaklinesGroup.SuspendLayout();
			this.BreaklinesPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// PointsGroup
			// 
			PointsGroup.Controls.Add(this.PointsPanel);
			PointsGroup.ForeColor = System.Drawing.SystemColors.GrayText;
			PointsGroup.Location = new System.Drawing.Point(16, 13);
			PointsGroup.Name = "PointsGroup";
			PointsGroup.Size = new System.Drawing.Size(441, 141);
			PointsGroup.TabIndex = 26;
			PointsGroup.TabStop = false;
			PointsGroup.Text = "Pisteet";
			// 
			// PointsPanel
			// 
			this.PointsPanel.ColumnCount = 8;
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.PointsPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.PointsPanel.Controls.Add(this.CadPointsSelected, 2, 4);
			this.PointsPanel.Controls.Add(this.PointsNone, 0, 0);
			this.PointsPanel.Controls.Add(this.PointsFile, 2, 6);
			this.PointsPanel.Controls.Add(this.PointsOpen, 6, 6);
			this.PointsPanel.Controls.Add(this.PointsImport, 0, 6);
			this.PointsPanel.Controls.Add(this.PointsSelected, 2, 2);
			this.PointsPanel.Controls.Add(this.CadPoints, 0, 4);
			this.PointsPanel.Controls.Add(this.Points, 0, 2);
			this.PointsPanel.Location = new System.Drawing.Point(9, 20);
			this.PointsPanel.Name = "PointsPanel";
			this.PointsPanel.RowCount = 8;
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.PointsPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
			this.PointsPanel.Size = new System.Drawing.Size(426, 115);
			this.PointsPanel.TabIndex = 30;
			// 
			// CadPointsSelected
			// 
			this.CadPointsSelected.Appearance = System.Windows.Forms.Appearance.Button;
			this.CadPointsSelected.AutoCheck = false;
			this.CadPointsSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CadPointsSelected.FlatAppearance.BorderSize = 0;
			this.CadPointsSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.CadPointsSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.CadPointsSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.CadPointsSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CadPointsSelected.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CadPointsSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CadPointsSelected.Location = new System.Drawing.Point(126, 58);
			this.CadPointsSelected.Margin = new System.Windows.Forms.Padding(0);
			this.CadPointsSelected.Name = "CadPointsSelected";
			this.CadPointsSelected.Size = new System.Drawing.Size(111, 23);
			this.CadPointsSelected.TabIndex = 34;
			this.CadPointsSelected.TabStop = false;
			this.CadPointsSelected.Text = "      Vain valitut";
			this.CadPointsSelected.Click += new System.EventHandler(this.PointsButtons_Click);
			// 
			// PointsNone
			// 
			this.PointsNone.Appearance = System.Windows.Forms.Appearance.Button;
			this.PointsNone.AutoCheck = false;
			this.PointsNone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PointsNone.FlatAppearance.BorderSize = 0;
			this.PointsNone.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsNone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsNone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.PointsNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PointsNone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.PointsNone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PointsNone.Location = new System.Drawing.Point(0, 0);
			this.PointsNone.Margin = new System.Windows.Forms.Padding(0);
			this.PointsNone.Name = "PointsNone";
			this.PointsNone.Size = new System.Drawing.Size(125, 23);
			this.PointsNone.TabIndex = 35;
			this.PointsNone.TabStop = false;
			this.PointsNone.Text = "      Ei mitään";
			this.PointsNone.Click += new System.EventHandler(this.PointsButtons_Click);
			// 
			// PointsFile
			// 
			this.PointsPanel.SetColumnSpan(this.PointsFile, 3);
			this.PointsFile.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PointsFile.Location = new System.Drawing.Point(126, 87);
			this.PointsFile.Margin = new System.Windows.Forms.Padding(0);
			this.PointsFile.MinimumSize = new System.Drawing.Size(4, 21);
			this.PointsFile.Name = "PointsFile";
			this.PointsFile.ReadOnly = true;
			this.PointsFile.Size = new System.Drawing.Size(223, 23);
			this.PointsFile.TabIndex = 32;
			this.PointsFile.WordWrap = false;
			// 
			// PointsOpen
			// 
			this.PointsOpen.Appearance = System.Windows.Forms.Appearance.Button;
			this.PointsOpen.AutoCheck = false;
			this.PointsOpen.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PointsOpen.FlatAppearance.BorderSize = 0;
			this.PointsOpen.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsOpen.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsOpen.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.PointsOpen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PointsOpen.ForeColor = System.Drawing.SystemColors.ControlText;
			this.PointsOpen.Image = ((System.Drawing.Image)(resources.GetObject("PointsOpen.Image")));
			this.PointsOpen.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PointsOpen.Location = new System.Drawing.Point(350, 87);
			this.PointsOpen.Margin = new System.Windows.Forms.Padding(0);
			this.PointsOpen.Name = "PointsOpen";
			this.PointsOpen.Size = new System.Drawing.Size(72, 23);
			this.PointsOpen.TabIndex = 5;
			this.PointsOpen.TabStop = false;
			this.PointsOpen.Text = "      Avaa…";
			this.PointsOpen.Click += new System.EventHandler(this.Open_Click);
			// 
			// PointsImport
			// 
			this.PointsImport.Appearance = System.Windows.Forms.Appearance.Button;
			this.PointsImport.AutoCheck = false;
			this.PointsImport.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PointsImport.FlatAppearance.BorderSize = 0;
			this.PointsImport.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsImport.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsImport.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.PointsImport.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PointsImport.ForeColor = System.Drawing.SystemColors.ControlText;
			this.PointsImport.Image = ((System.Drawing.Image)(resources.GetObject("PointsImport.Image")));
			this.PointsImport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PointsImport.Location = new System.Drawing.Point(0, 87);
			this.PointsImport.Margin = new System.Windows.Forms.Padding(0);
			this.PointsImport.Name = "PointsImport";
			this.PointsImport.Size = new System.Drawing.Size(125, 23);
			this.PointsImport.TabIndex = 2;
			this.PointsImport.TabStop = false;
			this.PointsImport.Text = "      Tuo tiedostosta";
			this.PointsImport.Click += new System.EventHandler(this.PointsButtons_Click);
			// 
			// PointsSelected
			// 
			this.PointsSelected.Appearance = System.Windows.Forms.Appearance.Button;
			this.PointsSelected.AutoCheck = false;
			this.PointsSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.PointsSelected.FlatAppearance.BorderSize = 0;
			this.PointsSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.PointsSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.PointsSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.PointsSelected.ForeColor = System.Drawing.SystemColors.ControlText;
			this.PointsSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.PointsSelected.Location = new System.Drawing.Point(126, 29);
			this.PointsSelected.Margin = new System.Windows.Forms.Padding(0);
			this.PointsSelected.Name = "PointsSelected";
			this.PointsSelected.Size = new System.Drawing.Size(111, 23);
			this.PointsSelected.TabIndex = 3;
			this.PointsSelected.TabStop = false;
			this.PointsSelected.Text = "      Vain valitut";
			this.PointsSelected.Click += new System.EventHandler(this.PointsButtons_Click);
			// 
			// CadPoints
			// 
			this.CadPoints.Appearance = System.Windows.Forms.Appearance.Button;
			this.CadPoints.AutoCheck = false;
			this.CadPoints.Dock = System.Windows.Forms.DockStyle.Fill;
			this.CadPoints.FlatAppearance.BorderSize = 0;
			this.CadPoints.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.CadPoints.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.CadPoints.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.CadPoints.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.CadPoints.ForeColor = System.Drawing.SystemColors.ControlText;
			this.CadPoints.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.CadPoints.Location = new System.Drawing.Point(0, 58);
			this.CadPoints.Margin = new System.Windows.Forms.Padding(0);
			this.CadPoints.Name = "CadPoints";
			this.CadPoints.Size = new System.Drawing.Size(125, 23);
			this.CadPoints.TabIndex = 34;
			this.CadPoints.TabStop = false;
			this.CadPoints.Text = "      CAD-pisteet";
			this.CadPoints.Click += new System.EventHandler(this.PointsButtons_Click);
			// 
			// Points
			// 
			this.Points.Appearance = System.Windows.Forms.Appearance.Button;
			this.Points.AutoCheck = false;
			this.Points.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Points.FlatAppearance.BorderSize = 0;
			this.Points.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.Points.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.Points.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.Points.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.Points.ForeColor = System.Drawing.SystemColors.ControlText;
			this.Points.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.Points.Location = new System.Drawing.Point(0, 29);
			this.Points.Margin = new System.Windows.Forms.Padding(0);
			this.Points.Name = "Points";
			this.Points.Size = new System.Drawing.Size(125, 23);
			this.Points.TabIndex = 27;
			this.Points.TabStop = false;
			this.Points.Text = "      Mittapisteet";
			this.Points.Click += new System.EventHandler(this.PointsButtons_Click);
			// 
			// CloseButton
			// 
			this.CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CloseButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.CloseButton.Location = new System.Drawing.Point(380, 290);
			this.CloseButton.Name = "CloseButton";
			this.CloseButton.Size = new System.Drawing.Size(78, 25);
			this.CloseButton.TabIndex = 1;
			this.CloseButton.Text = "&Peruuta";
			this.CloseButton.UseVisualStyleBackColor = true;
			// 
			// OKButton
			// 
			this.OKButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.OKButton.Location = new System.Drawing.Point(296, 290);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(78, 25);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// LayerGroup
			// 
			this.LayerGroup.Controls.Add(this.LayerPanel);
			this.LayerGroup.ForeColor = System.Drawing.SystemColors.GrayText;
			this.LayerGroup.Location = new System.Drawing.Point(16, 222);
			this.LayerGroup.Name = "LayerGroup";
			this.LayerGroup.Size = new System.Drawing.Size(441, 54);
			this.LayerGroup.TabIndex = 32;
			this.LayerGroup.TabStop = false;
			this.LayerGroup.Text = "Pintataso";
			// 
			// LayerPanel
			// 
			this.LayerPanel.ColumnCount = 4;
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 348F));
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.LayerPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.LayerPanel.Controls.Add(this.LayerNew, 2, 0);
			this.LayerPanel.Controls.Add(this.LayerBox, 0, 0);
			this.LayerPanel.Location = new System.Drawing.Point(9, 20);
			this.LayerPanel.Name = "LayerPanel";
			this.LayerPanel.RowCount = 2;
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.LayerPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.LayerPanel.Size = new System.Drawing.Size(426, 27);
			this.LayerPanel.TabIndex = 0;
			// 
			// LayerNew
			// 
			this.LayerNew.Appearance = System.Windows.Forms.Appearance.Button;
			this.LayerNew.AutoCheck = false;
			this.LayerNew.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayerNew.FlatAppearance.BorderSize = 0;
			this.LayerNew.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.LayerNew.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.LayerNew.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.LayerNew.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.LayerNew.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LayerNew.Image = ((System.Drawing.Image)(resources.GetObject("LayerNew.Image")));
			this.LayerNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LayerNew.Location = new System.Drawing.Point(349, 0);
			this.LayerNew.Margin = new System.Windows.Forms.Padding(0);
			this.LayerNew.Name = "LayerNew";
			this.LayerNew.Size = new System.Drawing.Size(72, 23);
			this.LayerNew.TabIndex = 35;
			this.LayerNew.TabStop = false;
			this.LayerNew.Text = "      Uusi";
			this.LayerNew.Click += new System.EventHandler(this.LayerNew_Click);
			// 
			// LayerBox
			// 
			this.LayerBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LayerBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.LayerBox.FormattingEnabled = true;
			this.LayerBox.Location = new System.Drawing.Point(0, 0);
			this.LayerBox.Margin = new System.Windows.Forms.Padding(0);
			this.LayerBox.Name = "LayerBox";
			this.LayerBox.Size = new System.Drawing.Size(348, 23);
			this.LayerBox.TabIndex = 31;
			// 
			// BreaklinesGroup
			// 
			this.BreaklinesGroup.Controls.Add(this.BreaklinesPanel);
			this.BreaklinesGroup.ForeColor = System.Drawing.SystemColors.GrayText;
			this.BreaklinesGroup.Location = new System.Drawing.Point(16, 161);
			this.BreaklinesGroup.Name = "BreaklinesGroup";
			this.BreaklinesGroup.Size = new System.Drawing.Size(441, 54);
			this.BreaklinesGroup.TabIndex = 33;
			this.BreaklinesGroup.TabStop = false;
			this.BreaklinesGroup.Text = "Taiteviivat";
			// 
			// BreaklinesPanel
			// 
			this.BreaklinesPanel.ColumnCount = 8;
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 125F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 111F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 1F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 72F));
			this.BreaklinesPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 5F));
			this.BreaklinesPanel.Controls.Add(this.BreaklinesNone, 0, 0);
			this.BreaklinesPanel.Controls.Add(this.BreaklinesSelected, 2, 0);
			this.BreaklinesPanel.Controls.Add(this.BreaklinesAll, 4, 0);
			this.BreaklinesPanel.Location = new System.Drawing.Point(9, 20);
			this.BreaklinesPanel.Name = "BreaklinesPanel";
			this.BreaklinesPanel.RowCount = 2;
			this.BreaklinesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
			this.BreaklinesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 6F));
			this.BreaklinesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.BreaklinesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.BreaklinesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.BreaklinesPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
			this.BreaklinesPanel.Size = new System.Drawing.Size(426, 27);
			this.BreaklinesPanel.TabIndex = 31;
			// 
			// BreaklinesNone
			// 
			this.BreaklinesNone.Appearance = System.Windows.Forms.Appearance.Button;
			this.BreaklinesNone.AutoCheck = false;
			this.BreaklinesNone.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BreaklinesNone.FlatAppearance.BorderSize = 0;
			this.BreaklinesNone.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.BreaklinesNone.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.BreaklinesNone.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.BreaklinesNone.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BreaklinesNone.ForeColor = System.Drawing.SystemColors.ControlText;
			this.BreaklinesNone.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BreaklinesNone.Location = new System.Drawing.Point(0, 0);
			this.BreaklinesNone.Margin = new System.Windows.Forms.Padding(0);
			this.BreaklinesNone.Name = "BreaklinesNone";
			this.BreaklinesNone.Size = new System.Drawing.Size(125, 23);
			this.BreaklinesNone.TabIndex = 34;
			this.BreaklinesNone.TabStop = false;
			this.BreaklinesNone.Text = "      Ei mitään";
			this.BreaklinesNone.Click += new System.EventHandler(this.BreaklinesButtons_Click);
			// 
			// BreaklinesSelected
			// 
			this.BreaklinesSelected.Appearance = System.Windows.Forms.Appearance.Button;
			this.BreaklinesSelected.AutoCheck = false;
			this.BreaklinesSelected.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BreaklinesSelected.FlatAppearance.BorderSize = 0;
			this.BreaklinesSelected.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.BreaklinesSelected.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.BreaklinesSelected.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.BreaklinesSelected.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BreaklinesSelected.ForeColor = System.Drawing.SystemColors.ControlText;
			this.BreaklinesSelected.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BreaklinesSelected.Location = new System.Drawing.Point(126, 0);
			this.BreaklinesSelected.Margin = new System.Windows.Forms.Padding(0);
			this.BreaklinesSelected.Name = "BreaklinesSelected";
			this.BreaklinesSelected.Size = new System.Drawing.Size(111, 23);
			this.BreaklinesSelected.TabIndex = 3;
			this.BreaklinesSelected.TabStop = false;
			this.BreaklinesSelected.Text = "      Vain valitut";
			this.BreaklinesSelected.Click += new System.EventHandler(this.BreaklinesButtons_Click);
			// 
			// BreaklinesAll
			// 
			this.BreaklinesAll.Appearance = System.Windows.Forms.Appearance.Button;
			this.BreaklinesAll.AutoCheck = false;
			this.BreaklinesAll.Dock = System.Windows.Forms.DockStyle.Fill;
			this.BreaklinesAll.FlatAppearance.BorderSize = 0;
			this.BreaklinesAll.FlatAppearance.CheckedBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.BreaklinesAll.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (190)))), ((int) (((byte) (205)))), ((int) (((byte) (225)))));
			this.BreaklinesAll.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(((int) (((byte) (205)))), ((int) (((byte) (220)))), ((int) (((byte) (240)))));
			this.BreaklinesAll.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.BreaklinesAll.ForeColor = System.Drawing.SystemColors.ControlText;
			this.BreaklinesAll.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.BreaklinesAll.Location = new System.Drawing.Point(238, 0);
			this.BreaklinesAll.Margin = new System.Windows.Forms.Padding(0);
			this.BreaklinesAll.Name = "BreaklinesAll";
			this.BreaklinesAll.Size = new System.Drawing.Size(111, 23);
			this.BreaklinesAll.TabIndex = 27;
			this.BreaklinesAll.TabStop = false;
			this.BreaklinesAll.Text = "      Kaikki";
			this.BreaklinesAll.Click += new System.EventHandler(this.BreaklinesButtons_Click);
			// 
			// LayerNewName
			// 
			this.LayerNewName.Location = new System.Drawing.Point(25, 279);
			this.LayerNewName.Margin = new System.Windows.Forms.Padding(0);
			this.LayerNewName.MinimumSize = new System.Drawing.Size(4, 21);
			this.LayerNewName.Name = "LayerNewName";
			this.LayerNewName.Size = new System.Drawing.Size(200, 23);
			this.LayerNewName.TabIndex = 34;
			this.LayerNewName.WordWrap = false;
			this.LayerNewName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.LayerNewName_KeyDown);
			this.LayerNewName.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.LayerNewName_PreviewKeyDown);
			this.LayerNewName.Validating += new System.ComponentModel.CancelEventHandler(this.LayerNewName_Validating);
			// 
			// TriangulateDialog
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.CloseButton;
			this.ClientSize = new System.Drawing.Size(473, 330);
			this.Controls.Add(this.LayerNewName);
			this.Controls.Add(this.BreaklinesGroup);
			this.Controls.Add(this.LayerGroup);
			this.Controls.Add(PointsGroup);
			this.Controls.Add(this.CloseButton);
			this.Controls.Add(this.OKButton);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "TriangulateDialog";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Kolmioi maastomalli";
			PointsGroup.ResumeLayout(false);
			this.PointsPanel.ResumeLayout(false);
			this.PointsPanel.PerformLayout();
			this.LayerGroup.ResumeLayout(false);
			this.LayerPanel.ResumeLayout(false);
			this.BreaklinesGroup.ResumeLayout(false);
			this.BreaklinesPanel.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
