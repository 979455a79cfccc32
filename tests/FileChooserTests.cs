/*
 * Checks how the user-file chooser picks a Quote file, which depends on how many Quote files
 * already exist under the data path. Choose calls GetUserFilename and returns the full path
 * picked, or an empty string when the user backs out; each case sets out its dialog steps before
 * calling Choose.
 */
using System.IO;
using System.Windows.Forms;
using BLCommon;
using SolreNo;
using Xunit;

public class FileChooserTests
{
    static string Choose()
    {
        string Chosen = null;
        Ui.Run(() =>
        {
            FormSelectUserFile Chooser = new FormSelectUserFile(Ui.Scanner);
            Chosen = Chooser.GetUserFilename(Defines.Func.Quote);
            Chooser.Dispose();
        });
        return Chosen;
    }

    /// <summary>
    /// No file: asks for an identifier. One: asks whether to add to it. Several: a list to pick
    /// from. Cancel, X, and OK with nothing picked back out with an empty name.
    /// </summary>
    [Fact]
    public void ChooserTakesNoneOneOrSeveralFiles()
    {
        TestData.Reset();
        string Quote = Defines.DataPath + Defines.QuoteFnamePrefix;

        // An empty identifier is not refused; the file is named "No Identifier" instead.
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", ""));
        Assert.Equal(Quote + "No Identifier.txt", Choose());
        Ui.On<FormGetString>(f => Ui.Key(f, Keys.Escape));
        Assert.Equal("", Choose());

        File.WriteAllText(Quote + "A.txt", "");
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        Assert.Equal(Quote + "A.txt", Choose());
        // Declining to add to the only file leads to a prompt for a new identifier, and the file
        // name is built from that identifier.
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "B"));
        Assert.Equal(Quote + "B.txt", Choose());

        File.WriteAllText(Quote + "B.txt", "");
        string Picked = null;
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        Ui.On<FormSelectUserFile>(f =>
        {
            ListView Files = Ui.Get<ListView>(f, "listViewFiles");
            Assert.Equal(2, Files.Items.Count);
            Files.Items[0].Selected = false;
            Files.Items[1].Selected = true;
            // The test does not assume an order for the list: the picked name is read from the
            // selected item itself.
            Picked = Files.Items[1].Text;
            Ui.Key(f, Keys.Return);
        });
        string Chosen = Choose();
        Assert.Equal(Quote + Picked + ".txt", Chosen);
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        Ui.On<FormSelectUserFile>(f => Ui.Get<Button>(f, "buttonClose").PerformClick());
        Assert.Equal("", Choose());
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        Ui.On<FormSelectUserFile>(f =>
        {
            // OK with nothing selected backs out in the same way as Close.
            Ui.Get<ListView>(f, "listViewFiles").Items[0].Selected = false;
            Ui.Key(f, Keys.Return);
        });
        Assert.Equal("", Choose());
    }
}
