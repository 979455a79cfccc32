// STAND-IN: a plain replacement for the terminal maker's device library, which can't be had
// here. Only the members that the program calls. The serial number is this machine's host
// name; the laser reads scans from standard input, one a line "SYMBOLOGY<TAB>DATA"; the
// device clock is kept as an offset and never changes this machine's clock.
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Datalogic.API
{
    public static class PInvoke
    {
        public static string GetPlatformType()
        {
            return "PocketPC";
        }
    }
}

namespace datalogic.device
{
    public class Device
    {
        static TimeSpan ClockOffset = TimeSpan.Zero;

        /// <summary>Keyboard mode of the terminal: alpha (letters) or numeric.</summary>
        public static bool AlphaMode;

        public bool GetSerialNumber(out string SerialNumber)
        {
            SerialNumber = Environment.MachineName;
            return true;
        }

        /// <summary>The device clock.</summary>
        public static DateTime Now
        {
            get { return DateTime.Now + ClockOffset; }
        }

        public static void SetDateTime(DateTime NewTime)
        {
            ClockOffset = NewTime - DateTime.Now;
        }
    }

    public class Beeper
    {
        public int Frequency;
        public int Time;

        public void Beep(int Freq, int Ms)
        {
            Console.Error.Write("\a");
        }
    }
}

namespace datalogic.hardware
{
    /// <summary>
    /// The laser: a scan is delivered on the thread that created the laser, and only while the
    /// laser is enabled; a scan that arrives while it is disabled is dropped.
    /// </summary>
    public class Laser
    {
        static readonly List<Laser> Lasers = new List<Laser>();
        static Thread StdInReader;

        readonly Control Owner;
        public bool Enabled;
        public string Symbology = "";
        public string Data = "";
        public event EventHandler GoodRead;

        public Laser()
        {
            Owner = new Control();
            Owner.CreateControl();
            IntPtr ForceHandle = Owner.Handle;
            lock (Lasers)
            {
                Lasers.Add(this);
                if (StdInReader == null)
                {
                    StdInReader = new Thread(ReadStdIn);
                    StdInReader.IsBackground = true;
                    StdInReader.Start();
                }
            }
        }

        static void ReadStdIn()
        {
            string Line;
            while ((Line = Console.In.ReadLine()) != null)
            {
                string[] Parts = Line.Split('\t');
                if (Parts.Length == 2)
                    Scan(Parts[0], Parts[1]);
            }
        }

        /// <summary>A scan by every laser, as a trigger pull would give.</summary>
        public static void Scan(string TheSymbology, string TheData)
        {
            Laser[] All;
            lock (Lasers)
                All = Lasers.ToArray();
            foreach (Laser L in All)
            {
                if (L.Owner.InvokeRequired)
                    L.Owner.BeginInvoke(new MethodInvoker(() => L.Deliver(TheSymbology, TheData)));
                else
                    L.Deliver(TheSymbology, TheData);
            }
        }

        void Deliver(string TheSymbology, string TheData)
        {
            if (!Enabled || GoodRead == null)
                return;
            Symbology = TheSymbology;
            Data = TheData;
            GoodRead(this, EventArgs.Empty);
        }
    }
}
