/*
 * Splits a GS1-128 barcode string into its application-identifier fields and keeps the parsed
 * fields for later lookup. The constructor fills AIParamTable, a fixed list of identifier codes
 * with their data-length limits and flags for an extra decimal-places or sequence digit.
 * ParseOneGS1128Barcode removes an optional leading separator and then calls GetOneFieldData
 * repeatedly. Each call matches the front of the remaining text against the table, cuts off one
 * field and appends it to AIResultTable. The lookup and text methods only read AIResultTable, so
 * they reflect the most recent parse that reached the field-splitting stage.
 */
using System;
using System.Collections.Generic;



public class GS1_128
{
    /// <summary>
    /// One identifier definition. When MinDataLength equals MaxDataLength the field is fixed
    /// length. Otherwise it is variable length and ends at the group separator or at the end of the
    /// barcode. HasDecimalPlaces and HasSequenceNb each mean that one extra digit follows the code
    /// before the data starts.
    /// </summary>
    private class AIParamRecord
    {
        public string AICode;
        public bool HasDecimalPlaces;
        public bool HasSequenceNb;
        public int MinDataLength;
        public int MaxDataLength;
        public string Description;
    }

    /// <summary>
    /// One parsed field. AICode holds the table code without any decimal or sequence digit. RawData
    /// holds the data characters as scanned, and FormattedData holds the same text, with a decimal
    /// point added when the identifier carries a decimal-places digit.
    /// </summary>
    private class AIResultRecord
    {
        public string AICode;
        public string RawData;
        public string FormattedData;
        public string Description;
    }

    /// <summary>
    /// Filled once by InitAITable and searched in list order by GetOneFieldData.
    /// </summary>
    private List<AIParamRecord> AIParamTable;
    /// <summary>
    /// Fields of the current barcode in the order they appear in it; cleared at the start of each
    /// parse and on any field error.
    /// </summary>
    private List<AIResultRecord> AIResultTable;

    /// <summary>
    /// Character that ends a variable-length field; it is supplied by the caller rather than fixed
    /// by the class.
    /// </summary>
    private char FGroupSeparatorChar;
    /// <summary>
    /// When set, a parse rejects any barcode whose first character is not the separator.
    /// </summary>
    private bool FHasLeadingGroupSeparator;


    /// <summary>
    /// The identifier table is built here because every parse depends on it being complete before
    /// GetOneFieldData runs.
    /// </summary>
    public GS1_128(char GroupSeparatorChar, bool HasLeadingGroupSeparator)
    {
        FGroupSeparatorChar = GroupSeparatorChar;
        FHasLeadingGroupSeparator = HasLeadingGroupSeparator;
        AIParamTable = new List<AIParamRecord>();
        InitAITable();
        AIResultTable = new List<AIResultRecord>();
    }

    private void AddAIRec(string AICode, bool HasDecimalPlaces, bool HasSequenceNb, int MinDataLength, int MaxDataLength, string Description)
    {
        AIParamRecord MyRec = new AIParamRecord();
        MyRec.AICode = AICode;
        MyRec.HasDecimalPlaces = HasDecimalPlaces;
        MyRec.HasSequenceNb = HasSequenceNb;
        MyRec.MinDataLength = MinDataLength;
        MyRec.MaxDataLength = MaxDataLength;
        MyRec.Description = Description;

        AIParamTable.Add(MyRec);
    }


    /// <summary>
    /// Entries are tried in list order, and the first code that is a prefix of the remaining text
    /// wins. No code in this list is a prefix of another, so the order does not change results; a
    /// new entry must keep that property or be placed before any code it would otherwise lose to. A
    /// variable field with MinDataLength 0 may be empty.
    /// </summary>
    private void InitAITable()
    {
        AddAIRec("00", false, false, 18, 18, "Serial Shipping Container Code (SSCC)");
        AddAIRec("01", false, false, 14, 14, "Global Trade Item Number (GTIN)");
        AddAIRec("02", false, false, 14, 14, "GTIN of Contained Trade Items");
        AddAIRec("10", false, false, 0, 20, "Batch/Lot Number");
        AddAIRec("11", false, false, 6, 6, "Production Date");
        AddAIRec("12", false, false, 6, 6, "Due Date");
        AddAIRec("13", false, false, 6, 6, "Packaging Date");
        AddAIRec("15", false, false, 6, 6, "Sell by Date (Quality Control)");
        AddAIRec("17", false, false, 6, 6, "Expiration Date");
        AddAIRec("20", false, false, 2, 2, "Product Variant");
        AddAIRec("21", false, false, 0, 20, "Serial Number");
        AddAIRec("22", false, false, 0, 29, "Secondary Data Fields");
        AddAIRec("240", false, false, 0, 30, "Additional Product Identification");
        AddAIRec("241", false, false, 0, 30, "Customer Part Number");
        AddAIRec("242", false, false, 0, 6, "Made-to-Order Variation Number");
        AddAIRec("250", false, false, 0, 30, "Secondary Serial Number");
        AddAIRec("251", false, false, 0, 30, "Reference to Source Entity");
        AddAIRec("253", false, false, 13, 17, "Global Document Type Identifier");
        AddAIRec("254", false, false, 0, 20, "GLN Extension Component");
        AddAIRec("30", false, false, 0, 8, "Count of items");
        AddAIRec("310", true, false, 6, 6, "Product Net Weight in kg");
        AddAIRec("311", true, false, 6, 6, "Product Length/1st Dimension, in meters");
        AddAIRec("312", true, false, 6, 6, "Product Width/Diameter/2nd Dimension, in meters");
        AddAIRec("313", true, false, 6, 6, "Product Depth/Thickness/Height/3rd Dimension, in meters");
        AddAIRec("314", true, false, 6, 6, "Product Area, in square meters");
        AddAIRec("315", true, false, 6, 6, "Product Net Volume, in liters");
        AddAIRec("316", true, false, 6, 6, "Product Net Volume, in cubic meters");
        AddAIRec("320", true, false, 6, 6, "Product Net Weight, in pounds");
        AddAIRec("321", true, false, 6, 6, "Product Length/1st Dimension, in inches");
        AddAIRec("322", true, false, 6, 6, "Product Length/1st Dimension, in feet");
        AddAIRec("323", true, false, 6, 6, "Product Length/1st Dimension, in yards");
        AddAIRec("324", true, false, 6, 6, "Product Width/Diameter/2nd Dimension, in inches");
        AddAIRec("325", true, false, 6, 6, "Product Width/Diameter/2nd Dimension, in feet");
        AddAIRec("326", true, false, 6, 6, "Product Width/Diameter/2nd Dimension, in yards");
        AddAIRec("327", true, false, 6, 6, "Product Depth/Thickness/Height/3rd Dimension, in inches");
        AddAIRec("328", true, false, 6, 6, "Product Depth/Thickness/Height/3rd Dimension, in feet");
        AddAIRec("329", true, false, 6, 6, "Product Depth/Thickness/3rd Dimension, in yards");
        AddAIRec("330", true, false, 6, 6, "Container Gross Weight (kg)");
        AddAIRec("331", true, false, 6, 6, "Container Length/1st Dimension (Meters)");
        AddAIRec("332", true, false, 6, 6, "Container Width/Diameter/2nd Dimension (Meters)");
        AddAIRec("333", true, false, 6, 6, "Container Depth/Thickness/3rd Dimension (Meters)");
        AddAIRec("334", true, false, 6, 6, "Container Area (Square Meters)");
        AddAIRec("335", true, false, 6, 6, "Container Gross Volume (Liters)");
        AddAIRec("336", true, false, 6, 6, "Container Gross Volume (Cubic Meters)");
        AddAIRec("340", true, false, 6, 6, "Container Gross Weight (Pounds)");
        AddAIRec("341", true, false, 6, 6, "Container Length/1st Dimension, in inches");
        AddAIRec("342", true, false, 6, 6, "Container Length/1st Dimension, in feet");
        AddAIRec("343", true, false, 6, 6, "Container Length/1st Dimension in, in yards");
        AddAIRec("344", true, false, 6, 6, "Container Width/Diameter/2nd Dimension, in inches");
        AddAIRec("345", true, false, 6, 6, "Container Width/Diameter/2nd Dimension, in feet");
        AddAIRec("346", true, false, 6, 6, "Container Width/Diameter/2nd Dimension, in yards");
        AddAIRec("347", true, false, 6, 6, "Container Depth/Thickness/Height/3rd Dimension, in inches");
        AddAIRec("348", true, false, 6, 6, "Container Depth/Thickness/Height/3rd Dimension, in feet");
        AddAIRec("349", true, false, 6, 6, "Container Depth/Thickness/Height/3rd Dimension, in yards");
        AddAIRec("350", true, false, 6, 6, "Product Area (Square Inches)");
        AddAIRec("351", true, false, 6, 6, "Product Area (Square Feet)");
        AddAIRec("352", true, false, 6, 6, "Product Area (Square Yards)");
        AddAIRec("353", true, false, 6, 6, "Container Area (Square Inches)");
        AddAIRec("354", true, false, 6, 6, "Container Area (Square Feet)");
        AddAIRec("355", true, false, 6, 6, "Container Area (Square Yards)");
        AddAIRec("356", true, false, 6, 6, "Net Weight (Troy Ounces)");
        AddAIRec("357", true, false, 6, 6, "Net Weight/Volume (Ounces)");
        AddAIRec("360", true, false, 6, 6, "Product Volume (Quarts)");
        AddAIRec("361", true, false, 6, 6, "Product Volume (Gallons)");
        AddAIRec("362", true, false, 6, 6, "Container Gross Volume (Quarts)");
        AddAIRec("363", true, false, 6, 6, "Container Gross Volume (U.S. Gallons)");
        AddAIRec("364", true, false, 6, 6, "Product Volume (Cubic Inches)");
        AddAIRec("365", true, false, 6, 6, "Product Volume (Cubic Feet)");
        AddAIRec("366", true, false, 6, 6, "Product Volume (Cubic Yards)");
        AddAIRec("367", true, false, 6, 6, "Container Gross Volume (Cubic Inches)");
        AddAIRec("368", true, false, 6, 6, "Container Gross Volume (Cubic Feet)");
        AddAIRec("369", true, false, 6, 6, "Container Gross Volume (Cubic Yards)");
        AddAIRec("37", false, false, 0, 8, "Number of Units Contained");
        AddAIRec("390", true, false, 0, 15, "Amount payable (local currency)");
        AddAIRec("391", true, false, 3, 18, "Amount payable (with ISO currency code)");
        AddAIRec("392", true, false, 0, 15, "Amount payable per single item (local currency)");
        AddAIRec("393", true, false, 3, 18, "Amount payable per single item (with ISO currency code)");
        AddAIRec("400", false, false, 0, 30, "Customer Purchase Order Number");
        AddAIRec("401", false, false, 0, 30, "Consignment Number");
        AddAIRec("402", false, false, 17, 17, "Bill of Lading number");
        AddAIRec("403", false, false, 0, 30, "Routing code");
        AddAIRec("410", false, false, 13, 13, "Ship To/Deliver To Location Code (Global Location Number)");
        AddAIRec("411", false, false, 13, 13, "Bill To/Invoice Location Code (Global Location Number)");
        AddAIRec("412", false, false, 13, 13, "Purchase From Location Code (Global Location Number)");
        AddAIRec("413", false, false, 13, 13, "Ship for, Deliver for, or Forward to Location Code (Global Location Number)");
        AddAIRec("414", false, false, 13, 13, "Identification of a physical location (Global Location Number)");
        AddAIRec("420", false, false, 0, 20, "Ship To/Deliver To Postal Code (Single Postal Authority)");
        AddAIRec("421", false, false, 3, 15, "Ship To/Deliver To Postal Code (with ISO country code)");
        AddAIRec("422", false, false, 3, 3, "Country of Origin (ISO country code)");
        AddAIRec("423", false, false, 3, 15, "Country or countries of initial processing");
        AddAIRec("424", false, false, 3, 3, "Country of processing");
        AddAIRec("425", false, false, 3, 3, "Country of disassembly");
        AddAIRec("426", false, false, 3, 3, "Country of full process chain");
        AddAIRec("7001", false, false, 13, 13, "NATO Stock Number (NSN)");
        AddAIRec("7002", false, false, 0, 30, "UN/ECE Meat Carcasses and cuts classification");
        AddAIRec("7003", false, false, 10, 10, "expiration date and time");
        AddAIRec("7004", false, false, 0, 4, "Active Potency");
        AddAIRec("703", false, true, 3, 30, "Processor approval (with ISO country code) -- n indicates sequence number of several processors");
        AddAIRec("8001", false, false, 14, 14, "Roll Products - Width/Length/Core Diameter/Direction/Splices");
        AddAIRec("8002", false, false, 0, 20, "Mobile phone identifier");
        AddAIRec("8003", false, false, 14, 30, "Global Returnable Asset Identifier");
        AddAIRec("8004", false, false, 0, 30, "Global Individual Asset Identifier");
        AddAIRec("8005", false, false, 6, 6, "Price per Unit of Measure");
        AddAIRec("8006", false, false, 18, 18, "identification of the components of an item");
        AddAIRec("8007", false, false, 0, 30, "International Bank Account Number");
        AddAIRec("8008", false, false, 8, 12, "Date/time of production");
        AddAIRec("8018", false, false, 18, 18, "Global Service Relation Number");
        AddAIRec("8020", false, false, 0, 25, "Payment slip reference number");
        AddAIRec("8100", false, false, 6, 6, "Coupon Extended Code: Number System and Offer");
        AddAIRec("8101", false, false, 10, 10, "Coupon Extended Code: Number System, Offer, End of Offer");
        AddAIRec("8102", false, false, 2, 2, "Coupon Extended Code: Number System preceded by 0");
        AddAIRec("8110", false, false, 0, 30, "Coupon code ID (North America)");
        AddAIRec("90", false, false, 0, 30, "Mutually Agreed Between Trading Partners");
        AddAIRec("91", false, false, 0, 30, "Internal Company Code");
        AddAIRec("92", false, false, 0, 30, "Internal Company Code");
        AddAIRec("93", false, false, 0, 30, "Internal Company Code");
        AddAIRec("94", false, false, 0, 30, "Internal Company Code");
        AddAIRec("95", false, false, 0, 30, "Internal Company Code");
        AddAIRec("96", false, false, 0, 30, "Internal Company Code");
        AddAIRec("97", false, false, 0, 30, "Internal Company Code");
        AddAIRec("98", false, false, 0, 30, "Internal Company Code");
        AddAIRec("99", false, false, 0, 30, "Internal Company Code");
        
        // The table does not change after construction, so spare list capacity is released.
        AIParamTable.TrimExcess();
    }


    /// <summary>
    /// Matches the front of BarcodeIn against the table, fills AIFieldResultRecord and removes the
    /// consumed characters through the ref parameter so that the caller's loop moves forward.
    /// Returns false if no code matches or the field is malformed. In that case BarcodeIn may
    /// already be partly consumed, and the caller abandons the whole parse.
    /// </summary>
    private bool GetOneFieldData(ref string BarcodeIn, out AIResultRecord AIFieldResultRecord)
    {
        int DecimalPlaces = 0;
        AIFieldResultRecord = new AIResultRecord();

        for (int i = 0; i < AIParamTable.Count; i++)
        {
            // Compares only the first AICode.Length characters. If BarcodeIn is shorter than the
            // code, the compared texts differ in length and do not count as equal, so the entry
            // does not match.
            if (String.Compare(BarcodeIn, 0, AIParamTable[i].AICode, 0, AIParamTable[i].AICode.Length) == 0)
            {
                AIFieldResultRecord.Description = AIParamTable[i].Description;
                AIFieldResultRecord.AICode = BarcodeIn.Substring(0, AIParamTable[i].AICode.Length);
                BarcodeIn = BarcodeIn.Remove(0, AIParamTable[i].AICode.Length);

                // For the measure codes, one digit after the code gives the number of decimal
                // places. For example, 3102 followed by 001250 gives two decimals.
                if(AIParamTable[i].HasDecimalPlaces)
                {
                    try
                    {
                        // Substring throws when no character remains, and Convert throws on a
                        // non-digit; both cases are caught below as a malformed field.
                        DecimalPlaces = Convert.ToInt32(BarcodeIn.Substring(0, 1));
                        BarcodeIn = BarcodeIn.Remove(0, 1);
                    }
                    catch
                    {
                        return false;
                    }
                }
                else if (AIParamTable[i].HasSequenceNb)
                {
                    try
                    {
                        // The sequence digit is only checked to be numeric and then dropped. It is
                        // not stored, so repeated 703n fields all get the AICode 703.
                        Convert.ToInt32(BarcodeIn.Substring(0, 1));
                        BarcodeIn = BarcodeIn.Remove(0, 1);
                    }
                    catch
                    {
                        return false;
                    }
                }

                // The minimum is checked against all the remaining text. This also guarantees that
                // the fixed-length Substring below has enough characters.
                if (BarcodeIn.Length < AIParamTable[i].MinDataLength) //This generally indicates some kind of error
                {
                    return false;
                }

                // Fixed-length fields take exactly that many characters and need no separator
                // after them.
                if (AIParamTable[i].MinDataLength == AIParamTable[i].MaxDataLength) //Fixed length barcode data
                {
                    AIFieldResultRecord.RawData = BarcodeIn.Substring(0, AIParamTable[i].MinDataLength);
                    BarcodeIn = BarcodeIn.Remove(0, AIParamTable[i].MinDataLength);
                }
                else //Variable length barcode data
                {
                    // The first separator anywhere in the remainder ends this field. Without a
                    // separator, the rest of the text is taken as the last field only if it fits
                    // MaxDataLength. For example, "ABC123", then the separator, then "17…" gives
                    // RawData "ABC123" and leaves "17…" for the next call.
                    int SearchStart = BarcodeIn.IndexOf(FGroupSeparatorChar);
                    if (SearchStart == -1)
                    {
                        if (BarcodeIn.Length <= AIParamTable[i].MaxDataLength) //Last field, no group separator follows
                        {
                            AIFieldResultRecord.RawData = BarcodeIn;
                            BarcodeIn = "";
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        AIFieldResultRecord.RawData = BarcodeIn.Substring(0, SearchStart);
                        // The separator itself is consumed so that the next call starts on an
                        // identifier code.
                        BarcodeIn = BarcodeIn.Remove(0, SearchStart + 1); //Include group separator
                    }
                }

                AIFieldResultRecord.FormattedData = AIFieldResultRecord.RawData; //typically the numbers remain the same
                if (AIParamTable[i].HasDecimalPlaces)
                {
                    // More decimal places than digits would make the insert position negative, so
                    // such a field is rejected.
                    if (DecimalPlaces > AIFieldResultRecord.FormattedData.Length)
                    {
                        return false;
                    }
                    if (DecimalPlaces > 0)
                    {                        
                        // Worked example with raw "001250" and 2 places: the point goes in at
                        // index 4, giving "0012.50", and trimming gives "12.50". Raw "000050"
                        // becomes "0000.50", then ".50", and the check below turns it into "0.50".
                        // Trailing zeros are kept, and with 0 places the raw text, leading zeros
                        // included, is kept unchanged.
                        AIFieldResultRecord.FormattedData = AIFieldResultRecord.FormattedData.Insert(AIFieldResultRecord.FormattedData.Length - DecimalPlaces, ".");
                        AIFieldResultRecord.FormattedData = AIFieldResultRecord.FormattedData.TrimStart('0');   
                        if (AIFieldResultRecord.FormattedData.StartsWith("."))
                        {
                            AIFieldResultRecord.FormattedData = "0" + AIFieldResultRecord.FormattedData;
                        }
                    }
                }

                return true;
            } // if (String.Compare
        } // for (int i = 0; i < AIParamTable.Count; i++)

        return false;
    }


    /// <summary>
    /// Returns true when the whole string splits into known fields. A string shorter than three
    /// characters, or one without a required leading separator, returns false before AIResultTable
    /// is cleared, so the results of the previous parse stay available in those two cases.
    /// </summary>
    public bool ParseOneGS1128Barcode(string BarcodeIn)
    {
        if(BarcodeIn.Length < 3)
        {
            return false;
        }

        if(FHasLeadingGroupSeparator == true)
        {
            if(BarcodeIn[0] != FGroupSeparatorChar)
            {
                return false;
            }
            // Removed so that field parsing starts directly on an identifier code.
            BarcodeIn = BarcodeIn.Remove(0, 1); //So that we can continue with the known format
        }
                        
        AIResultTable.Clear();

        // Each successful call removes at least the two or more characters of a code, so the loop
        // always ends.
        while(BarcodeIn.Length > 0)
        {
            AIResultRecord AIFieldResultRecord;
            bool AIMatchFound = GetOneFieldData(ref BarcodeIn, out AIFieldResultRecord);
            if (AIMatchFound == true)
            {
                AIResultTable.Add(AIFieldResultRecord);
            }
            else
            {
                // Fields found before the error are discarded so that lookups never see a partly
                // parsed barcode.
                AIResultTable.Clear();
                return false;
            }
        }
        AIResultTable.TrimExcess();

        return true;
    }


    /// <summary>
    /// Matches the stored code exactly. A weight scanned as 3102 is stored under "310", so asking
    /// for "3102" finds nothing. If a code occurs more than once, the first field wins;
    /// AIRawDataOut is empty when nothing is found.
    /// </summary>
    public bool GetRawDataByAI(string AIStr, out string AIRawDataOut)
    {
        AIRawDataOut = "";

        for (int i = 0; i < AIResultTable.Count; i++)
        {
            if (AIResultTable[i].AICode == AIStr)
            {
                AIRawDataOut = AIResultTable[i].RawData;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Same exact-code lookup as GetRawDataByAI, returning the text with any decimal point added.
    /// </summary>
    public bool GetFormattedDataByAI(string AIStr, out string AIFormattedDataOut)
    {
        AIFormattedDataOut = "";

        for (int i = 0; i < AIResultTable.Count; i++)
        {
            if (AIResultTable[i].AICode == AIStr)
            {
                AIFormattedDataOut = AIResultTable[i].FormattedData;
                return true;
            }
        }
        return false;
    }
        
    /// <summary>
    /// Same exact-code lookup, returning the table description of the matched identifier.
    /// </summary>
    public bool GetAIDescriptionByAI(string AIStr, out string AIDescriptionOut)
    {
        AIDescriptionOut = "";

        for (int i = 0; i < AIResultTable.Count; i++)
        {
            if (AIResultTable[i].AICode == AIStr)
            {
                AIDescriptionOut = AIResultTable[i].Description;
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Builds one text block from all fields: code and description on one line, then the formatted
    /// data, then a blank line, using carriage returns only. Returns false with empty text when no
    /// fields are stored.
    /// </summary>
    public bool GetAllFoundFieldDataInText(out string FoundFieldData)
    {
        FoundFieldData = "";
        if(AIResultTable.Count <= 0)
        {
            return false;
        }

        for (int i = 0; i < AIResultTable.Count; i++)
        {
            FoundFieldData += AIResultTable[i].AICode + "  " + AIResultTable[i].Description + "\r" + AIResultTable[i].FormattedData + "\r\r";
        }
       
       
        return true;
    }
}
