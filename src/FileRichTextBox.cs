/*
 * A RichTextBox with no word wrap that draws gray vertical lines at fixed-width column boundaries.
 * The column positions come from an UnknownFormatDialog found through DialogHandle. When that
 * dialog is present, thumb drags and mouse-wheel turns become single-line scrolls, and the
 * dialog's Scrolled flag is set. Focus-gain messages are never passed to the base control.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace mm
{
    class FileRichTextBox : RichTextBox
    {


        const int WM_USER = 0x400;
        const int EM_GETSCROLLPOS = WM_USER + 229;
        const int EM_SETSCROLLPOS = WM_USER + 230;
        const int SB_HORZ = 0;
        const int SB_VERT = 1;
        const int SB_THUMBPOSITION = 4;


        const uint WM_MOUSEWHEEL = 0x020A;
        const int WM_VSCROLL = 0x115;
        const uint SB_LINEUP = 0;
        const uint SB_LINEDOWN = 1;
        const uint SB_THUMBTRACK = 5; // Vertical thumb 


        const int WM_PAINT = 15;
        const int WM_SETFOCUS = 7;
        const int WM_KILLFOCUS = 8;


        UnknownFormatDialog dialog;

        /// <summary>
        /// Last thumb-track position seen, or -1 when no drag is in progress; any other scroll
        /// action resets it.
        /// </summary>
        int lastThumb = -1;


        public FileRichTextBox()
        {
            WordWrap = false;
            ScrollBars = RichTextBoxScrollBars.Vertical;
            HideSelection = true;
        }

        public IntPtr DialogHandle { get; set; }


        /// <summary>
        /// A null lookup is not cached, so the handle is resolved again on each access until it
        /// maps to an UnknownFormatDialog.
        /// </summary>
        UnknownFormatDialog Dialog
        {
            get
            {
                if (dialog == null)
                {
                    Control c = Control.FromHandle(DialogHandle);
                    dialog = c as UnknownFormatDialog;
                }
                return dialog;
            }
        }


        int _w1 = -1;
        int _w = -1;


        public int W1 { get { if (_w1 < 0 || _w < 0) { CalcWs(); } return _w1; } }

        public int W { get { if (_w1 < 0 || _w < 0) { CalcWs(); } return _w; } }

        /// <summary>
        /// The width of "AA" minus the width of "A" gives one character's advance without the
        /// padding MeasureString adds once; for example, 18 - 11 gives W = 7.
        /// </summary>
        void CalcWs()
        {
            _w1 = (int)this.CreateGraphics().MeasureString("A", this.Font).Width;
            int w2 = (int)this.CreateGraphics().MeasureString("AA", this.Font).Width;
            _w = w2 - _w1;

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Dialog != null && Dialog.FixedWidth && Dialog.FixedIndicies != null)
            {


                int h = this.Height;
                int w = this.Width;

                foreach (int i in Dialog.FixedIndicies)
                {

                    // With W = 7, index 10 puts the line at x = 71; the loop stops at the first
                    // index past the control width.
                    int j = W * i + 1;

                    if (j > w) { break; }

                    e.Graphics.DrawLine(new Pen(Color.Gray, 2), j, 0, j, h);



                }
            }



            base.OnPaint(e);
        }


        static void Intercept(ref Message m)
        {
            var wParamValue = (long)m.WParam;
            // Bit 7 of the wheel delta's low byte tells the direction for ±120: -120 gives 0x88
            // (down) and 120 gives 0x78 (up).
            var currentVerticalScrollAction = (wParamValue >> 16) & 0xFF;
            var scrollDown = 1 == (currentVerticalScrollAction >> 7);

            if (scrollDown)
            {
                NativeMethods.SendMessage(m.HWnd, WM_VSCROLL, (IntPtr)SB_LINEDOWN, (IntPtr)0);
            }
            else
                NativeMethods.SendMessage(m.HWnd, WM_VSCROLL, (IntPtr)SB_LINEUP, (IntPtr)0);
        }


        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_VSCROLL)
            {
                if (Dialog != null)
                {
                    // Each change in thumb position scrolls exactly one line in the drag
                    // direction; the first track message only records the position.
                    if (((long)m.WParam & 0xFF) == SB_THUMBTRACK)
                    {
                        int pos = (int)(((long)m.WParam >> 16) & 0xFFFF);
                        if (lastThumb >= 0 && pos != lastThumb)
                        {
                            NativeMethods.SendMessage(m.HWnd, WM_VSCROLL, (IntPtr)(pos > lastThumb ? SB_LINEDOWN : SB_LINEUP), (IntPtr)0);
                        }
                        lastThumb = pos;
                    }
                    else { lastThumb = -1; base.WndProc(ref m); }
                    Dialog.Scrolled = true;
                }
                else { base.WndProc(ref m); }


            }
            else if (m.Msg == WM_MOUSEWHEEL)
            {
                if (Dialog != null)
                {
                    Intercept(ref m);
                    Dialog.Scrolled = true;
                }
                else
                { base.WndProc(ref m); }
            }




            else if (m.Msg == WM_PAINT)
            {
                // The base paints the text first, then OnPaint runs again with a fresh Graphics so
                // the column lines are drawn over it.
                base.WndProc(ref m);
                using (Graphics g = this.CreateGraphics())
                {
                    this.OnPaint(new PaintEventArgs(g, this.ClientRectangle));
                }
            }
            else if (m.Msg == WM_SETFOCUS)
            {
                // Base is skipped here, so the control never handles gaining focus.
                m.Msg = WM_KILLFOCUS;
            }
            else
            {
                base.WndProc(ref m);
            }


        }


    }
}
