using System.Windows.Forms;

namespace mm
{
    /// <summary>
    /// The busy cursor and the progress bar of the main window's prompt line.
    /// </summary>
    internal class Progress
    {
        private readonly Form form;
        private readonly ProgressBar bar;

        public Progress(Form form, ProgressBar bar)
        {
            this.form = form;
            this.bar = bar;
            bar.Visible = false;
        }

        /// <summary>
        /// Shows or hides the busy cursor.
        /// </summary>
        public void Wait(bool on = true)
        {
            form.UseWaitCursor = on;
            Cursor.Current = on ? Cursors.WaitCursor : Cursors.Default;
        }

        /// <summary>
        /// Shows the progress of a long job, 1..100; 0 hides the bar.
        /// </summary>
        public void Percent(int percent)
        {
            bar.Visible = percent > 0;
            bar.Value = System.Math.Max(0, System.Math.Min(100, percent));
            bar.Update();
        }
    }
}
