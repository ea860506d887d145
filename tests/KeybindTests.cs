/*
 * Drives both toggle classes with real key messages sent by SendKeys to a shown form, and records
 * action clicks as a string of "1" and "2".
 */
using System;
using System.Windows.Forms;
using Guna.UI2.WinForms;
using KeybindExample;
using Xunit;

public class KeybindTests : IDisposable
{
    private readonly Form form = new Form();
    private readonly Guna2Button key = new Guna2Button();
    private readonly Guna2GradientButton first = new Guna2GradientButton(), second = new Guna2GradientButton();
    private string clicks = "";
    /// <summary>
    /// Starts as a no-op so Dispose works in tests that release nothing.
    /// </summary>
    private Action release = delegate { };

    public KeybindTests()
    {
        first.Click += (s, e) => clicks += "1";
        second.Click += (s, e) => clicks += "2";
        form.Controls.AddRange(new Control[] { key, first, second });
        form.Show();
        // Waits for activation, since SendKeys types into whichever window has focus.
        while (Form.ActiveForm != form)
            Application.DoEvents();
        key.Focus();
    }

    public void Dispose()
    {
        release();
        form.Dispose();
    }

    private void Press(string keys)
    {
        foreach (char c in keys)
        {
            // Sends and pumps one character at a time so each key is handled before the next.
            SendKeys.SendWait(c.ToString());
            Application.DoEvents();
        }
    }

    [Fact]
    public void KeyPressedOnKeyButtonIsBoundAndShown()
    {
        release = new KeybindToggle(key, first).Dispose;
        Press("q");
        Assert.Equal("Q", key.Text);
    }

    [Fact]
    public void ToggleClicksOnEverySecondPressAndSwallowsTheKey()
    {
        release = new KeybindToggle(key, first).Dispose;
        // The first press binds the key, and the counter is attached afterwards.
        Press("a");
        int reached = 0;
        key.KeyDown += (s, e) => reached++;
        Press("a");
        Assert.Equal("", clicks);
        // These are presses two to four after binding, where the second and fourth click to give
        // "11".
        Press("aaa");
        Assert.Equal("11", clicks);
        Assert.Equal(0, reached);
    }

    [Fact]
    public void Toggle2ClicksSecondButtonFirstThenAlternates()
    {
        release = new KeybindToggle2(key, first, second).Dispose;
        // One binding press is followed by odd presses clicking second and even presses clicking
        // first, giving "212".
        Press("tttt");
        Assert.Equal("212", clicks);
    }

    [Fact]
    public void ResetKeyShowsNoneAndOldKeyClicksNothing()
    {
        var toggle = new KeybindToggle(key, first);
        var toggle2 = new KeybindToggle2(key, first, second);
        release = () => { toggle.Dispose(); toggle2.Dispose(); };
        Press("r");
        toggle.ResetKey();
        Assert.Equal("None", key.Text);
        // Clearing the text proves the second ResetKey writes "None" itself.
        key.Text = "";
        toggle2.ResetKey();
        Assert.Equal("None", key.Text);
        // Moving focus away from the key button keeps these presses from rebinding.
        first.Focus();
        Press("rr");
        Assert.Equal("", clicks);
    }

    [Fact]
    public void DisposeStopsTheHook()
    {
        var toggle = new KeybindToggle(key, first);
        var toggle2 = new KeybindToggle2(key, first, second);
        Press("d");
        toggle.Dispose();
        toggle2.Dispose();
        first.Focus();
        Press("dd");
        Assert.Equal("", clicks);
    }
}
