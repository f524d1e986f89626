using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TelveNix.Tests
{
    /// <summary>
    /// Kept in its own collection because the test closes the main form that the other tests share.
    /// </summary>
    [Collection("Program closing")]
    public class ProgramClosingTests
    {
        [Fact]
        public void ClosingAsksAndSavesTheSettingsWithoutChannelFlags()
        {
            ProgramSession session = ProgramSession.Current;
            session.EnsureLive("PH");
            try
            {
                session.OnUi(() =>
                {
                    // Cancel on the "Important" prompt must abort the close; the form is checked
                    // as still visible below.
                    ProgramSession.WhenDialogOpens<Form>(dialog => dialog.Text == "Important", dialog => dialog.DialogResult = DialogResult.Cancel);
                    session.Form.Close();
                });
                Assert.True(session.OnUi(() => session.Form.Visible));

                // With the file deleted first, the read below only passes if closing writes a new
                // settings file.
                File.Delete(session.SettingsFile);
                session.OnUi(() =>
                {
                    ProgramSession.WhenDialogOpens<Form>(dialog => dialog.Text == "Important", dialog => dialog.DialogResult = DialogResult.OK);
                    session.Form.Close();
                });
                // Either state means the close has finished, whichever the form reaches first.
                ProgramSession.WaitUntil(() => session.Form.IsDisposed || !session.Form.IsHandleCreated);

                string settings = File.ReadAllText(session.SettingsFile);
                Assert.Contains("<Channel_1>false</Channel_1>", settings);
                Assert.Contains("<CurMode_Ch1>0</CurMode_Ch1>", settings);
                Assert.Contains("<SelComPort>" + session.MeterLink + "</SelComPort>", settings);
            }
            finally
            {
                // Runs even when an assertion fails, so the meter does not keep running after the
                // test.
                session.Meter.Kill();
            }
        }
    }
}
