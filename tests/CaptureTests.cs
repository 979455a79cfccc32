/*
 * Drives the capture screen through whole sessions for several functions and checks the labels it
 * shows, the messages it raises and the lines it writes to each user file. Every test first calls
 * TestData.Reset, sets out the screen steps in the order the screens appear, and only then calls
 * RunCapture, which opens the screen modally with the scanner. The file written depends on the
 * function and on the identifier typed first: Sale and Quote write to TXN_ names, and PO Create,
 * PO Receive and PI write to V3_ names.
 */
using System.Drawing;
using System.Windows.Forms;
using BLCommon;
using datalogic.hardware;
using SolreNo;
using Xunit;

public class CaptureTests
{
    static void RunCapture(Defines.Func Func)
    {
        // The title passed here is not what the Sale test asserts: that test expects the title
        // label to read the function and identifier, "Sale T1".
        Ui.Run(() => new FormStocktake(Func, Ui.Scanner, "Capture", Color.Bisque).ShowDialog());
    }

    /// <summary>
    /// A scan is looked up like a typed code while the barcode box has focus and is ignored
    /// while the quantity box has it; an unknown code says so.
    /// </summary>
    [Fact]
    public void ScanReachesTheCaptureScreenThroughTheScanner()
    {
        TestData.Reset();
        // Labels are read into locals inside the step and asserted only after the capture screen
        // has closed.
        string Title = null, Desc = null, Sell = null, SaleText = null, SOH = null, Total = null;
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "T1"));
        Ui.On<FormStocktake>(f =>
        {
            Title = Ui.Label(f, "labelTitle");
            // The barcode box has focus, so this scan is looked up as if it had been typed, and
            // the description, sell, sale and stock labels then show this item.
            Laser.Scan("Ean 13", "9300000000017");
            Desc = Ui.Label(f, "labelDesc");
            Sell = Ui.Label(f, "labelSell");
            SaleText = Ui.Label(f, "labelSaleText");
            SOH = Ui.Label(f, "labelSOH");
            // This scan arrives while the quantity box has focus, so it is ignored: the file ends
            // with a single line, and none of its lines is for this code.
            Laser.Scan("Ean 13", "9300000000024");
            Ui.Enter(f, "textBoxQty", "2");
            // The total is quantity 2 at the sell price 4.95, which gives 9.90.
            Total = Ui.Label(f, "labelSellGT");
            // A code that is not on file raises the message asserted below, with the code between
            // bars, and the OK answer after this step dismisses it.
            Ui.Enter(f, "textBoxBarcode", "123");
        });
        Ui.Answer(DialogResult.OK);
        Ui.On<FormStocktake>(f => Ui.BarcodeKey(f, Keys.Escape));
        RunCapture(Defines.Func.Sale);

        Assert.Equal("Sale T1", Title);
        Assert.Equal("Plain Widget", Desc);
        Assert.Equal(4.95.ToString("c2"), Sell);
        Assert.Equal("Not on sale", SaleText);
        Assert.Equal("12", SOH);
        Assert.Equal(9.90.ToString("c2"), Total);
        Assert.Equal(new[] { "Item not on file\n\n|123|" }, Ui.Messages);
        string[] Lines = TestData.Lines("TXN_RMSScan_Sale_T1.txt");
        Assert.Single(Lines);
        // Barcodes are right-aligned in a padded field, and the second and third figures are
        // totals for the quantity: 9.90 is 2 × 4.95.
        Assert.StartsWith("            9300000000017|      5.00|      9.90|      2.000|", Lines[0]);
    }

    [Fact]
    public void QuantityIsCheckedBeforeItIsWritten()
    {
        TestData.Reset();
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "Q"));
        Ui.On<FormStocktake>(f =>
        {
            Ui.Enter(f, "textBoxBarcode", "9300000000017");
            // "abc" is refused as not being a number, and none of the refused quantities is
            // written.
            Ui.Enter(f, "textBoxQty", "abc");
        });
        Ui.Answer(DialogResult.OK);
        // 2.5 is refused because this item takes only whole quantities; 1.5 is accepted later for
        // 9300000000024, so the rule depends on the item.
        Ui.On<FormStocktake>(f => Ui.Enter(f, "textBoxQty", "2.5"));
        Ui.Answer(DialogResult.OK);
        Ui.On<FormStocktake>(f => Ui.Enter(f, "textBoxQty", "20000"));
        // 20000 asks for confirmation and No discards it; the same quantity is then entered again
        // and confirmed with Yes, so the file holds one line for it.
        Ui.Answer(DialogResult.No);
        Ui.On<FormStocktake>(f => Ui.Enter(f, "textBoxQty", "20000"));
        Ui.Answer(DialogResult.Yes);
        Ui.On<FormStocktake>(f =>
        {
            Ui.Enter(f, "textBoxBarcode", "9300000000024");
            Ui.Enter(f, "textBoxQty", "1.5");
            // The random-weight code takes no quantity entry: it is written under 2100001000000,
            // with 1.234 taken from the scanned digits.
            Ui.Enter(f, "textBoxBarcode", "2100001012345");
            Ui.BarcodeKey(f, Keys.Escape);
        });
        RunCapture(Defines.Func.POCreate);

        Assert.Equal(new[] { "Invalid Quantity", "Invalid Quantity - Must be an integer value",
            "This is a very large quantity. Are you sure?", "This is a very large quantity. Are you sure?" }, Ui.Messages);
        string[] Lines = TestData.Lines("V3_RMSScan_POCreate_Q.txt");
        Assert.Equal(3, Lines.Length);
        // The figures scale with quantity: 2 gave 5.00 and 9.90, and 20000 gives 50000.00 and
        // 99000.00.
        Assert.StartsWith("            9300000000017|  50000.00|  99000.00|  20000.000|", Lines[0]);
        Assert.StartsWith("            9300000000024|      1.20|      2.25|      1.500|", Lines[1]);
        Assert.StartsWith("            2100001000000|      8.88|     16.03|      1.234|", Lines[2]);
    }

    /// <summary>
    /// On PO Receive a serialised item asks for its serials, typed or scanned, and writes one
    /// line per unit; a serial too long for its field is refused, not cut short; a stocktake
    /// does not ask.
    /// </summary>
    [Fact]
    public void SerialNumbersAreCapturedOneLinePerUnit()
    {
        TestData.Reset();
        string Total = null;
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "R"));
        Ui.On<FormStocktake>(f =>
        {
            // A quantity of 3 for an item with two serial numbers per unit leads to six serial
            // prompts, two for each unit.
            Ui.Enter(f, "textBoxBarcode", "9300000000031");
            Ui.Enter(f, "textBoxQty", "3");
        });
        // A serial can be scanned into the prompt and then confirmed with Return, or it can be
        // typed.
        Ui.On<FormGetString>(f => { Laser.Scan("Code 128", "SN-A1"); Ui.Key(f, Keys.Return); });
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "SN-A2"));
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "SN-B1"));
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "SN-B2"));
        // This serial is 22 characters long and its field holds 20, so the third unit is refused
        // with the error below instead of being cut short.
        Ui.On<FormGetString>(f => { Laser.Scan("Code 128", "SN-0123456789-ABCDEFGH"); Ui.Key(f, Keys.Return); });
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "SN-C2"));
        Ui.Answer(DialogResult.OK);
        Ui.On<FormStocktake>(f => { Total = Ui.Label(f, "labelSellGT"); Ui.BarcodeKey(f, Keys.Escape); });
        RunCapture(Defines.Func.POReceive);

        Assert.Equal(new[] { "Error Writing User File - Invalid Data Format" }, Ui.Messages);
        Assert.Equal(298.0.ToString("c2"), Total);
        string[] Lines = TestData.Lines("V3_RMSScan_POReceive_R.txt");
        // Only the first two units are written, each with quantity 1.000 and its two serials
        // padded to 20 characters; the third serial field is left blank.
        Assert.Equal(2, Lines.Length);
        Assert.EndsWith("|      1.000|", Lines[0].Substring(0, 60));
        Assert.Equal("SN-A1               |SN-A2               |                    ", Lines[0].Substring(78));
        Assert.Equal("SN-B1               |SN-B2               |                    ", Lines[1].Substring(78));

        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "S"));
        Ui.On<FormStocktake>(f =>
        {
            // The same item counted under PI asks for no serials and writes one line for the whole
            // quantity of 2.
            Ui.Enter(f, "textBoxBarcode", "9300000000031");
            Ui.Enter(f, "textBoxQty", "2");
            Ui.BarcodeKey(f, Keys.Escape);
        });
        RunCapture(Defines.Func.PI);
        Lines = TestData.Lines("V3_RMSScan_PI_S.txt");
        Assert.Single(Lines);
        Assert.EndsWith("|      2.000|", Lines[0].Substring(0, 60));
    }

    [Fact]
    public void DeleteAllAsksTwiceThenEmptiesTheFile()
    {
        TestData.Reset();
        string Total = null;
        Ui.On<FormGetString>(f => Ui.Enter(f, "textBoxString", "D"));
        Ui.On<FormStocktake>(f =>
        {
            Ui.Enter(f, "textBoxBarcode", "9300000000017");
            Ui.Enter(f, "textBoxQty", "1");
            // F4 asks two questions before deleting everything in the file.
            Ui.BarcodeKey(f, Keys.F4);
        });
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        // Escape on the second question keeps the entries; F4 is then pressed again and both
        // questions are confirmed.
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Escape));
        Ui.On<FormStocktake>(f => Ui.BarcodeKey(f, Keys.F4));
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        Ui.On<FormQuestion>(f => Ui.Key(f, Keys.Return));
        Ui.On<FormStocktake>(f => { Total = Ui.Label(f, "labelSellGT"); Ui.BarcodeKey(f, Keys.Escape); });
        RunCapture(Defines.Func.Quote);

        // After the delete the file holds no lines and the running total is back to 0.00.
        Assert.Empty(TestData.Lines("TXN_RMSScan_Quote_D.txt"));
        Assert.Equal(0.0.ToString("c2"), Total);
    }
}
