/*
 * Checks that options persist through the XML settings file, that saved options change how the
 * capture screen reads a GS1-128 code, and that the date and time screen sets the terminal clock.
 * CaptureGS1Code runs a Physical Inventory capture with one plain scan and one typed GS1-128 code;
 * its flag says whether a not-on-file message is expected and has to be answered.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLCommon;
using datalogic.hardware;
using SolreNo;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SettingsRoundTripAndDefaults()
    {
        TestData.Reset();
        BLXMLIniFile Ini = new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName);
        // A setting that was never saved returns whichever default is passed in, true or false.
        Assert.True(Ini.GetSetting("General", "EnableGS1128", true));
        Assert.False(Ini.GetSetting("General", "EnableGS1128", false));

        Ini.SaveSetting("General", "EnableGS1128", true);
        Ini.SaveSetting("General", "AutoPopQty", false);
        // Saving creates the XML file under the data path, and a fresh instance reads back the
        // saved values, while unsaved keys and other sections still give their defaults.
        Assert.True(File.Exists(Defines.DataPath + "SolreNo.xml"));
        BLXMLIniFile Again = new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName);
        Assert.True(Again.GetSetting("General", "EnableGS1128", false));
        Assert.False(Again.GetSetting("General", "AutoPopQty", true));
        Assert.True(Again.GetSetting("General", "EnableAI30", true));
        Assert.True(Again.GetSetting("Other", "EnableGS1128", true));
    }

    static void CaptureGS1Code(bool NotOnFile)
    {
        Ui.On<FormStocktake>(f =>
        {
            // The plain 13-digit code has no GTIN, so it is looked up as scanned whatever the
            // options are.
            Laser.Scan("Ean 128", "9300000000017");
            Ui.Enter(f, "textBoxQty", "2");
            // Under GS1 rules AI 01 carries the GTIN 09300000000062 and AI 3103 carries the weight
            // 001250 with three decimals, which is 1.250; without the options the whole string is
            // looked up and is not on file.
            Ui.Enter(f, "textBoxBarcode", "01093000000000623103001250");
            Ui.BarcodeKey(f, Keys.Escape);
        });
        if (NotOnFile)
            Ui.Answer(DialogResult.OK);
        Ui.Run(() => new FormStocktake(Defines.Func.PI, Ui.Scanner, "Physical Inventory", Color.Bisque).ShowDialog());
    }

    /// <summary>
    /// Options saved with GS1-128, Auto-Populate Qty and AI 310y load back checked, and the
    /// capture screen then posts a GS1-128 code's weight; before that the code is not on file.
    /// A GS1-128 scan without a GTIN is looked up as scanned, before and after.
    /// </summary>
    [Fact]
    public void SavedOptionsChangeHowTheCaptureScreenReadsAGS1Code()
    {
        TestData.Reset();
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "G"));
        CaptureGS1Code(true);
        Assert.Equal(new[] { "Item not on file\n\n|01093000000000623103001250|" }, Ui.Messages);

        bool[] Loaded = null;
        Ui.On<FormOptions>(f =>
        {
            Ui.Get<CheckBox>(f, "checkBoxEnableGS1128").Checked = true;
            Ui.Get<CheckBox>(f, "checkBoxAutoPopQty").Checked = true;
            Ui.Get<CheckBox>(f, "checkBoxEnableAI310y").Checked = true;
            Ui.Key(f, Keys.Return);
        });
        // The second options screen shows the saved state: the three ticked boxes come back
        // ticked, and AI 30 and AI 315y stay unticked.
        Ui.On<FormOptions>(f =>
        {
            Loaded = new[] { "checkBoxEnableGS1128", "checkBoxAutoPopQty", "checkBoxEnableAI30", "checkBoxEnableAI310y", "checkBoxEnableAI315y" }
                .Select(Name => Ui.Get<CheckBox>(f, Name).Checked).ToArray();
            Ui.Key(f, Keys.Escape);
        });
        Ui.Run(() =>
        {
            new FormOptions(Defines.ApplicationName).ShowDialog();
            new FormOptions(Defines.ApplicationName).ShowDialog();
        });
        Assert.Equal(new[] { true, true, false, true, false }, Loaded);

        // The G file now exists, so the chooser asks whether to add to it; adding means the second
        // session appends, which gives three lines.
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        CaptureGS1Code(false);
        Assert.Empty(Ui.Messages);
        string[] Lines = TestData.Lines("V3_RMSScan_PI_G.txt");
        Assert.Equal(3, Lines.Length);
        Assert.StartsWith("            9300000000017|      5.00|      9.90|      2.000|", Lines[1]);
        // The weight becomes the quantity with no quantity entry: 1.250 for the GTIN's item.
        Assert.StartsWith("           09300000000062|     17.50|     31.13|      1.250|", Lines[2]);
    }

    [Fact]
    public void DateTimeScreenSetsTheTerminalClockOnlyOnOK()
    {
        DateTime Wanted = new DateTime(2031, 2, 3, 4, 5, 6);
        Ui.On<FormDateTime>(f =>
        {
            Ui.Get<DateTimePicker>(f, "dateTimePickerDate").Value = Wanted;
            Ui.Get<DateTimePicker>(f, "dateTimePickerTime").Value = Wanted;
            // OK sets the clock; the second screen changes the date but is left with Escape, which
            // must not apply the change.
            Ui.Key(f, Keys.Return);
        });
        Ui.On<FormDateTime>(f =>
        {
            Ui.Get<DateTimePicker>(f, "dateTimePickerDate").Value = new DateTime(2040, 1, 1);
            Ui.Key(f, Keys.Escape);
        });
        Ui.Run(() =>
        {
            new FormDateTime().ShowDialog();
            new FormDateTime().ShowDialog();
        });
        DateTime Now = datalogic.device.Device.Now;
        // SetDateTime keeps an offset from this machine's clock, so setting it to DateTime.Now
        // brings the offset back to about zero for later tests, and the machine's own year is
        // unchanged.
        datalogic.device.Device.SetDateTime(DateTime.Now);
        Assert.InRange(Now, Wanted, Wanted.AddSeconds(10));
        Assert.NotEqual(2031, DateTime.Now.Year);
    }
}
