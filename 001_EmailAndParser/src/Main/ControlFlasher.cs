using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EmailAndParser.Main
{
    /// <summary>
    /// Flashes a control's background to draw the eye to it, with an optional tooltip.
    /// </summary>
    public static class ControlFlasher
    {
        // The controls that are flashing. A second flash of one of them is not started: it would
        // take the flash colour for the original one and leave it there.
        private static readonly HashSet<Control> flashing = new HashSet<Control>();

        public static void Start(Control control, int times, int interval_ms, Color color, string message)
        {
            if (!flashing.Add(control))
                return;
            Color original_color = control.BackColor;
            int ticks = 0;

            ToolTip tool_tip = null;
            if (!String.IsNullOrEmpty(message))
            {
                tool_tip = new ToolTip();
                tool_tip.Show(message, control, 0, control.Height, times * 2 * interval_ms);
            }

            Timer timer = new Timer();
            timer.Interval = interval_ms;
            timer.Tick += delegate
            {
                ticks++;
                if (ticks >= times * 2 || control.IsDisposed)
                {
                    timer.Stop();
                    timer.Dispose();
                    flashing.Remove(control);
                    if (!control.IsDisposed)
                        control.BackColor = original_color;
                    if (tool_tip != null)
                        tool_tip.Dispose();
                    return;
                }
                control.BackColor = (ticks % 2 == 1) ? original_color : color;
            };

            control.BackColor = color;
            timer.Start();
        }
    }
}
