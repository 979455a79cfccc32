/*
 * Holds the app-wide constants (data directory, data file names, transaction file prefixes,
 * function codes and ini settings), a platform check, and static helpers for gross-profit and tax
 * price arithmetic, file deletion with an optional wildcard, and recording the app version in the
 * registry. Each transaction prefix pairs with one Defines.Func value, and all prefixes share the
 * suffix FnameSuffix. The helpers share no state. The string overloads parse with double.Parse and
 * then call the numeric versions. Deletion and registry errors are reported through optional
 * message boxes and a false return, not through exceptions.
 */
using System;
using System.Windows.Forms;
using System.IO;

using Microsoft.Win32;
using Datalogic.API;

/// <summary>
/// Only constants live here. DataPath ends in a backslash because MutexFilename and PLUFilename
/// append a bare file name to it.
/// </summary>
public class Defines
{    
    public const string ApplicationName = "SolreNo";          // Name of app (this Windows PocketPC version)
    public const string ExitPassword = "2007";                  // Password Required to exit the app
    public const string BarcodeConfigPassword = "bl";            // Password Required change the barcode scanner settings

    public const string DataPath = @"\Backup\BLData\";                        // Files (mutex, plu, txn), except config are on flash
    public const string AppName = "RMSScan";                    // Name of application
    public const string AppVer = "3.17";                        // Version of application

    public const string MutexFilename = DataPath + "SolreNoMutex.txt";           // to ensure only one instance of app is running

    // PLU master key is Barcode, i.e typically barcode = PLU in stocktake app
    public const string PLUFilename = DataPath + "V3_RMSScan_Download.txt";        // PLU file for lookups on prices etc

    // Transaction file name prefixes
    public const string PIFnamePrefix = "V3_RMSScan_PI_";                      // Physical Inventory Prefix,															
    public const string POCreateFnamePrefix = "V3_RMSScan_POCreate_";                // Purchase Order Create Prefix,														
    public const string POReceiveFnamePrefix = "V3_RMSScan_POReceive_";               // Purchase Order Receive Prefix,															
    public const string TICreateFnamePrefix = "V3_RMSScan_TICreate_";                // Transfer In Create Prefix,															
    public const string TIReceiveFnamePrefix = "V3_RMSScan_TIReceive_";               // Transfer In Receive Prefix,															
    public const string TOCreateFnamePrefix = "V3_RMSScan_TOCreate_";                // Transfer Out Create Prefix,															
    public const string TOIssueFnamePrefix = "V3_RMSScan_TOIssue_";                 // Transfer Out Issue Prefix,	

    public const string SaleFnamePrefix = "TXN_RMSScan_Sale_";                      // Sale Prefix	
    public const string WorkOrderFnamePrefix = "TXN_RMSScan_WorkOrder_";                 // WorkOrder Prefix	
    public const string QuoteFnamePrefix = "TXN_RMSScan_Quote_";                     // Quote Prefix			

    public const string FnameSuffix = ".txt";		// ALL (print out and dt) transaction files have the same suffix

    /// <summary>
    /// Values run from PI = 0 to Quote = 9 in declaration order, the same order as the prefix
    /// constants above. Inserting a member anywhere but the end shifts the number of every later
    /// member.
    /// </summary>
    public enum Func
    {
        PI = 0,
        POCreate,
        POReceive,
        TICreate,
        TIReceive,
        TOCreate,
        TOIssue,

        Sale,
        WorkOrder,
        Quote,
    }

    public const string IniFileAppName = "SolreNo";                // location in IniFile (also a directory)
    /// <summary>
    /// Unlike DataPath, this has no trailing backslash, so a caller building a file path from it
    /// must add the separator.
    /// </summary>
    public const string IniFilePath = "\\Backup\\BLData";             // location in Inifile (also a directory)
    public const string IniFileGenSectName = "General";               // Gen Section - things used by all apps
}

namespace Platform
{
    /// <summary>
    /// Both checks call GetPlatformType on every use, since nothing is cached. Both compare with
    /// exact, case-sensitive equality, so any other platform string makes both return false.
    /// </summary>
    class PlatformDetection
    {
        public static bool IsSmartphone()
        {
            return Datalogic.API.PInvoke.GetPlatformType() == "SmartPhone";
        }

        public static bool IsPocketPC()
        {
            return Datalogic.API.PInvoke.GetPlatformType() == "PocketPC";
        }
    }
}

public static class GenFuncs
{
    /// <summary>
    /// Gross profit as a percentage of the selling price: sell 10 and cost 6 give (10 - 6) / 10 *
    /// 100 = 40. A zero selling price returns 0 instead of dividing by zero. A cost above the
    /// selling price gives a negative result.
    /// </summary>
    public static double CalcGPPercent(double SellPriceExTax, double CostPriceExTax)
    {
        if (SellPriceExTax == 0) return 0; else
            return (SellPriceExTax - CostPriceExTax) / SellPriceExTax * 100.0;
    }

    /// <summary>
    /// Any parse failure, including null, empty or non-numeric text, is caught and yields 0. That
    /// is the same result as a zero selling price, so a caller cannot tell the two apart.
    /// </summary>
    public static double CalcGPPercent(string SellPriceExTaxStr, string CostPriceExTaxStr)
    {
        try
        {
            double SellPriceExTax = double.Parse(SellPriceExTaxStr);
            double CostPriceExTax = double.Parse(CostPriceExTaxStr);
            return CalcGPPercent(SellPriceExTax, CostPriceExTax);
        }
        catch
        {
            return 0;
        }
    }

    /// <summary>
    /// Formats to two decimals, so sell "10" and cost "6" give "40.00", and unparsable input gives
    /// "0.00".
    /// </summary>
    public static string CalcGPPercentString(string SellPriceExTaxStr, string CostPriceExTaxStr)
    {
        return String.Format("{0:f2}", CalcGPPercent(SellPriceExTaxStr, CostPriceExTaxStr));
    }

    /// <summary>
    /// Multiplies by (100 + rate) / 100, so 100 at 10 percent gives 100 * 1.1 = 110.
    /// </summary>
    public static double PriceExTaxToIncTax(double PriceEx, double TaxRatePercent)
    {
        return PriceEx * ((100.0 + TaxRatePercent) / 100.0);
    }

    /// <summary>
    /// This is the inverse of PriceExTaxToIncTax: 110 at 10 percent gives 110 * 100 / 110 = 100.
    /// </summary>
    public static double PriceIncTaxToExTax(double PriceInc, double TaxRatePercent)
    {
        return PriceInc * (100.0 / (100.0 + TaxRatePercent));
    }

    /// <summary>
    /// The result has four decimals, so "100" at 10 percent gives "110.0000". No catch surrounds
    /// double.Parse here or in the next method, so a FormatException for bad text reaches the
    /// caller.
    /// </summary>
    public static string PriceExTaxToIncTaxStr(string PriceExStr, double TaxRatePercent)
    {
        return String.Format("{0:f4}", PriceExTaxToIncTax(double.Parse(PriceExStr), TaxRatePercent));
    }
    public static string PriceIncTaxToExTaxStr(string PriceIncStr, double TaxRatePercent)
    {
        return String.Format("{0:f4}", PriceIncTaxToExTax(double.Parse(PriceIncStr), TaxRatePercent));
    }

    /// <summary>
    /// Returns true only when the file existed and File.Delete raised no exception. A missing file
    /// or a failed delete returns false, and each case has its own optional message box.
    /// </summary>
    public static bool DeleteOneFile(string PathAndFileName, bool WarnIfDoesntExist, bool WarnIfDeleteFails)
    {
        if (!File.Exists(PathAndFileName))
        {
            if (WarnIfDoesntExist)
                MessageBox.Show("Failed to delete " + PathAndFileName + " File does not exist", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return false;
        }

        try
        {
            File.Delete(PathAndFileName);
            return true;
        }
        catch
        {
            if (WarnIfDeleteFails)
                MessageBox.Show("Failed to delete " + PathAndFileName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            return false;
        }
    }

    public static bool DeleteFiles(string PathAndFileName, bool WarnIfDoesntExist, bool WarnIfDeleteFails)
    {
        bool AllFilesDeleted = true;

        // Only a '*' marks a pattern; any other path goes straight to DeleteOneFile.
        if (PathAndFileName.IndexOf("*") != -1)
        {
            // Splits at the last backslash, so "\Backup\BLData\V3_*.txt" gives the directory
            // "\Backup\BLData\" and the pattern "V3_*.txt", which matches file names only.
            int FnameIndex = PathAndFileName.LastIndexOf("\\");
            string Dir = PathAndFileName.Substring(0, FnameIndex + 1);
            string SpecFname = PathAndFileName.Substring(FnameIndex + 1);
            string[] FileList = Directory.GetFiles(Dir, SpecFname);

            // Finding no match counts as success and shows no message, unlike a missing single
            // file, which returns false.
            if (FileList.Length == 0)
                return true;

            // The loop keeps going after a failure so that every matched file is attempted. The
            // result is false if any one of them failed.
            for (int i = 0; i < FileList.Length; i++)
            {
                if (DeleteOneFile(FileList[i], WarnIfDoesntExist, WarnIfDeleteFails) == false)
                    AllFilesDeleted = false;
            }

            return AllFilesDeleted;
        }

        return DeleteOneFile(PathAndFileName, WarnIfDoesntExist, WarnIfDeleteFails);
    }

    /// <summary>
    /// Creates or opens a subkey named after AppName under the current user's Software branch and
    /// stores AppVer there as a string value; the using block closes the key. Any exception is
    /// shown with its message and returns false.
    /// </summary>
    public static bool WriteAppNameAndVerToRegistry(string AppName, string AppVer)
    {
        RegistryKey CurrentUser = Registry.CurrentUser;
        try
        {
            using (RegistryKey Key = CurrentUser.CreateSubKey("Software\\EvnoTia\\" + AppName))
                Key.SetValue("AppVer", AppVer);
            return true;
        }
        catch (Exception e)
        {
            MessageBox.Show("Error writing Version to Registry" + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            return false;
        }
    }
}
