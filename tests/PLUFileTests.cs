/*
 * Opens the sample PLU file made by TestData.Reset and checks its flags, its barcode lookup and
 * the record fields that each hit loads. OpenSample passes an optional flag string to the reset
 * and asserts that the open succeeds, so the same lookups can be repeated under other settings.
 */
using System.Windows.Forms;
using Xunit;

public class PLUFileTests
{
    static PLUFile OpenSample(string Flags = null)
    {
        TestData.Reset(Flags);
        PLUFile Plu = new PLUFile(Defines.PLUFilename);
        Assert.True(Plu.Open());
        return Plu;
    }

    [Fact]
    public void BinarySearchFindsFirstLastAndMiddleAndMissesAbsent()
    {
        PLUFile Plu = OpenSample();
        Assert.False(Plu.ShowCostPrice);
        Assert.True(Plu.ShowSOH && Plu.ShowTot && Plu.AcceptLeadingZeroes && Plu.PadUPC);
        Assert.False(Plu.NoQuantityPrompt);

        // Lookup copes with codes of different lengths: a short code with leading zeros, a
        // 14-digit code with one leading zero and a space-padded code are all found, and the
        // barcode string comes back without the padding.
        Assert.True(Plu.BinSearchForBarcode("0012345", "Unknown"));
        Assert.Equal("Washer 10mm", Plu.GetDescString());
        Assert.True(Plu.BinSearchForBarcode("09300000000062", "Unknown"));
        Assert.Equal("Cheese Wheel per kg", Plu.GetDescString());
        Assert.True(Plu.BinSearchForBarcode("           9300000000031", "Unknown"));
        Assert.Equal("9300000000031", Plu.GetBarcodeString());
        // This item has two serials per unit and 4 in stock, and the capture tests depend on both
        // values.
        Assert.Equal(2, Plu.CurrPLURec.SerialNumberCount);
        Assert.Equal("4", Plu.GetSOHString());
        // Symbology names are passed with a trailing NUL character here.
        Assert.True(Plu.BinSearchForBarcode("9300000000048", "Ean 13\0"));
        Assert.Equal(1, Plu.CurrPLURec.SaleType);
        Assert.Equal("01/12/26", Plu.CurrPLURec.SaleStartDate);
        Assert.Equal("31/12/26", Plu.CurrPLURec.SaleEndDate);
        Assert.Equal(11.5, Plu.CurrPLURec.SellPrice);

        // The misses cover an absent code in the middle and codes that fall below the first record
        // and above the last one.
        Assert.False(Plu.BinSearchForBarcode("9300000000099", "Unknown"));
        Assert.False(Plu.BinSearchForBarcode("1", "Unknown"));
        Assert.False(Plu.BinSearchForBarcode("99999999999999", "Unknown"));
        Plu.Close();
    }

    [Fact]
    public void LeadingZeroAndUPCRules()
    {
        PLUFile Plu = OpenSample();
        // Under the default flags these UPC-A digits are found only when named as UPC A, and the
        // same code with three leading zeros is missed.
        Assert.True(Plu.BinSearchForBarcode("012345678905", "UPC A\0"));
        Assert.False(Plu.BinSearchForBarcode("012345678905", "Unknown"));
        Assert.False(Plu.BinSearchForBarcode("0009300000000017", "Unknown"));
        Plu.Close();

        // With this flag string the zero-prefixed code is found and the UPC-A lookup fails; with
        // the next string the UPC-A lookup fails as well.
        Plu = OpenSample("N|Y|Y|N|N|Y");
        Assert.True(Plu.BinSearchForBarcode("0009300000000017", "Unknown"));
        Assert.Equal("Plain Widget", Plu.GetDescString());
        Assert.False(Plu.BinSearchForBarcode("012345678905", "UPC A\0"));
        Plu.Close();

        Plu = OpenSample("N|Y|Y|N|Y|N");
        Assert.False(Plu.BinSearchForBarcode("012345678905", "UPC A\0"));
        Plu.Close();
    }

    [Fact]
    public void RandomWeightCodeFindsItsItemAndGivesItsWeight()
    {
        PLUFile Plu = OpenSample();
        // The random-weight code maps to its item code with the last six digits set to zero, and
        // its weight, 1.234, comes from the scanned digits 01234.
        Assert.True(Plu.BinSearchForBarcode("2100001012345", "Ean 13\0"));
        Assert.True(Plu.CurrPLURec.IsRandomWeightEANCode);
        Assert.Equal("2100001000000", Plu.CurrPLURec.RandomWeightEANCode);
        Assert.Equal("Beef Mince per kg", Plu.GetDescString());
        Assert.Equal("1.234", Plu.GetRandomWeightEANCodeQtyStr("2100001012345"));

        Assert.True(Plu.BinSearchForBarcode("            2100001000000", "Unknown"));
        Assert.True(Plu.CurrPLURec.IsRandomWeightEANCode);

        // The bare seven-digit prefix finds a record but is not treated as random weight, and a
        // code of the same form whose item digits are not on file is a miss.
        Assert.True(Plu.BinSearchForBarcode("2100001", "Unknown"));
        Assert.False(Plu.CurrPLURec.IsRandomWeightEANCode);
        Assert.False(Plu.BinSearchForBarcode("2123456012345", "Ean 13\0"));
        Plu.Close();
    }

    [Fact]
    public void OpenFailsOnAMissingOrBadFile()
    {
        TestData.Reset();
        // A file whose only line has two fields is refused as invalid; the two OK answers match
        // the two failure messages, in order.
        System.IO.File.WriteAllText(Defines.DataPath + "bad.txt", "Y|N\r\n");
        Ui.Answer(DialogResult.OK);
        Ui.Answer(DialogResult.OK);
        Ui.Run(() =>
        {
            Assert.False(new PLUFile(Defines.DataPath + "missing.txt").Open());
            Assert.False(new PLUFile(Defines.DataPath + "bad.txt").Open());
        });
        Assert.StartsWith("PLU file not found", Ui.Messages[0]);
        Assert.StartsWith("Invalid PLU file", Ui.Messages[1]);
    }
}
