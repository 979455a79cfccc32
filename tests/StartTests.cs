/*
 * Checks start-up: the licence gate in Program.Main, saving and reading back a licence file, and
 * the main menu's screens and exit password.
 */
using System;
using System.IO;
using System.Windows.Forms;
using BLCommon;
using SolreNo;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartRefusesWithoutALicenceFileForThisDevice()
    {
        TestData.Reset();
        Ui.Answer(DialogResult.OK);
        // After the reset there is no licence for this device, so Main shows the message and
        // returns before writing the registry or opening the menu.
        Ui.Run(() => Program.Main());
        Assert.Equal(new[] { "No valid licence file for this device.\n\nSolreNo will now exit." }, Ui.Messages);
    }

    [Fact]
    public void LicenceFileRoundTripAndRefusals()
    {
        TestData.Reset();
        Ui.Run(() =>
        {
            CECopyProtect.FormCopyProtect CopyProtect = new CECopyProtect.FormCopyProtect();
            Assert.True(CopyProtect.EncryptAndSaveToFile("LicenceTest", "Serial 0042"));
            // The saved file's text differs from the plain serial, yet reading it back gives the
            // serial.
            Assert.NotEqual("Serial 0042", File.ReadAllText(Defines.DataPath + "LicenceTest.lic"));
            Assert.Equal("Serial 0042", CopyProtect.ReadFromFileAndDecrypt("LicenceTest"));

            Assert.False(CopyProtect.CheckForValidLicenseFile(Defines.AppName, false));
            // A licence for another device and a file that is not a valid encrypted licence are
            // both refused.
            CopyProtect.EncryptAndSaveToFile(Defines.AppName, "ANOTHER-DEVICE");
            Assert.False(CopyProtect.CheckForValidLicenseFile(Defines.AppName, false));
            File.WriteAllText(Defines.DataPath + Defines.AppName + ".lic", "not a licence");
            Assert.False(CopyProtect.CheckForValidLicenseFile(Defines.AppName, false));
        });
    }

    /// <summary>
    /// The main menu opens each of its screens by digit and keeps running on a wrong exit
    /// password; the right one closes it.
    /// </summary>
    [Fact]
    public void MainMenuOpensItsScreensAndAsksForTheExitPassword()
    {
        TestData.Reset();
        string Status = null;
        // The menu's status label reads " 123" when it opens, and the digits 1, 2 and 3 open the
        // inventory, transaction and options screens.
        Ui.On<FormMenuMain>(f => { Status = Ui.Label(f, "kbdStatusLabel1"); Ui.Char(f, '1'); });
        Ui.On<FormMenuInventory>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormMenuMain>(f => Ui.Char(f, '2'));
        Ui.On<FormMenuTransaction>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormMenuMain>(f => Ui.Char(f, '3'));
        Ui.On<FormOptions>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormMenuMain>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "1234"));
        // A wrong password shows "Incorrect Password" and the menu stays open; pressing Escape
        // again and giving the right password closes it and ends ShowDialog.
        Ui.Answer(DialogResult.OK);
        Ui.On<FormMenuMain>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", Defines.ExitPassword));
        Ui.Run(() => new FormMenuMain(Ui.Scanner).ShowDialog());
        Assert.Equal(new[] { "Incorrect Password" }, Ui.Messages);
        Assert.Equal(" 123", Status);
    }
}
