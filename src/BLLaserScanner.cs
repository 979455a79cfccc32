using System;
using datalogic.hardware;

public delegate void GoodReadEventHandler(object sender, GoodReadEventArgs e);

public class GoodReadEventArgs : EventArgs
{
    public BLLaserScanner TheScanner;
}

/// <summary>
/// Wraps the terminal's laser. The program creates one and hands it to every form; a form that
/// reads scans enables it while its barcode box has focus and hooks GoodRead.
/// </summary>
public class BLLaserScanner
{
    Laser TheLaser;

    public event GoodReadEventHandler GoodRead;

    public BLLaserScanner()
    {
        TheLaser = new Laser();
        TheLaser.GoodRead += TheLaser_GoodRead;
    }

    public void Enable()
    {
        TheLaser.Enabled = true;
    }

    public void Disable()
    {
        TheLaser.Enabled = false;
    }

    public string BarcodeDataAsText
    {
        get { return TheLaser.Data; }
    }

    /// <summary>
    /// The symbology name followed by "\0", e.g. "Ean 13\0"; the forms cut or compare with it.
    /// </summary>
    public string BarcodeTypeAsText
    {
        get { return TheLaser.Symbology + "\0"; }
    }

    void TheLaser_GoodRead(object sender, EventArgs e)
    {
        GoodReadEventArgs Args = new GoodReadEventArgs();
        Args.TheScanner = this;
        if (GoodRead != null)
            GoodRead(this, Args);
    }
}
