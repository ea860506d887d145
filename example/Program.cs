/*
 * Builds a demo window that pairs each of two key buttons with action buttons through
 * KeybindToggle and KeybindToggle2. A Reset button calls ResetKey on both, and closing the form
 * disposes both.
 */
using Guna.UI2.WinForms;
using System;
using System.Windows.Forms;

namespace KeybindExample
{
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            var key = new Guna2Button { Text = "None" };
            var even = Action("Toggle: even press");
            var key2 = new Guna2Button { Text = "None" };
            var even2 = Action("Toggle2: even press");
            var odd2 = Action("Toggle2: odd press");
            var reset = new Button { Text = "Reset" };

            var toggle = new KeybindToggle(key, even);
            var toggle2 = new KeybindToggle2(key2, even2, odd2);
            reset.Click += (s, e) => { toggle.ResetKey(); toggle2.ResetKey(); };

            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown };
            panel.Controls.AddRange(new Control[] { key, even, key2, odd2, even2, reset });
            var form = new Form { Text = "Keybind Example" };
            form.Controls.Add(panel);
            form.FormClosed += (s, e) => { toggle.Dispose(); toggle2.Dispose(); };
            Application.Run(form);
        }

        /// <summary>
        /// Makes an auto-sized gradient button that prints its own label to the console when
        /// clicked, so each action's firing shows in the output.
        /// </summary>
        private static Guna2GradientButton Action(string name)
        {
            var button = new Guna2GradientButton { Text = name, AutoSize = true };
            button.Click += (s, e) => Console.WriteLine(name);
            return button;
        }
    }
}
