/*
 * Drives one capture session from start to end through queued Ui steps, then checks what they saw.
 * Each step waits until its screen type is on top, so the queue order must match the order in
 * which screens open. Ui.Run shows the capture screen, and the Assert lines run only after that
 * screen has closed.
 */
using System.Drawing;
using System.Windows.Forms;
using BLCommon;
using datalogic.hardware;
using SolreNo;
using Xunit;

public class EnquiryTests
{
    /// <summary>
    /// F1 opens the captured lines on the last one; a looked-up repeat shows Next and Prev; F2
    /// rewrites the line's quantity and totals, and the capture screen's grand total follows; a
    /// scanned UPC-A of a captured item shows that item. A weighed item's quantity can't be
    /// changed, and a GS1-128 code without a GTIN says so once, with the scanned code.
    /// </summary>
    [Fact]
    public void EnquiryBrowsesLooksUpAndChangesAQuantity()
    {
        // Starts from an empty data folder holding just the sample PLU file, so the capture holds
        // exactly the four lines entered below.
        TestData.Reset();
        new BLXMLIniFile(Defines.IniFilePath, Defines.IniFileAppName).SaveSetting("General", "EnableGS1128", true);
        string Last = null, First = null, Count = null, Desc = null, Qty = null, Total = null, UpcDesc = null, UpcCount = null;
        bool Prev = false, Next = false, ChangeOnWeighed = true;
        // Answers the text prompt that appears before the capture screen.
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "E"));
        Ui.On<FormStocktake>(f =>
        {
            Laser.Scan("UPC A", "012345678905");
            Ui.Enter(f, "textBoxQty", "10");
            Ui.Enter(f, "textBoxBarcode", "9300000000017");
            Ui.Enter(f, "textBoxQty", "3");
            // A weighed EAN-13 that finds its item by its first seven digits, 2100001; no quantity
            // step follows it.
            Ui.Enter(f, "textBoxBarcode", "2100001012345");
            // A second line for the same item makes a repeat barcode, which the lookup below needs
            // in order to show Next.
            Ui.Enter(f, "textBoxBarcode", "9300000000017");
            Ui.Enter(f, "textBoxQty", "1");
            Ui.BarcodeKey(f, Keys.F1);
        });
        Ui.On<FormEnquiry>(f =>
        {
            Last = Ui.Label(f, "labelRecCount");
            Ui.BarcodeKey(f, Keys.Up);
            ChangeOnWeighed = Ui.Get<Button>(f, "BtnChangeQty").Visible;
            // The weighed item's code with its weight digits zeroed; ChangeOnWeighed ORs both
            // checks, so either screen showing the button fails the test.
            Ui.Enter(f, "textBoxBarcode", "2100001000000");
            ChangeOnWeighed |= Ui.Get<Button>(f, "BtnChangeQty").Visible;
            Ui.BarcodeKey(f, Keys.Left);
            First = Ui.Label(f, "labelRecCount");
            Ui.Enter(f, "textBoxBarcode", "9300000000017");
            Count = Ui.Label(f, "labelRecCount");
            Desc = Ui.Label(f, "labelDesc");
            Next = Ui.Get<Button>(f, "btnNext").Visible;
            Prev = Ui.Get<Button>(f, "btnPrev").Visible;
            Ui.BarcodeKey(f, Keys.F2);
            Ui.Enter(f, "textBoxQty", "5");
            Qty = Ui.Label(f, "labelQty");
            Laser.Scan("UPC A", "012345678905");
            UpcDesc = Ui.Label(f, "labelDesc");
            UpcCount = Ui.Label(f, "labelRecCount");
            // The message box opens inside this step; the Answer step queued later still runs,
            // because the box's modal loop keeps the step timer ticking.
            Laser.Scan("Ean 128", "9300000000017");
            Ui.BarcodeKey(f, Keys.Escape);
        });
        Ui.Answer(DialogResult.OK);
        Ui.On<FormStocktake>(f => { Total = Ui.Label(f, "labelSellGT"); Ui.BarcodeKey(f, Keys.Escape); });
        Ui.Run(() => new FormStocktake(Defines.Func.TOCreate, Ui.Scanner, "Capture", Color.Gold).ShowDialog());

        Assert.Equal("4/4", Last);
        Assert.False(ChangeOnWeighed);
        Assert.Equal("1/4", First);
        Assert.Equal("2/4", Count);
        Assert.Equal("Plain Widget", Desc);
        Assert.True(Next);
        Assert.False(Prev);
        Assert.Equal("5", Qty);
        Assert.Equal("Batteries AA 4pk", UpcDesc);
        Assert.Equal("1/4", UpcCount);
        Assert.Equal(new[] { "Failed to decode barcode (1)\n\n|9300000000017|" }, Ui.Messages);
        string[] Lines = TestData.Lines("V3_RMSScan_TOCreate_E.txt");
        Assert.StartsWith("            9300000000017|     12.50|     24.75|      5.000|", Lines[1]);
        // The grand total must be the sum of the four line totals, with the second line's total
        // now 24.75 after F2.
        Assert.Equal((64.90 + 24.75 + 16.03 + 4.95).ToString("c2"), Total);
    }
}
