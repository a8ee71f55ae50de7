/*
 * Overlays tool buttons on a CAD control. The buttons stay hidden until hovered or checked, and
 * are painted straight onto the drawing surface. Each ViewToolButton joins a ViewTools through its
 * Controller property, and the ViewTools keeps the union of their bounds so it can invalidate just
 * that area. ViewTools listens to the CAD control's mouse, focus, scroll and draw events. It
 * tracks the hovered button in a static field shared with the buttons, and swallows mouse-down
 * events over a button. Buttons with a Menu show it on click, and static flags coordinate opening
 * and closing it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using VectorDraw.Render;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.Control;

using System.ComponentModel;


namespace mm
{
  class ViewToolButton : ToolButton
  {
    /// <summary>
    /// Initializes a new instance of the ViewToolButton class.
    /// </summary>
    public ViewToolButton()
    {
      // A button stays hidden until the mouse hovers over it or it becomes Checked.
      this.Visible = false;
    }

    protected override void Dispose(bool disposing)
    {
      // Clearing these through their setters removes the button from its controller and unhooks
      // the menu events before disposal.
      Controller = null;
      Menu       = null;
      base.Dispose(disposing);
    }

    ViewTools controller;
    /// <summary>
    /// Gets/Sets the <see cref="ViewTools"/> that belongs this tool.
    /// </summary>
    public ViewTools Controller
    {
      get
      {
        return controller;
      }
      set
      {
        // Leaving the old controller and joining the new one each recompute that controller's
        // bounds.
        if (controller != null)
          controller.Remove(this);
        controller = value;
        if (controller != null)
          controller.Add(this);
      }
    }

    ContextMenuStrip menu;
    /// <summary>
    /// Gets/Sets a context menu to this tool.
    /// </summary>
    public ContextMenuStrip Menu
    {
      get
      {
        return menu;
      }
      set
      {
        // Old handlers are removed first so replacing a menu never leaves events hooked twice.
        if (menu != null)
        {
          menu.Closing -= Menu_Closing;
          menu.VisibleChanged -= Menu_VisibleChanged;
        }
        menu = value;
        if (menu != null)
        {
          menu.Closing += Menu_Closing;
          menu.VisibleChanged += Menu_VisibleChanged;
        }
      }
    }

    /// <summary>
    /// Both flags are shared by every button. MenuClosed is set when a menu closes with the mouse
    /// over its button, so the click that closed the menu does not open it again. OnClick then
    /// clears the flag.
    /// </summary>
    internal static bool MenuClosed;
    internal static bool MenuOpened;
    /// <summary>
    /// Set while an item click has kept the menu open; see Menu_VisibleChanged.
    /// </summary>
    bool reopen;

    protected override void OnClick(EventArgs e)
    {
      if (menu != null)
      {
        if (!MenuClosed)
        {
          MenuOpened = true;
          // The menu drops down from the button's bottom-left corner. A button with a menu never
          // raises the base Click.
          menu.Show(PointToScreen(new Point(0, ClientRectangle.Height)));
        }
      }
      else
        base.OnClick(e);
      MenuClosed = false;
    }

    protected override void OnCheckedChanged(EventArgs e)
    {
      base.OnCheckedChanged(e);
      // A checked button stays visible after the mouse leaves.
      this.Visible = Checked || ViewTools.hovered == this;
    }

    protected override void OnMouseLeave(EventArgs eventargs)
    {
      base.OnMouseLeave(eventargs);
      if (ViewTools.hovered == this)
      {
        // A button whose menu is open stays visible and hovered until the menu closes.
        if (!(menu != null && MenuOpened))
        {
          this.Visible = Checked;
          ViewTools.hovered = null;
        }
      }
    }

    void Menu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
    {
      // Clicking an item cancels the close, so several items can be chosen while the menu stays
      // open.
      reopen = e.CloseReason == ToolStripDropDownCloseReason.ItemClicked;
      if (reopen)
      {
        e.Cancel = true;
        return;
      }
      if (e.CloseReason != ToolStripDropDownCloseReason.ItemClicked)
      {
        // If the mouse is over the button, the close came from a click on it, and the following
        // OnClick must not reopen the menu.
        if (RectangleToScreen(ClientRectangle).Contains(Control.MousePosition))
          MenuClosed = true;
      }
      MenuOpened = false;
    }

    /// <summary>
    /// Mono hides a context menu on the mouse-up of its item even though the close was cancelled,
    /// so the menu is shown again at once where it was.
    /// </summary>
    void Menu_VisibleChanged(object sender, EventArgs e)
    {
      if (reopen && !menu.Visible)
      {
        reopen = false;
        Point location = menu.Location;
        // The show is deferred until the current visibility change finishes.
        BeginInvoke(new Action(() => menu.Show(location)));
      }
    }
  }

  /// <summary>
  /// Component that hosts the overlay buttons on a MasterForm's CAD control. Initialize must be
  /// called before the buttons take effect.
  /// </summary>
  class ViewTools : Component
  {
    protected override void Dispose(bool disposing)
    {
      // The static hovered reference is cleared so no disposed button stays hovered.
      hovered = null;
      if (master != null)
      {
        master.CAD.MouseMove -= CAD_MouseMove;
        master.CAD.vdMouseDown -= CAD_vdMouseDown;
        master.CAD.LostFocus -= CAD_LostFocus;
        master.CAD.DrawOverAll -= CAD_DrawOverAll;
        if (master.CAD.ActiveDocument != null)
          master.CAD.ActiveDocument.OnScroll -= CAD_OnScroll;
      }
      master = null;
      base.Dispose(disposing);
    }

    private MasterForm master = null;
    private List<ViewToolButton> tools = new List<ViewToolButton>();
    private Rectangle bounds;
    /// <summary>
    /// Static, so only one hovered button exists across all ViewTools instances, and the buttons
    /// read it directly.
    /// </summary>
    internal static ViewToolButton hovered;

    /// <summary>
    /// Attaches tools to the CAD control of the given form.
    /// </summary>
    /// <param name="masterform">Form that provides the CAD control.</param>
    public void Initialize(MasterForm masterform)
    {
      if (masterform == null)
        throw new NullReferenceException();

      master = masterform;
      master.CAD.MouseMove += CAD_MouseMove;
      master.CAD.vdMouseDown += CAD_vdMouseDown;
      master.CAD.LostFocus += CAD_LostFocus;
      master.CAD.DrawOverAll += CAD_DrawOverAll;
      // The CAD control must already have an active document here, since its scroll event is
      // hooked without a null check.
      master.CAD.ActiveDocument.OnScroll += CAD_OnScroll;
      Invalidate();
    }

    /// <summary>
    /// Gets the bound rectangle in client coordinates.
    /// </summary>
    public Rectangle Bounds
    {
      get
      {
        return bounds;
      }
    }

    /// <summary>
    /// Prevents immediate updates.
    /// </summary>
    public void BeginUpdate()
    {
      updating = false;
    }

    /// <summary>
    /// Allows immediate updates and updates the control.
    /// </summary>
    public void EndUpdate()
    {
      updating = true;
      Invalidate();
      Update();
    }
    /// <summary>
    /// True means Invalidate reaches the render. BeginUpdate clears it until EndUpdate.
    /// </summary>
    bool updating = true;

    internal void Invalidate()
    {
      if (!updating)
        return;
      if (master == null)
        return;
      if (master.CAD.ActiveDocument != null && master.CAD.ActiveDocument.ActiveRender != null)
      {
        // Only the rectangle covered by the tools is redrawn.
        master.CAD.ActiveDocument.ActiveRender.Invalidate(bounds,true);
      }
    }

    internal void Update()
    {
      // Tool bounds are in their parent's coordinates. Subtracting the CAD control's Left and Top
      // turns the union into CAD client coordinates when both share a parent. With no tools,
      // bounds keeps its previous value.
      bool first = true;
      foreach (ViewToolButton tool in tools)
      {
        if (first)
          bounds = tool.Bounds;
        else
          bounds = Rectangle.Union(bounds, tool.Bounds);
        first = false;
      }
      if (master != null)
        bounds.Offset(-master.CAD.Left, -master.CAD.Top);
    }

    internal void Add(ViewToolButton tool)
    {
      tools.Add(tool);
      Update();
    }

    internal void Remove(ViewToolButton tool)
    {
      tools.Remove(tool);
      Update();
    }

    private ViewToolButton Find(Point screenpoint)
    {
      // Returns the first enabled tool whose screen rectangle contains the point, so disabled
      // tools never become hovered.
      foreach (ViewToolButton tool in tools)
        if (tool.RectangleToScreen(tool.ClientRectangle).Contains(screenpoint) && tool.Enabled)
          return tool;
      return null;
    }
    void CAD_OnScroll(object sender, ref double cx, ref double cy, ref bool cancel)
    {
      vdRender render = sender as vdRender;
      
      // The view centre is shifted by the scroll amount itself, and cancel then stops the
      // control's own scrolling.
      master.CAD.ActiveDocument.ViewCenter += new gPoint(cx, cy);


      render.Invalidate();

      cancel = true;
    }

    void CAD_DrawOverAll(object sender, vdRender render, ref bool cancel)
    {
      // Multi-viewport renders get no tool drawing. cancel is still set for every render.
      if (!(render is VportMultiRender))
      {
        // The render is unlocked, and for OpenGL first released back to the render, so GDI drawing
        // works. Locking afterwards happens in reverse order.
        if (render.IsOpenGLRender)
          render.OpenGLRender.UnlockTovdRender();

        render.UnLock();
        Graphics g = render.graphics;
        foreach (var tool in tools)
        {
          Rectangle bounds = master.CAD.RectangleToClient(tool.RectangleToScreen(tool.ClientRectangle));
          // Only tools that intersect the current clip are painted.
          if (g.ClipBounds.IntersectsWith(bounds))
          {
            if (tool.Checked)
            {
              SolidBrush sb = new SolidBrush(tool.FlatAppearance.CheckedBackColor);
              g.FillRectangle(sb, bounds);
              sb.Dispose();
            }
            // Centres the image, offset by 1 pixel. A tool with no Image draws no image.
            if (tool.Image != null)
            {
              // For a 24×24 tool at (100,10) with a 16×16 image, the image is drawn at (105,15).
              int x = bounds.Left + (bounds.Width - tool.Image.Width) / 2 + 1;
              int y = bounds.Top + (bounds.Height - tool.Image.Height) / 2 + 1;
              g.DrawImage(tool.Image, x, y, tool.Image.Width, tool.Image.Height);
            }
          }
        }
        render.Lock();

        if (render.IsOpenGLRender)
          render.OpenGLRender.LockTovdRender();
      }
      cancel = true;
    }

    void CAD_MouseMove(object sender, MouseEventArgs e)
    {
      ViewToolButton found = Find(master.CAD.PointToScreen(e.Location));
      // The previously hovered button hides again unless it is checked, and the newly found one is
      // shown.
      if (found != hovered)
      {
        if (hovered != null)
          hovered.Visible = hovered.Checked;
        hovered = found;
        if (hovered != null)
          hovered.Visible = true;
      }
    }

    void CAD_vdMouseDown(MouseEventArgs e, ref bool cancel)
    {
      // A mouse-down over a tool is cancelled, so it does not act on the drawing.
      cancel = hovered != null;
    }

    void CAD_LostFocus(object sender, EventArgs e)
    {
      // When focus leaves while a tool's menu is open, the hover and the open-menu flag are reset
      // together.
      if (hovered != null && ViewToolButton.MenuOpened)
      {
        hovered.Visible = hovered.Checked;
        hovered = null;
        ViewToolButton.MenuOpened = false;
      }
    }
  }
}
