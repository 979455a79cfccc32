/*
 * Checks the margin and tax arithmetic and the pattern-aware file deletion in GenFuncs, and that
 * the application name and version reach the registry.
 */
using System;
using System.IO;
using Xunit;

public class GenFuncsTests
{
    [Fact]
    public void MarginAndTaxConversions()
    {
        // Margin worked through: sell 10 and cost 6 give (10 − 6) / 10, which is 40 percent, and a
        // zero sell price gives 0.
        Assert.Equal(40.0, GenFuncs.CalcGPPercent(10.0, 6.0), 6);
        Assert.Equal(0.0, GenFuncs.CalcGPPercent(0.0, 6.0));
        Assert.Equal("40.00", GenFuncs.CalcGPPercentString("10", "6"));
        Assert.Equal("0.00", GenFuncs.CalcGPPercentString("ten", "6"));

        // Tax at 15 percent: 10 × 1.15 = 11.5, and 11.5 / 1.15 = 10; the string forms give four
        // decimals.
        Assert.Equal(11.5, GenFuncs.PriceExTaxToIncTax(10.0, 15.0), 6);
        Assert.Equal(10.0, GenFuncs.PriceIncTaxToExTax(11.5, 15.0), 6);
        Assert.Equal("11.5000", GenFuncs.PriceExTaxToIncTaxStr("10", 15.0));
        Assert.Equal("10.0000", GenFuncs.PriceIncTaxToExTaxStr("11.5", 15.0));
        // The margin string form gives "0.00" for text it can't parse, but the tax string form
        // throws instead.
        Assert.Throws<FormatException>(() => GenFuncs.PriceExTaxToIncTaxStr("ten", 15.0));
    }

    [Fact]
    public void DeleteFilesTakesOneFileOrAPattern()
    {
        TestData.Reset();
        foreach (string Name in new[] { "zz_1.tmp", "zz_2.tmp", "keep.tmp" })
            File.WriteAllText(Defines.DataPath + Name, "x");

        Assert.True(GenFuncs.DeleteFiles(Defines.DataPath + "zz_*.tmp", false, false));
        Assert.False(File.Exists(Defines.DataPath + "zz_1.tmp"));
        Assert.False(File.Exists(Defines.DataPath + "zz_2.tmp"));
        Assert.True(File.Exists(Defines.DataPath + "keep.tmp"));
        // A pattern that matches nothing still reports success, but a single named file that no
        // longer exists gives false.
        Assert.True(GenFuncs.DeleteFiles(Defines.DataPath + "zz_*.tmp", false, false));

        Assert.True(GenFuncs.DeleteFiles(Defines.DataPath + "keep.tmp", false, false));
        Assert.False(GenFuncs.DeleteFiles(Defines.DataPath + "keep.tmp", false, false));
    }
}

public class RegistryTests
{
    [Fact]
    public void AppNameAndVersionGoToTheRegistry()
    {
        Assert.True(GenFuncs.WriteAppNameAndVerToRegistry("RMSScanTest", "9.99"));
        // The version is read back from the application's subkey under the current user's Software
        // key.
        using (Microsoft.Win32.RegistryKey Key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\EvnoTia\\RMSScanTest"))
            Assert.Equal("9.99", Key.GetValue("AppVer"));
    }
}
