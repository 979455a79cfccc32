using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program's screens on one UI thread, as the program does, and answers its modal
/// screens in turn: each step waits until a screen of its type is the open one on top, then acts
/// on it through the screen's own controls and key handling.
/// </summary>
static class Ui
{
    static Control Invoker;
    static readonly Queue<Tuple<string, Action<Form>>> Steps = new Queue<Tuple<string, Action<Form>>>();
    static readonly List<Exception> Errors = new List<Exception>();
    public static readonly List<string> Messages = new List<string>();
    static BLLaserScanner TheScanner;

    /// <summary>The one scanner, created on the UI thread as the program's start does.</summary>
    public static BLLaserScanner Scanner
    {
        get { Start(); return TheScanner; }
    }

    /// <summary>
    /// Started on first use, outside the type's initializer, which the UI thread would wait on.
    /// </summary>
    static void Start()
    {
        if (Invoker != null)
            return;
        ManualResetEvent Ready = new ManualResetEvent(false);
        Thread UiThread = new Thread(() =>
        {
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            Application.ThreadException += (s, e) => Fail(e.Exception);
            Invoker = new Control();
            Invoker.CreateControl();
            IntPtr Handle = Invoker.Handle;
            TheScanner = new BLLaserScanner();
            System.Windows.Forms.Timer StepTimer = new System.Windows.Forms.Timer();
            StepTimer.Interval = 40;
            StepTimer.Tick += Tick;
            StepTimer.Start();
            Ready.Set();
            Application.Run();
        });
        UiThread.SetApartmentState(ApartmentState.STA);
        UiThread.IsBackground = true;
        UiThread.Start();
        Ready.WaitOne();
    }

    public static void On<T>(Action<T> Act) where T : Form
    {
        Start();
        lock (Steps)
            Steps.Enqueue(Tuple.Create(typeof(T).Name, (Action<Form>)(f => Act((T)f))));
    }

    /// <summary>Answers the next message box, keeping its text in Messages.</summary>
    public static void Answer(DialogResult Result)
    {
        lock (Steps)
            Steps.Enqueue(Tuple.Create("MessageBoxForm", (Action<Form>)(f =>
            {
                Messages.Add(Describe(f));
                f.DialogResult = Result;
            })));
    }

    static string Describe(Form f)
    {
        FieldInfo Text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        return Text == null ? f.Text : (string)Text.GetValue(f);
    }

    static void Fail(Exception e)
    {
        Errors.Add(e);
        lock (Steps)
            Steps.Clear();
        foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToArray())
            if (f.Visible && f.Modal)
                f.DialogResult = DialogResult.Cancel;
    }

    static bool StepPosted;
    static readonly HashSet<Form> Watched = new HashSet<Form>();

    /// <summary>
    /// Under Mono a form shown again keeps its last DialogResult; one that has it and is not in
    /// here is closing, and no step runs until it has gone.
    /// </summary>
    static readonly HashSet<Form> Reshown = new HashSet<Form>();

    /// <summary>
    /// A step runs from the message loop, not inside Tick, so that the timer keeps ticking in
    /// the modal loops that the step opens.
    /// </summary>
    static void Tick(object sender, EventArgs e)
    {
        Tuple<string, Action<Form>> Step;
        foreach (Form f in Application.OpenForms)
        {
            if (Watched.Add(f))
                f.VisibleChanged += (s, a) =>
                {
                    Form Again = (Form)s;
                    if (Again.Visible && Again.DialogResult != DialogResult.None)
                        Reshown.Add(Again);
                };
        }
        Form[] Shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
        bool Closing = Shown.Any(f => f.DialogResult != DialogResult.None && !Reshown.Contains(f));
        Form Top = Shown.LastOrDefault();
        lock (Steps)
        {
            if (StepPosted || Closing || Top == null || Steps.Count == 0 || Steps.Peek().Item1 != Top.GetType().Name)
                return;
            Step = Steps.Dequeue();
        }
        StepPosted = true;
        Invoker.BeginInvoke(new MethodInvoker(() =>
        {
            StepPosted = false;
            Reshown.Remove(Top);
            try
            {
                Step.Item2(Top);
            }
            catch (Exception ex)
            {
                Fail(ex is TargetInvocationException ? ex.InnerException : ex);
            }
        }));
    }

    /// <summary>
    /// Runs Body on the UI thread and waits until it returns; fails on a step's or a handler's
    /// error, on a step left unused, and after 30 seconds.
    /// </summary>
    public static void Run(Action Body)
    {
        Start();
        ManualResetEvent Done = new ManualResetEvent(false);
        Errors.Clear();
        Messages.Clear();
        Invoker.BeginInvoke(new MethodInvoker(() =>
        {
            try { Body(); }
            catch (Exception e) { Errors.Add(e); }
            Done.Set();
        }));
        bool Finished = Done.WaitOne(30000);
        string Left;
        lock (Steps)
        {
            Left = string.Join(", ", Steps.Select(s => s.Item1));
            Steps.Clear();
        }
        if (!Finished)
        {
            string Open = "";
            Invoker.Invoke(new MethodInvoker(() =>
            {
                Open = string.Join(", ", Application.OpenForms.Cast<Form>().Where(f => f.Visible).Select(f => f.GetType().Name + " " + f.DialogResult + " " + Describe(f)));
                Fail(new TimeoutException());
            }));
            Done.WaitOne(5000);
            throw new TimeoutException("Screens still open: " + Open + "; steps left: " + Left + "; messages: " + string.Join(" / ", Messages),
                Errors.Count > 0 ? Errors[0] : null);
        }
        if (Errors.Count > 0)
            throw new Exception("Failed on the UI thread", Errors[0]);
        Assert.True(Left == "", "Steps left: " + Left);
    }

    public static T Get<T>(object Owner, string FieldName)
    {
        return (T)Owner.GetType().GetField(FieldName, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Owner);
    }

    static void Send(Control Target, int Msg, int WParam)
    {
        Message m = Message.Create(Target.Handle, Msg, (IntPtr)WParam, IntPtr.Zero);
        typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Target, new object[] { m });
    }

    static Control FocusedIn(Control Target)
    {
        Form f = Target as Form;
        return f != null && f.ActiveControl != null ? f.ActiveControl : Target;
    }

    /// <summary>A key pressed while Target has focus (a form: its focused control).</summary>
    public static void Key(Control Target, Keys K)
    {
        Target = FocusedIn(Target);
        Send(Target, 0x100, (int)K);
        if (K == Keys.Return || K == Keys.Escape)
            Send(Target, 0x102, K == Keys.Return ? '\r' : 27);
    }

    /// <summary>A key pressed in the screen's barcode box.</summary>
    public static void BarcodeKey(Form f, Keys K)
    {
        Key(Get<TextBox>(f, "textBoxBarcode"), K);
    }

    public static void Char(Control Target, char C)
    {
        Target = FocusedIn(Target);
        Send(Target, 0x102, C);
    }

    /// <summary>Types Text into the form's text box and presses Enter there.</summary>
    public static void Enter(Form f, string TextBoxName, string Text)
    {
        TextBox Box = Get<TextBox>(f, TextBoxName);
        Box.Text = Text;
        Key(Box, Keys.Return);
    }

    public static string Label(Form f, string LabelName)
    {
        return Get<Control>(f, LabelName).Text;
    }
}

/// <summary>The terminal's data folder, laid out afresh for each test.</summary>
static class TestData
{
    public static string Sample
    {
        get
        {
            string Dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(Dir, "data", "V3_RMSScan_Download.txt")))
                Dir = Path.GetDirectoryName(Dir.TrimEnd(Path.DirectorySeparatorChar));
            return Path.Combine(Dir, "data", "V3_RMSScan_Download.txt");
        }
    }

    /// <summary>Empties the data folder and puts the sample PLU file in it, with its flags
    /// replaced when Flags is given.</summary>
    public static void Reset(string Flags = null)
    {
        Directory.CreateDirectory(Defines.DataPath);
        foreach (string f in Directory.GetFiles(Defines.DataPath))
            File.Delete(f);
        string Text = File.ReadAllText(Sample);
        if (Flags != null)
            Text = Flags + Text.Substring(Text.IndexOf('\r'));
        File.WriteAllText(Defines.PLUFilename, Text);
    }

    public static string[] Lines(string Filename)
    {
        return File.ReadAllLines(Defines.DataPath + Filename);
    }
}
