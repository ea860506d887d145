/*
 * Binds a key chosen by pressing it while a Guna button has focus. It then watches keystrokes
 * system-wide through a MouseKeyHook global hook and clicks form buttons when that key goes down.
 * KeybindToggle clicks its one button on every second press, while KeybindToggle2 alternates
 * between two buttons. Each instance owns its hook from construction until Dispose.
 */
using Gma.System.MouseKeyHook;
using Guna.UI2.WinForms;
using System.Windows.Forms;

namespace KeybindExample
{
    public class KeybindToggle
    {
        private Keys assignedKey = Keys.None;
        /// <summary>
        /// Starts false, so the first matching press only flips it: of presses 1 to 4, only presses
        /// 2 and 4 click button1.
        /// </summary>
        private bool toggleState = false;
        private IKeyboardMouseEvents globalHook;

        private readonly Guna2GradientButton button1;
        private readonly Guna2Button keyTextBox;

        public KeybindToggle(Guna2Button keyTextBox, Guna2GradientButton button1)
        {
            this.keyTextBox = keyTextBox;
            this.button1 = button1;

            // The key to bind is taken from keystrokes sent to this control, so it must have focus
            // when the user presses it.
            keyTextBox.KeyDown += AssignKey;
            InitializeGlobalHook();
        }

        private void InitializeGlobalHook()
        {
            globalHook = Hook.GlobalEvents();
            globalHook.KeyDown += HandleGlobalKeyPress;
        }

        private void AssignKey(object sender, KeyEventArgs e)
        {
            assignedKey = e.KeyCode;
            keyTextBox.Text = assignedKey.ToString();
            // Keeps the pressed key from producing a KeyPress on the focused control.
            e.SuppressKeyPress = true;
        }

        private void HandleGlobalKeyPress(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == assignedKey)
            {
                if (toggleState)
                {
                    button1.PerformClick();
                }

                toggleState = !toggleState;
                // Marks the hook event handled, which tells the hook to stop the bound key from
                // reaching other applications.
                e.Handled = true;
            }
        }

        public void ResetKey()
        {
            // toggleState is left as it is, so a later binding resumes the alternation where it
            // stopped.
            assignedKey = Keys.None;
            keyTextBox.Text = "None";
        }

        public void Dispose()
        {
            if (globalHook != null)
            {
                globalHook.KeyDown -= HandleGlobalKeyPress;
                globalHook.Dispose();
            }
        }
    }
    /// <summary>
    /// Uses the same binding and hook steps as KeybindToggle, but every matching press clicks one
    /// of two buttons in turn.
    /// </summary>
    public class KeybindToggle2
    {
        private Keys assignedKey = Keys.None;
        private bool toggleState = false;
        private IKeyboardMouseEvents globalHook;

        private readonly Guna2GradientButton button1;
        private readonly Guna2GradientButton button2;
        private readonly Guna2Button keyTextBox;

        public KeybindToggle2(Guna2Button keyTextBox, Guna2GradientButton button1, Guna2GradientButton button2)
        {
            this.keyTextBox = keyTextBox;
            this.button1 = button1;
            this.button2 = button2;

            keyTextBox.KeyDown += AssignKey;
            InitializeGlobalHook();
        }

        private void InitializeGlobalHook()
        {
            globalHook = Hook.GlobalEvents();
            globalHook.KeyDown += HandleGlobalKeyPress;
        }

        private void AssignKey(object sender, KeyEventArgs e)
        {
            assignedKey = e.KeyCode;
            keyTextBox.Text = assignedKey.ToString();
            e.SuppressKeyPress = true;
        }

        private void HandleGlobalKeyPress(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == assignedKey)
            {
                // With toggleState starting false, press 1 clicks button2, press 2 clicks button1,
                // and press 3 clicks button2 again.
                if (toggleState)
                    button1.PerformClick();
                else
                    button2.PerformClick();

                toggleState = !toggleState;
                e.Handled = true;
            }
        }

        public void ResetKey()
        {
            assignedKey = Keys.None;
            keyTextBox.Text = "None";
        }

        public void Dispose()
        {
            if (globalHook != null)
            {
                globalHook.KeyDown -= HandleGlobalKeyPress;
                globalHook.Dispose();
            }
        }
    }
}
