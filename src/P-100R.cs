/*
 * A Windows Forms window, a class of ten integer measurements, and a 16-bit integer value type
 * make up the code below. The MainForm5 and Options methods hand their work to the engine returned
 * by ResourceHost.GetEngine. Each call passes the stream from ResourceHost.GetResourceStream, a
 * key string, and an object array that carries the arguments, led by the instance in instance
 * methods. Where a method has ref parameters, the array is read back in a finally block so the
 * caller sees whatever sits in those slots after the engine returns. Int16Variant does its own
 * work, narrowing values of other kinds to short with casts or System.Convert.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// A form whose constructor, designer setup, event handlers, key handling and disposal all run
/// through the engine, with the form itself as the first argument.
/// </summary>
public sealed class MainForm5 : Form
{
    private int number1;
    private int number2;
    private string text1;
    private string text2;
    /// <summary>
    /// setting1 to setting9 and settingCount get their values in this class only through the static
    /// Initialize call in the constructor, which writes them back by reference.
    /// </summary>
    private string setting1;
    private string setting2;
    private string setting3;
    private string setting4;
    private string setting5;
    private string setting6;
    private string setting7;
    private string setting8;
    private string setting9;
    private bool flag;
    private TextBox textBox1;
    private ComboBox comboBox1;
    private string text3;
    private string text4;
    private int settingCount;
    private IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private Button button1;
    private Button button2;
    private Button button3;
    private Button button4;
    private Button button5;
    private TableLayoutPanel tableLayoutPanel2;
    private Label label1;
    private Label label2;
    private NumericUpDown numericUpDown1;
    private DataGridView dataGridView1;
    private DataGridViewTextBoxColumn Column1;
    private DataGridViewTextBoxColumn Column2;
    private DataGridViewTextBoxColumn Column3;
    private DataGridViewComboBoxColumn Column4;
    private DataGridViewComboBoxColumn Column5;
    private DataGridViewComboBoxColumn Column6;
    private DataGridViewComboBoxColumn Column7;
    private DataGridViewComboBoxColumn Column8;
    private DataGridViewComboBoxColumn Column9;
    private DataGridViewComboBoxColumn Column10;
    private DataGridViewComboBoxColumn Column11;

    public MainForm5()
    {
        // Runs before InitializeComponent, so the nine settings and settingCount already hold
        // their loaded values when the control-building code runs.
        Initialize(ref setting1, ref setting2, ref setting3, ref setting4, ref setting5, ref setting6, ref setting7, ref setting8, ref setting9, ref settingCount);
        InitializeComponent();
    }

    private void button_set_Click(object sender, EventArgs e)
    {
        // Event handlers pass the form, sender and event args in that order; GetEngine and
        // GetResourceStream are called again on every event, and the form keeps no reference to
        // either.
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "<,1:IgtgiE", new object[] { this, sender, e });
    }

    private void freq_set()
    {
        // Parameterless helpers like this one pass only the form, so any input or output goes
        // through the form's fields and controls.
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "r0cF!gtgiE", new object[] { this });
    }

    private void freq_read()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "k*Fl]gtgiE", new object[] { this });
    }

    private void from_on()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "BoLp+gtgiE", new object[] { this });
    }

    private void from_off()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "i.TtEgtgiE", new object[] { this });
    }

    private void info_clear()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "k()=GgtgiE", new object[] { this });
    }

    private void single_search()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "!JB7dgtgiE", new object[] { this });
    }

    private void record_set()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), ".C@shgtgiE", new object[] { this });
    }

    private void null_upload()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "(SKXBgtgiE", new object[] { this });
    }

    private void button_read_Click(object sender, EventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "d:M1lgtgiE", new object[] { this, sender, e });
    }

    private void button6_Click(object sender, EventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "raamCgtgiE", new object[] { this, sender, e });
    }

    private void button7_Click(object sender, EventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "X(U;HgtgiE", new object[] { this, sender, e });
    }

    private void button13_Click(object sender, EventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "!+t*FgtgiE", new object[] { this, sender, e });
    }

    private void button14_Click(object sender, EventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "mpP#0gtgiE", new object[] { this, sender, e });
    }

    private void MainForm5_FormClosed(object sender, FormClosedEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "p`85KgtgiE", new object[] { this, sender, e });
    }

    private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "h&P;/gtgiE", new object[] { this, sender, e });
    }

    private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "#S5eLgtgiE", new object[] { this, sender, e });
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // msg sits at index 1 so it can be read back after the call; Message is a struct, so the
        // array holds a boxed copy and changes reach the caller only through the copy-back below.
        object[] args = new object[] { this, msg, keyData };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            // The result is unboxed to bool, so a null or non-bool result throws instead of
            // returning a value.
            return (bool)engine.Evaluate(stream, "i<S5sgtgiE", args);
        }
        finally
        {
            // Runs even when Evaluate throws, so the caller's msg always reflects the boxed value
            // in the array after the call.
            msg = (Message)args[1];
        }
    }

    private string BuildCommand(string str)
    {
        // The engine result is cast to string; a null result is returned as null, while any other
        // type throws InvalidCastException.
        return (string)ResourceHost.GetEngine().Evaluate(ResourceHost.GetResourceStream(), "EB)h4gtgiE", new object[] { this, str });
    }

    /// <summary>
    /// value is passed boxed after the form; nothing is returned, so results can come back only
    /// through the form's state.
    /// </summary>
    private void GetCOMPortsInfo(int value)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "8itnegtgiE", new object[] { this, value });
    }

    private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "Yp%u]gtgiE", new object[] { this, sender, e });
    }

    private void DataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "^)u4hgtgiE", new object[] { this, sender, e });
    }

    private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "m3:EEgtgiE", new object[] { this, sender, e });
    }

    private void DataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "Q5JK9gtgiE", new object[] { this, sender, e });
    }

    /// <summary>
    /// Same shape as GetCOMPortsInfo: the form plus one boxed int, with no result.
    /// </summary>
    private void SelectRow(int value)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "#:\\NegtgiE", new object[] { this, value });
    }

    protected override void Dispose(bool disposing)
    {
        // Passes the standard disposing flag, true when reached through Dispose() and false from a
        // finalizer.
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "2W!?KgtgiE", new object[] { this, disposing });
    }

    private void new_Location()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "B1h%<gtgiE", new object[] { this });
    }

    /// <summary>
    /// Static so it can run before any instance member is touched; the settings travel by ref
    /// because the engine sees only the object array.
    /// </summary>
    private static void Initialize(ref string setting1, ref string setting2, ref string setting3, ref string setting4, ref string setting5, ref string setting6, ref string setting7, ref string setting8, ref string setting9, ref int settingCount)
    {
        // Array order fixes the index each value is read back from below: settings at 0 to 8,
        // settingCount at 9.
        object[] args = new object[] { setting1, setting2, setting3, setting4, setting5, setting6, setting7, setting8, setting9, settingCount };
        MethodInterpreter engine = ResourceHost.GetEngine();
        Stream stream = ResourceHost.GetResourceStream();
        try
        {
            engine.Execute(stream, "ELktDgtgiE", args);
        }
        finally
        {
            // Copy-back happens in finally, so even if Execute throws, the fields take whatever
            // the array holds at that point.
            setting1 = (string)args[0];
            setting2 = (string)args[1];
            setting3 = (string)args[2];
            setting4 = (string)args[3];
            setting5 = (string)args[4];
            setting6 = (string)args[5];
            setting7 = (string)args[6];
            setting8 = (string)args[7];
            setting9 = (string)args[8];
            // Unboxing to int throws NullReferenceException on a null slot and
            // InvalidCastException on a non-int one, unlike the string casts above, which accept
            // null.
            settingCount = (int)args[9];
        }
    }

    private void InitializeComponent()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "-(NiLgtgiE", new object[] { this });
    }
}

/// <summary>
/// Ten integer measurements, each read and written through a pair of same-named methods, with
/// constructors that delegate to engine-run Initialize overloads.
/// </summary>
internal sealed class Options
{
    /// <summary>
    /// Static, so one value is shared across all instances.
    /// </summary>
    public static int Total;

    /// <summary>
    /// A negative value in any of these fields makes the matching Has method return false.
    /// </summary>
    private int left;
    private int top;
    private int right;
    private int bottom;
    private int width;
    private int height;
    private int depth;
    private int margin;
    private int spacing;
    private int padding;

    public Options()
    {
        Initialize();
    }

    public Options(int a_, int a_2, int a_3, int a_4)
    {
        Initialize(a_, a_2, a_3, a_4);
    }

    public Options(int a_, int a_2, int a_3, int a_4, int a_5)
    {
        Initialize(a_, a_2, a_3, a_4, a_5);
    }

    public Options(int a_, int a_2, int a_3, int a_4, bool a_5, int a_6)
    {
        // The arguments are reordered here: the bool a_5 moves to fourth place and a_4 to fifth,
        // matching the Initialize(int, int, int, bool, int, int) signature.
        Initialize(a_, a_2, a_3, a_5, a_4, a_6);
    }

    public Options(int a_, int a_2, int a_3, int a_4, bool a_5, int a_6, int a_7)
    {
        // Same reordering as the six-argument constructor, with a_7 passed last.
        Initialize(a_, a_2, a_3, a_5, a_4, a_6, a_7);
    }

    public Options(int a_, int a_2, int a_3, int a_4, bool a_5, int a_6, int a_7, int a_8)
    {
        // Unlike the two constructors above, the arguments go through in their declared order,
        // since this Initialize overload takes the bool fifth.
        Initialize(a_, a_2, a_3, a_4, a_5, a_6, a_7, a_8);
    }

    static Options()
    {
        // Runs once, before the first instance is built or a static member is used, and passes
        // null instead of an argument array.
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "*4Ob]gtgiE", null);
    }

    public int Left()
    {
        return left;
    }

    public void Left(int value)
    {
        left = value;
    }

    public int Top()
    {
        return top;
    }

    public void Top(int value)
    {
        top = value;
    }

    public int Right()
    {
        return right;
    }

    public void Right(int value)
    {
        right = value;
    }

    public int Bottom()
    {
        return bottom;
    }

    public void Bottom(int value)
    {
        bottom = value;
    }

    public int Width()
    {
        return width;
    }

    public void Width(int value)
    {
        width = value;
    }

    public int Height()
    {
        return height;
    }

    public void Height(int value)
    {
        height = value;
    }

    public int Depth()
    {
        return depth;
    }

    public void Depth(int value)
    {
        depth = value;
    }

    public int Margin()
    {
        return margin;
    }

    public void Margin(int value)
    {
        margin = value;
    }

    public int Spacing()
    {
        return spacing;
    }

    public void Spacing(int value)
    {
        spacing = value;
    }

    public int Padding()
    {
        return padding;
    }

    public void Padding(int value)
    {
        padding = value;
    }

    /// <summary>
    /// The test is &gt;= 0, so zero counts as present: after Left(0) this returns true, after
    /// Left(-1) it returns false; the other Has methods follow the same rule.
    /// </summary>
    public bool HasLeft()
    {
        return Left() >= 0;
    }

    public bool HasTop()
    {
        return Top() >= 0;
    }

    public bool HasRight()
    {
        return Right() >= 0;
    }

    public bool HasBottom()
    {
        return Bottom() >= 0;
    }

    public bool HasWidth()
    {
        return Width() >= 0;
    }

    public bool HasHeight()
    {
        return Height() >= 0;
    }

    public bool HasDepth()
    {
        return Depth() >= 0;
    }

    public bool HasMargin()
    {
        return Margin() >= 0;
    }

    public bool HasSpacing()
    {
        return Spacing() >= 0;
    }

    public bool HasPadding()
    {
        return Padding() >= 0;
    }

    private void Prepare()
    {
        // Passes only the instance, like the parameterless Initialize below.
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "9\"<^7gtgiE", new object[] { this });
    }

    private void Initialize()
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "U:K+;gtgiE", new object[] { this });
    }

    private void Initialize(int a_, int a_2, int a_3, int a_4)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "TtB.<gtgiE", new object[] { this, a_, a_2, a_3, a_4 });
    }

    private void Initialize(int a_, int a_2, int a_3, int a_4, int a_5)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "aL^3bgtgiE", new object[] { this, a_, a_2, a_3, a_4, a_5 });
    }

    private void Initialize(int a_, int a_2, int a_3, bool a_4, int a_5, int a_6)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "(qSP\\gtgiE", new object[] { this, a_, a_2, a_3, a_4, a_5, a_6 });
    }

    private void Initialize(int a_, int a_2, int a_3, bool a_4, int a_5, int a_6, int a_7)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "J$n+igtgiE", new object[] { this, a_, a_2, a_3, a_4, a_5, a_6, a_7 });
    }

    private void Initialize(int a_, int a_2, int a_3, int a_4, bool a_5, int a_6, int a_7, int a_8)
    {
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "8$q+0gtgiE", new object[] { this, a_, a_2, a_3, a_4, a_5, a_6, a_7, a_8 });
    }
}

/// <summary>
/// Holds a single short and converts other numeric kinds into it, either from raw boxed objects in
/// SetValue or from other TypedValue kinds in Merge.
/// </summary>
internal sealed class Int16Variant : TypedValue
{
    private short value;

    public short Value()
    {
        return value;
    }

    public void Value(short value)
    {
        this.value = value;
    }

    /// <summary>
    /// Returns the short boxed as object, so callers unboxing it must use short, not int.
    /// </summary>
    public override object GetValueObject()
    {
        return Value();
    }

    /// <summary>
    /// Common boxed numeric types are matched first and narrowed with plain casts; everything else
    /// falls through to System.Convert.ToInt16.
    /// </summary>
    public override void SetValue(object value)
    {
        if (value is int)
        {
            // In the default unchecked context this cast keeps the low 16 bits: 70000 becomes 4464
            // (70000 minus 65536), and 40000 becomes -25536.
            Value((short)(int)value);
            return;
        }
        if (value is long)
        {
            Value((short)(long)value);
            return;
        }
        if (value is ushort)
        {
            Value((short)(ushort)value);
            return;
        }
        if (value is uint)
        {
            Value((short)(uint)value);
            return;
        }
        if (value is ulong)
        {
            Value((short)(ulong)value);
            return;
        }
        if (value is float)
        {
            // Casting a float or double to short drops the fraction toward zero: 3.9 becomes 3 and
            // -3.9 becomes -3.
            Value((short)(float)value);
            return;
        }
        if (value is double)
        {
            Value((short)(double)value);
            return;
        }
        // Covers short, byte, sbyte, decimal, string and other IConvertible values;
        // Convert.ToInt16 returns 0 for null and throws OverflowException for out-of-range input
        // rather than wrapping.
        Value(System.Convert.ToInt16(value));
    }

    public override TypedValue Clone()
    {
        // The copy gets the same number and the same tag, and is a separate object from this one.
        Int16Variant copy = new Int16Variant();
        copy.Value(value);
        copy.SetTag(GetTag());
        return copy;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Int16;
    }

    /// <summary>
    /// This overwrites this instance with a converted copy of value and returns this, not a new
    /// object.
    /// </summary>
    public override TypedValue Merge(TypedValue value)
    {
        // The tag is copied before the switch, so it has already changed even when an unsupported
        // kind makes the default case throw.
        SetTag(value.GetTag());
        switch (value.GetKind())
        {
            case ValueKind.Boolean:
                // A Boolean becomes 1 for true and 0 for false through Convert.ToByte.
                Value(System.Convert.ToByte(((BoolValue)value).GetValue()));
                break;
            case ValueKind.Byte:
                Value(((ByteVariant)value).Value());
                break;
            case ValueKind.SByte:
                Value(((SByteVariant)value).GetValue());
                break;
            case ValueKind.Int16:
                Value(((Int16Variant)value).Value());
                break;
            case ValueKind.Int32:
                // Int32 and wider kinds are cast, so out-of-range values wrap to the low 16 bits
                // instead of throwing.
                Value((short)((Int32Variant)value).GetValue());
                break;
            case ValueKind.Int64:
                Value((short)((Int64Value)value).GetValue());
                break;
            case ValueKind.Decimal:
                // Decimal goes through Convert.ToInt16, which rounds to the nearest integer, ties
                // to even (2.5 becomes 2), and throws OverflowException when out of range.
                Value(System.Convert.ToInt16(((DecimalVariant)value).GetValue()));
                break;
            case ValueKind.UInt16:
                Value((short)((UShortVariant)value).GetValue());
                break;
            case ValueKind.UInt32:
                Value((short)((UInt32Variant)value).GetValue());
                break;
            case ValueKind.UInt64:
                Value((short)((UInt64Variant)value).Value());
                break;
            case ValueKind.Double:
                Value((short)((DoubleValue)value).GetValue());
                break;
            case ValueKind.Single:
                Value((short)((FloatValue)value).GetValue());
                break;
            case ValueKind.IntPtr:
                // The IntPtr value is first cast to int and then to short.
                Value((short)(int)((IntPtrVariant)value).GetValue());
                break;
            case ValueKind.Char:
                // Convert.ToInt16 on a char returns its code, and throws OverflowException for
                // codes above 32767.
                Value(System.Convert.ToInt16(((CharVariant)value).GetValue()));
                break;
            default:
                // Any kind not listed above, such as a string or object kind, is rejected here.
                throw new System.ArgumentOutOfRangeException();
        }
        return this;
    }
}
