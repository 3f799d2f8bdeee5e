/*
 * Shows MainForm5 and pumps pending messages so it becomes visible, then passes a key message for
 * F5 through PreProcessMessage. It then closes the form and expects FormClosed to have fired.
 */
using System.Windows.Forms;
using Xunit;

public class StartTests
{
    [Fact]
    public void MainWindowOpensTakesAKeyAndCloses()
    {
        MainForm5 form = new MainForm5();
        form.Show();
        Application.DoEvents();
        Assert.True(form.Visible);

        Message key = Message.Create(form.Handle, 0x100, (System.IntPtr)Keys.F5, System.IntPtr.Zero);
        form.PreProcessMessage(ref key);

        bool closed = false;
        form.FormClosed += delegate { closed = true; };
        form.Close();
        Assert.True(closed);
    }
}
