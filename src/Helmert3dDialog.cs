/*
 * Runs a 3D point-pair transformation on every non-deleted entity of the active layout, driven by
 * a modal dialog of up to five source points (A) and target points (B) given as north, east and
 * height. Execute fills the A rows from selected point inserts or from values stored on layer "0",
 * and always fills the B rows from that layer. It then shows the dialog in a loop: a close that
 * requests a pick lets the user pick a drawing point for that A row, and the dialog is shown
 * again. After OK, all entities are moved so centroid1 lands on the origin, transformed by
 * RStotal, then moved to centroid2, inside one undo group. If an IFC model is loaded, its Helmert
 * matrix gets the same transform, and the numeric fields a1n to b5z are written back to layer "0"
 * for the next run.
 */
using System;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Geometry;
using VectorDraw.Actions;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Xbim.Common.Geometry;

namespace mm
{
  partial class Helmert3dDialog : Form
  {
    /// <summary>
    /// Execute sets master and survey right after construction, so both are null in an instance
    /// made only by the constructor.
    /// </summary>
    private MasterForm master=null;
    private SurveyCommands survey=null;
    /// <summary>
    /// Starts true, and each successful pick in Execute sets it true again.
    /// </summary>
    private bool changed=true;
    /// <summary>
    /// pick holds the A row (1 to 5) whose pick was requested when the dialog closed; Execute
    /// resets it to 0 after every pass, and a non-OK close with any other value ends the loop.
    /// points is the number of active pairs, 3 by default, raised to 4 or 5 when the selection
    /// supplies a fourth or fifth point.
    /// </summary>
    private int pick=0,points=3;
    /// <summary>
    /// Numeric copies of the coordinates, a for source and b for target, with n, e and z as
    /// suffixes; after OK, Execute stores all thirty of them on layer "0".
    /// </summary>
    private double a1n=0.0,a1e=0.0,a1z=0.0,b1n=0.0,b1e=0.0,b1z=0.0;
    private double a2n=0.0,a2e=0.0,a2z=0.0,b2n=0.0,b2e=0.0,b2z=0.0;
    private double a3n=0.0,a3e=0.0,a3z=0.0,b3n=0.0,b3e=0.0,b3z=0.0;
    private double a4n=0.0,a4e=0.0,a4z=0.0,b4n=0.0,b4e=0.0,b4z=0.0;
    private double a5n=0.0,a5e=0.0,a5z=0.0,b5n=0.0,b5e=0.0,b5z=0.0;
    private gPoint[] pointsa=null;
    /// <summary>
    /// Execute moves the entities from centroid1 to the origin, applies RStotal, then moves them to
    /// centroid2, so all three must be set before the dialog returns OK.
    /// </summary>
    private gPoint centroid1=null,centroid2=null;
    private Matrix RStotal=null;

    private IContainer components;
    private Button CloseButton;
    private Button OKButton;
    private TextBox B2N;
    private TextBox B2E;
    private TextBox B1N;
    private TextBox B1E;
    private TextBox A1N;
    private TextBox A1E;
    private TextBox A2N;
    private TextBox A2E;
    private TextBox E1;
    private Label A1NLabel;
    private Label A1Label;
    private ToolButton A1Pick;
    private Label A1ELabel;
    private ToolTip Tooltip;
    private ToolButton A2Pick;
    private Label A2ELabel;
    private Label A2Label;
    private Label B1NLabel;
    private Label B1ELabel;
    private Label B2NLabel;
    private Label B1Label;
    private Label B2ELabel;
    private Label B2Label;
    private ToolButton Clear;
    private ToolButton Revert;
    private ToolButton Save;
    private ToolButton Delete;
    private Label E1Label;
    private Label A2NLabel;
    private TableLayoutPanel HelmertPanel;
    private TableLayoutPanel BottomPanel;
    private Label B3Label;
    private Label A3Label;
    private ToolButton A3Pick;
    private Label A3NLabel;
    private Label A3ELabel;
    private Label B3NLabel;
    private Label B3ELabel;
    private TextBox A3N;
    private TextBox B3E;
    private TextBox B3N;
    private TextBox A3E;
    private Label B3ZLabel;
    private Label A3ZLabel;
    private Label B2ZLabel;
    private Label A2ZLabel;
    private Label B1ZLabel;
    private Label A1ZLabel;
    private TextBox B3Z;
    private TextBox A3Z;
    private TextBox B2Z;
    private TextBox A2Z;
    private TextBox B1Z;
    private TextBox A1Z;
    private Label A4Label;
    private Label A4NLabel;
    private Label A4ELabel;
    private Label A4ZLabel;
    private TextBox A4N;
    private TextBox A4E;
    private TextBox A4Z;
    private Label B4Label;
    private Label B4NLabel;
    private Label B4ELabel;
    private Label B4ZLabel;
    private TextBox B4N;
    private TextBox B4E;
    private TextBox B4Z;
    private Label E2Label;
    private Label E3Label;
    private Label E4Label;
    private TextBox E2;
    private TextBox E3;
    private TextBox E4;
    private ToolButton A4Pick;
    private Label A5Label;
    private Label B5Label;
    private ToolButton A5Pick;
    private Label A5NLabel;
    private Label A5ELabel;
    private Label A5ZLabel;
    private Label B5NLabel;
    private Label B5ELabel;
    private Label B5ZLabel;
    private TextBox A5N;
    private TextBox A5E;
    private TextBox A5Z;
    private TextBox B5N;
    private TextBox B5E;
    private TextBox B5Z;
    private Label E5Label;
    private TextBox E5;
    private ToolButton Show4;
    private ToolButton Show5;
    private ToolButton ZeroHeights;
    private TableLayoutPanel SavePanel;
    private TextComboBox SaveList;
    private ToolButton Export;
    private ToolButton Import;
    private TextBox ScaleFactor;
    private ToolButton FromCoordinateSystem;
    private Label ScaleFactorLabel;

    // Constructor
    
    public Helmert3dDialog()
    {
      // Builds the controls declared above; Execute fills their text afterwards.
      InitializeComponent();
    }

    // Execute a dialog.
    
    public static bool Execute(SurveyCommands survey)
    {
      // Becomes true only when the dialog is accepted with OK, and then the transformation runs.
      bool ret=false;
      MasterForm master=survey.Master;
      vdDocument doc=master.Document;

      // An empty active layout opens no dialog at all, and the method beeps and returns false.
      if (doc.ActiveLayOut.Entities.Count!=0)
      {
        Helmert3dDialog dialog=new Helmert3dDialog();

        dialog.master=master;
        dialog.survey=survey;
        // The save list is refreshed before any coordinate box is filled.
        dialog.SaveListUpdate(null);

        // Get the initial insert values from selection.

        vdSelection selection=master.Selection;
        // index counts accepted selected points and decides which A row the next one fills. For
        // example, with two point inserts and a line selected, the line is skipped and index ends
        // at 2, so rows A3 to A5 later come from layer "0".
        int count=selection.Count;
        int index=0;

        for (int i=0;i<count;i++)
        {
          vdFigure figure=selection[i];

          // Only non-deleted inserts that carry an MM_PNT extended property count as points.
          if (!figure.Deleted&&figure is vdInsert&&figure.XProperties.FindName("MM_PNT")!=null)
          {
            gPoint point=(figure as vdInsert).InsertionPoint;
            
            if (index==0)
            {
              // North boxes take the y coordinate and east boxes take x, here and in every fill
              // below.
              dialog.A1N.Text=Utility.NumberFormat(master,point.y,Utility.NumberUnit.m);
              dialog.A1E.Text=Utility.NumberFormat(master,point.x,Utility.NumberUnit.m);            
              dialog.A1Z.Text=Utility.NumberFormat(master,point.z,Utility.NumberUnit.m);            
              index++;
            }
            else if (index==1)
            {
              dialog.A2N.Text=Utility.NumberFormat(master,point.y,Utility.NumberUnit.m);
              dialog.A2E.Text=Utility.NumberFormat(master,point.x,Utility.NumberUnit.m);            
              dialog.A2Z.Text=Utility.NumberFormat(master,point.z,Utility.NumberUnit.m);            
              index++;
            }
            else if (index==2)
            {
              dialog.A3N.Text=Utility.NumberFormat(master,point.y,Utility.NumberUnit.m);
              dialog.A3E.Text=Utility.NumberFormat(master,point.x,Utility.NumberUnit.m);            
              dialog.A3Z.Text=Utility.NumberFormat(master,point.z,Utility.NumberUnit.m);            
              index++;
            }
            else if (index==3)
            {
              dialog.A4N.Text=Utility.NumberFormat(master,point.y,Utility.NumberUnit.m);
              dialog.A4E.Text=Utility.NumberFormat(master,point.x,Utility.NumberUnit.m);            
              dialog.A4Z.Text=Utility.NumberFormat(master,point.z,Utility.NumberUnit.m);            
              index++;

              // A fourth selected point switches row 4 on and enables its pick button and its A
              // and B boxes, just as the Show4 toggle would, and raises points to 4.
              dialog.Show4.Checked=true;     
              dialog.Show4.Image=Properties.Resources.Visible;
              dialog.Show4.Text="      Päällä";
              dialog.A4Pick.Enabled=true;
              dialog.A4N.Enabled=true;
              dialog.A4E.Enabled=true;
              dialog.A4Z.Enabled=true;
              dialog.B4N.Enabled=true;
              dialog.B4E.Enabled=true;
              dialog.B4Z.Enabled=true;
              dialog.points=4;
            }
            else
            {
              dialog.A5N.Text=Utility.NumberFormat(master,point.y,Utility.NumberUnit.m);
              dialog.A5E.Text=Utility.NumberFormat(master,point.x,Utility.NumberUnit.m);            
              dialog.A5Z.Text=Utility.NumberFormat(master,point.z,Utility.NumberUnit.m);            
              index++;

              // The fifth point does the same for row 5, sets points to 5, and the break below
              // ignores any later selected points.
              dialog.Show5.Checked=true;     
              dialog.Show5.Image=Properties.Resources.Visible;
              dialog.Show5.Text="      Päällä";
              dialog.A5Pick.Enabled=true;
              dialog.A5N.Enabled=true;
              dialog.A5E.Enabled=true;
              dialog.A5Z.Enabled=true;
              dialog.B5N.Enabled=true;
              dialog.B5E.Enabled=true;
              dialog.B5Z.Enabled=true;
              dialog.points=5;

              break;
            }
          }
        }

        // Get the initial default values.

        vdPrimary ldata=doc.Layers.FindName("0");

        // Each A row that the selection did not fill falls back to the value stored on layer "0",
        // with 0.0 when none is stored. For example, index 3 fills only rows A4 and A5 from the
        // layer.
        if(index<1)
        {
          dialog.A1N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA1N",0.0),Utility.NumberUnit.m);
          dialog.A1E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA1E",0.0),Utility.NumberUnit.m);
          dialog.A1Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA1Z",0.0),Utility.NumberUnit.m);
        }    
        if(index<2)
        {
          dialog.A2N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA2N",0.0),Utility.NumberUnit.m);
          dialog.A2E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA2E",0.0),Utility.NumberUnit.m);
          dialog.A2Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA2Z",0.0),Utility.NumberUnit.m);
        }    
        if(index<3)
        {
          dialog.A3N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA3N",0.0),Utility.NumberUnit.m);
          dialog.A3E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA3E",0.0),Utility.NumberUnit.m);
          dialog.A3Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA3Z",0.0),Utility.NumberUnit.m);
        }    
        if(index<4)
        {
          dialog.A4N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA4N",0.0),Utility.NumberUnit.m);
          dialog.A4E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA4E",0.0),Utility.NumberUnit.m);
          dialog.A4Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA4Z",0.0),Utility.NumberUnit.m);
        }    
        if(index<5)
        {
          dialog.A5N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA5N",0.0),Utility.NumberUnit.m);
          dialog.A5E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA5E",0.0),Utility.NumberUnit.m);
          dialog.A5Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DA5Z",0.0),Utility.NumberUnit.m);
        }    

        // The selection supplies only source points, so the target rows always come from layer
        // "0".
        dialog.B1N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB1N",0.0),Utility.NumberUnit.m);
        dialog.B1E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB1E",0.0),Utility.NumberUnit.m);
        dialog.B1Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB1Z",0.0),Utility.NumberUnit.m);
        dialog.B2N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB2N",0.0),Utility.NumberUnit.m);
        dialog.B2E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB2E",0.0),Utility.NumberUnit.m);
        dialog.B2Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB2Z",0.0),Utility.NumberUnit.m);
        dialog.B3N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB3N",0.0),Utility.NumberUnit.m);
        dialog.B3E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB3E",0.0),Utility.NumberUnit.m);
        dialog.B3Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB3Z",0.0),Utility.NumberUnit.m);
        dialog.B4N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB4N",0.0),Utility.NumberUnit.m);
        dialog.B4E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB4E",0.0),Utility.NumberUnit.m);
        dialog.B4Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB4Z",0.0),Utility.NumberUnit.m);
        dialog.B5N.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB5N",0.0),Utility.NumberUnit.m);
        dialog.B5E.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB5E",0.0),Utility.NumberUnit.m);
        dialog.B5Z.Text=Utility.NumberFormat(master,Utility.PropertyGet(ldata,"MM_HLM3DB5Z",0.0),Utility.NumberUnit.m);

        // Each box's Tag records the text it was filled with, and a pick below updates Text and
        // Tag together.
        dialog.A1N.Tag=dialog.A1N.Text;
        dialog.A1E.Tag=dialog.A1E.Text;
        dialog.A1Z.Tag=dialog.A1Z.Text;
        dialog.B1N.Tag=dialog.B1N.Text;
        dialog.B1E.Tag=dialog.B1E.Text;
        dialog.B1Z.Tag=dialog.B1Z.Text;

        dialog.A2N.Tag=dialog.A2N.Text;
        dialog.A2E.Tag=dialog.A2E.Text;
        dialog.A2Z.Tag=dialog.A2Z.Text;
        dialog.B2N.Tag=dialog.B2N.Text;
        dialog.B2E.Tag=dialog.B2E.Text;
        dialog.B2Z.Tag=dialog.B2Z.Text;

        dialog.A3N.Tag=dialog.A3N.Text;
        dialog.A3E.Tag=dialog.A3E.Text;
        dialog.A3Z.Tag=dialog.A3Z.Text;
        dialog.B3N.Tag=dialog.B3N.Text;
        dialog.B3E.Tag=dialog.B3E.Text;
        dialog.B3Z.Tag=dialog.B3Z.Text;

        dialog.A4N.Tag=dialog.A4N.Text;
        dialog.A4E.Tag=dialog.A4E.Text;
        dialog.A4Z.Tag=dialog.A4Z.Text;
        dialog.B4N.Tag=dialog.B4N.Text;
        dialog.B4E.Tag=dialog.B4E.Text;
        dialog.B4Z.Tag=dialog.B4Z.Text;

        dialog.A5N.Tag=dialog.A5N.Text;
        dialog.A5E.Tag=dialog.A5E.Text;
        dialog.A5Z.Tag=dialog.A5Z.Text;
        dialog.B5N.Tag=dialog.B5N.Text;
        dialog.B5E.Tag=dialog.B5E.Text;
        dialog.B5Z.Tag=dialog.B5Z.Text;

        // Finally execute the dialog.

        dialog.ActiveControl=dialog.B1N;

        // The same dialog instance is shown again on each pass, with Value_Validating called
        // before every show. OK ends the loop with ret true, a close that requests a pick runs one
        // pick and loops, and any other close ends it with ret false.
        for (bool done=false;!done;)
        {
          dialog.Value_Validating(null,new CancelEventArgs());

          if (dialog.ShowDialog(master)==System.Windows.Forms.DialogResult.OK)
          {
            done=true;
            ret=true;
          }
          else if (dialog.pick==1)
          {
            // The dialog is closed at this point, so the user picks in the drawing, and the prompt
            // is cleared again whatever the result.
            doc.Prompt("Pisteen A1 sijainti");

            gPoint pnt;
            // If the pick is cancelled, row A1 keeps its previous values and the dialog simply
            // reopens.
            StatusCode sts=doc.ActionUtility.getUserPoint(out pnt);

            doc.Prompt(null);

            if (sts!=StatusCode.Cancel)
            {
              // The picked point is converted with User2WorldMatrix, so the stored coordinates are
              // world coordinates and not those of the current user system.
              pnt=doc.User2WorldMatrix.Transform(pnt);

              dialog.A1N.Text=Utility.NumberFormat(master,pnt.y,Utility.NumberUnit.m);
              dialog.A1E.Text=Utility.NumberFormat(master,pnt.x,Utility.NumberUnit.m);
              dialog.A1Z.Text=Utility.NumberFormat(master,pnt.z,Utility.NumberUnit.m);
              dialog.A1N.Tag=dialog.A1N.Text;
              dialog.A1E.Tag=dialog.A1E.Text;
              dialog.A1Z.Tag=dialog.A1Z.Text;
              // A picked point is an edit like a typed one, so it can be saved.
              dialog.changed=true;
            }
          }
          else if (dialog.pick==2)
          {
            // Same pick sequence as for A1, filling row A2.
            doc.Prompt("Pisteen A2 sijainti");

            gPoint pnt;
            StatusCode sts=doc.ActionUtility.getUserPoint(out pnt);

            doc.Prompt(null);

            if (sts!=StatusCode.Cancel)
            {
              pnt=doc.User2WorldMatrix.Transform(pnt);

              dialog.A2N.Text=Utility.NumberFormat(master,pnt.y,Utility.NumberUnit.m);
              dialog.A2E.Text=Utility.NumberFormat(master,pnt.x,Utility.NumberUnit.m);
              dialog.A2Z.Text=Utility.NumberFormat(master,pnt.z,Utility.NumberUnit.m);
              dialog.A2N.Tag=dialog.A2N.Text;
              dialog.A2E.Tag=dialog.A2E.Text;
              dialog.A2Z.Tag=dialog.A2Z.Text;
              dialog.changed=true;
            }
          }
          else if (dialog.pick==3)
          {
            // Same pick sequence as for A1, filling row A3.
            doc.Prompt("Pisteen A3 sijainti");

            gPoint pnt;
            StatusCode sts=doc.ActionUtility.getUserPoint(out pnt);

            doc.Prompt(null);

            if (sts!=StatusCode.Cancel)
            {
              pnt=doc.User2WorldMatrix.Transform(pnt);

              dialog.A3N.Text=Utility.NumberFormat(master,pnt.y,Utility.NumberUnit.m);
              dialog.A3E.Text=Utility.NumberFormat(master,pnt.x,Utility.NumberUnit.m);
              dialog.A3Z.Text=Utility.NumberFormat(master,pnt.z,Utility.NumberUnit.m);
              dialog.A3N.Tag=dialog.A3N.Text;
              dialog.A3E.Tag=dialog.A3E.Text;
              dialog.A3Z.Tag=dialog.A3Z.Text;
              dialog.changed=true;
            }
          }
          else if (dialog.pick==4)
          {
            // Same pick sequence as for A1, filling row A4.
            doc.Prompt("Pisteen A4 sijainti");

            gPoint pnt;
            StatusCode sts=doc.ActionUtility.getUserPoint(out pnt);

            doc.Prompt(null);

            if (sts!=StatusCode.Cancel)
            {
              pnt=doc.User2WorldMatrix.Transform(pnt);

              dialog.A4N.Text=Utility.NumberFormat(master,pnt.y,Utility.NumberUnit.m);
              dialog.A4E.Text=Utility.NumberFormat(master,pnt.x,Utility.NumberUnit.m);
              dialog.A4Z.Text=Utility.NumberFormat(master,pnt.z,Utility.NumberUnit.m);
              dialog.A4N.Tag=dialog.A4N.Text;
              dialog.A4E.Tag=dialog.A4E.Text;
              dialog.A4Z.Tag=dialog.A4Z.Text;
              dialog.changed=true;
            }
          }
          else if (dialog.pick==5)
          {
            // Same pick sequence as for A1, filling row A5.
            doc.Prompt("Pisteen A5 sijainti");

            gPoint pnt;
            StatusCode sts=doc.ActionUtility.getUserPoint(out pnt);

            doc.Prompt(null);

            if (sts!=StatusCode.Cancel)
            {
              pnt=doc.User2WorldMatrix.Transform(pnt);

              dialog.A5N.Text=Utility.NumberFormat(master,pnt.y,Utility.NumberUnit.m);
              dialog.A5E.Text=Utility.NumberFormat(master,pnt.x,Utility.NumberUnit.m);
              dialog.A5Z.Text=Utility.NumberFormat(master,pnt.z,Utility.NumberUnit.m);
              dialog.A5N.Tag=dialog.A5N.Text;
              dialog.A5E.Tag=dialog.A5E.Text;
              dialog.A5Z.Tag=dialog.A5Z.Text;
              dialog.changed=true;
            }
          }
          else
          {
            done=true;
          }

          // Resetting pick means a later close without a pick request ends the loop instead of
          // starting another pick.
          dialog.pick=0;
        }

        // Do the command.

        if (ret)
        {
          // Everything below up to UndoEnd forms one undo step, so a single undo reverts the whole
          // transformation.
          int undohandle=Utility.UndoBegin(doc);

          master.Progress.Wait(true);
          doc.DisableRedraw=true;

          // The current lock method is saved and all layers are enabled, so entities on locked
          // layers move too; the saved method is restored after the transform.
          vdDocument.LockLayerMethodEnum lockLayerMethod=doc.LockLayerMethod;

          doc.LockLayerMethod=vdDocument.LockLayerMethodEnum.EnableAll;

          // The transform acts on every non-deleted entity of the active layout, whatever the user
          // had selected before.
          Utility.SelectNone(selection);

          foreach (vdFigure figure in doc.ActiveLayOut.Entities)
          {
            if (!figure.Deleted)
              selection.AddItem(figure);
          }

          // Transform the IFC Helmert matrix if IFC is loaded.

          if (master.XBimModel != null)
          {
            double s1=1.0-(dialog.RStotal.Properties.Scales as gPoint).x;
            
            // The IFC model and the drawing may use different length units, and the centroids
            // below are converted when they differ.
            bool ifcUnitsIsMM=master.XBimModel.UnitIsMM();
            bool mUnitsIsMM=Utility.UnitIsMM(doc);
            Xbim.Common.Geometry.XbimMatrix3D m=new Xbim.Common.Geometry.XbimMatrix3D();

            // RStotal's elements are copied with row and column swapped (A10 to M12, A30 to M14)
            // into the linear part of the IFC matrix; the offsets are set further down.
            m.M11=dialog.RStotal.A00;
            m.M12=dialog.RStotal.A10;
            m.M13=dialog.RStotal.A20;
            m.M14=dialog.RStotal.A30;
            m.M21=dialog.RStotal.A01;
            m.M22=dialog.RStotal.A11;
            m.M23=dialog.RStotal.A21;
            m.M24=dialog.RStotal.A31;
            m.M31=dialog.RStotal.A02;
            m.M32=dialog.RStotal.A12;
            m.M33=dialog.RStotal.A22;
            m.M34=dialog.RStotal.A32;

            // When the units differ, centroid coordinates are multiplied by 1000 for a millimetre
            // IFC model and by 0.001 otherwise. For example, a drawing centroid x of 250.0 becomes
            // 250000.0 for an IFC model in millimetres.
            Xbim.Common.Geometry.XbimPoint3D p1=new Xbim.Common.Geometry.XbimPoint3D(ifcUnitsIsMM==mUnitsIsMM?dialog.centroid1.x:dialog.centroid1.x*(ifcUnitsIsMM?1000.0:0.001),ifcUnitsIsMM==mUnitsIsMM?dialog.centroid1.y:dialog.centroid1.y*(ifcUnitsIsMM?1000.0:0.001),ifcUnitsIsMM==mUnitsIsMM?dialog.centroid1.z:dialog.centroid1.z*(ifcUnitsIsMM?1000.0:0.001));
            Xbim.Common.Geometry.XbimPoint3D p2=new Xbim.Common.Geometry.XbimPoint3D(ifcUnitsIsMM==mUnitsIsMM?dialog.centroid2.x:dialog.centroid2.x*(ifcUnitsIsMM?1000.0:0.001),ifcUnitsIsMM==mUnitsIsMM?dialog.centroid2.y:dialog.centroid2.y*(ifcUnitsIsMM?1000.0:0.001),ifcUnitsIsMM==mUnitsIsMM?dialog.centroid2.z:dialog.centroid2.z*(ifcUnitsIsMM?1000.0:0.001));
            // The offset becomes the transformed negative of centroid1 plus centroid2. A point q
            // then maps to M·q + (M·(−c1) + c2) = M·(q − c1) + c2, the same result as the move,
            // transform, move steps applied to the drawing below.
            Xbim.Common.Geometry.XbimPoint3D p3=new Xbim.Common.Geometry.XbimPoint3D(-p1.X,-p1.Y,-p1.Z);

            p3=m.Transform(p3); // With new rotation
            m.OffsetX=p3.X+p2.X;
            m.OffsetY=p3.Y+p2.Y;
            m.OffsetZ=p3.Z+p2.Z;

            master.XBimModel.TransformHelmertMatrix(m);
          }

          // A simple move and rotation.

          if(master.XBimModel!=null)
          {
            master.XBimModel.HelmertExecuting=true;  // Don't update IFC coordinates on transformations.
          }

          // The moves and the transform below run in world coordinates.
          Utility.BeginWCS(master); // If we are in PCS coordinatesm we need to switch to WCS.

          // RStotal acts about the origin, so the entities are first moved so centroid1 sits at
          // the origin and afterwards moved onto centroid2. Skipping the first move would swing
          // the data around the world origin. For example, with centroid1 (100,200,0), a point at
          // (101,200,0) is moved to (1,0,0), transformed there, then shifted by centroid2.
          gPoint ORIGO=new gPoint(0.0,0.0,0.0);

          doc.CommandAction.CmdMove(selection,dialog.centroid1,ORIGO);
          selection.Transformby(dialog.RStotal);
          doc.CommandAction.CmdMove(selection,ORIGO,dialog.centroid2);
          // Zooms to the extents so the moved data is visible.
          doc.CommandAction.Zoom("E",null,null);

		      // The user coordinate system is refreshed after the drawing has been transformed.
		      Utility.UpdateUCS(master);
          
          if (master.XBimModel!=null)
          {
            // Lets the IFC model react to transformations again, now that the Helmert move is
            // done.
            master.XBimModel.HelmertExecuting=false;
          }

          // Clears the working selection of all entities before the lock method and redraw are
          // restored.
          Utility.SelectNone(selection);
          
          doc.LockLayerMethod=lockLayerMethod;
          doc.DisableRedraw=false;
          doc.Invalidate();

          // Set Values back to configuration.

          Utility.PropertySet(ldata,"MM_HLM3DA1N",dialog.a1n);
          Utility.PropertySet(ldata,"MM_HLM3DA1E",dialog.a1e);
          Utility.PropertySet(ldata,"MM_HLM3DA1Z",dialog.a1z);
          Utility.PropertySet(ldata,"MM_HLM3DB1N",dialog.b1n);
          Utility.PropertySet(ldata,"MM_HLM3DB1E",dialog.b1e);
          Utility.PropertySet(ldata,"MM_HLM3DB1Z",dialog.b1z);

          Utility.PropertySet(ldata,"MM_HLM3DA2N",dialog.a2n);
          Utility.PropertySet(ldata,"MM_HLM3DA2E",dialog.a2e);
          Utility.PropertySet(ldata,"MM_HLM3DA2Z",dialog.a2z);
          Utility.PropertySet(ldata,"MM_HLM3DB2N",dialog.b2n);
          Utility.PropertySet(ldata,"MM_HLM3DB2E",dialog.b2e);
          Utility.PropertySet(ldata,"MM_HLM3DB2Z",dialog.b2z);

          Utility.PropertySet(ldata,"MM_HLM3DA3N",dialog.a3n);
          Utility.PropertySet(ldata,"MM_HLM3DA3E",dialog.a3e);
          Utility.PropertySet(ldata,"MM_HLM3DA3Z",dialog.a3z);
          Utility.PropertySet(ldata,"MM_HLM3DB3N",dialog.b3n);
          Utility.PropertySet(ldata,"MM_HLM3DB3E",dialog.b3e);
          Utility.PropertySet(ldata,"MM_HLM3DB3Z",dialog.b3z);

          Utility.PropertySet(ldata,"MM_HLM3DA4N",dialog.a4n);
          Utility.PropertySet(ldata,"MM_HLM3DA4E",dialog.a4e);
          Utility.PropertySet(ldata,"MM_HLM3DA4Z",dialog.a4z);
          Utility.PropertySet(ldata,"MM_HLM3DB4N",dialog.b4n);
          Utility.PropertySet(ldata,"MM_HLM3DB4E",dialog.b4e);
          Utility.PropertySet(ldata,"MM_HLM3DB4Z",dialog.b4z);

          Utility.PropertySet(ldata,"MM_HLM3DA5N",dialog.a5n);
          Utility.PropertySet(ldata,"MM_HLM3DA5E",dialog.a5e);
          Utility.PropertySet(ldata,"MM_HLM3DA5Z",dialog.a5z);
          Utility.PropertySet(ldata,"MM_HLM3DB5N",dialog.b5n);
          Utility.PropertySet(ldata,"MM_HLM3DB5E",dialog.b5e);
          Utility.PropertySet(ldata,"MM_HLM3DB5Z",dialog.b5z);

          // Ends the wait state that was started before the transform.
          master.Progress.Wait(false);
          // Closes the undo group opened before the transform.
          Utility.UndoEnd(doc,false,undohandle);        
        }

        // The single dialog instance is disposed once, after the loop and any transformation,
        // because it was reused for every show.
        dialog.Dispose();
      }
      else
      {
        // Reached when the active layout has no entities.
        Utility.Beep();
      }
      
      // True only when the transformation was applied.
      return ret;
    }
  }
}
