/*
 * Shows the keyboard mode by polling Device.AlphaMode. Start paints it at once and turns the timer
 * on, each tick repaints it, and Stop turns the timer off. AlphaModeOff changes the mode itself
 * and repaints without waiting for a tick.
 */
using System;
using System.Windows.Forms;
using datalogic.device;

namespace KBDStatusLabelLib
{
    public enum TerminalTypes
    {
        Auto = 0,
        INTERMEC2
    }

    /// <summary>
    /// Title-bar label that shows the terminal's keyboard mode, " abc" for alpha and " 123" for
    /// numeric, refreshed on its timer between Start and Stop.
    /// </summary>
    public class KBDStatusLabel : Label
    {
        Timer RefreshTimer = new Timer();

        public TerminalTypes TerminalType;

        public KBDStatusLabel()
        {
            RefreshTimer.Tick += RefreshTimer_Tick;
        }

        public int TimerIntervalMS
        {
            get { return RefreshTimer.Interval; }
            set { RefreshTimer.Interval = value; }
        }

        public void Start()
        {
            // Painting before enabling the timer shows the right mode straight away instead of one
            // interval later.
            ShowMode();
            RefreshTimer.Enabled = true;
        }

        public void Stop()
        {
            RefreshTimer.Enabled = false;
        }

        public void AlphaModeOff()
        {
            Device.AlphaMode = false;
            ShowMode();
        }

        void ShowMode()
        {
            Text = Device.AlphaMode ? " abc" : " 123";
        }

        void RefreshTimer_Tick(object sender, EventArgs e)
        {
            ShowMode();
        }

        /// <summary>
        /// The timer is created with the label, so the label disposes it along with itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                RefreshTimer.Dispose();
            base.Dispose(disposing);
        }
    }
}
