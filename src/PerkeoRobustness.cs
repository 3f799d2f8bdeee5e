/*
 * Defines three value holders for a tagged value model and a form whose behaviour is carried out
 * by an interpreter. MethodReference, ObjectReference and ArrayValue each report one fixed
 * ValueKind and copy their contents in Clone. In Merge, each accepts only a value of its own kind
 * and otherwise throws ArgumentOutOfRangeException. ArrayValue addresses a single element of an
 * Array through an index vector, so reads and writes go straight to that array. SettingsForm keeps
 * its controls as fields but hands each event handler, its setup and its disposal to
 * ResourceHost.GetEngine().Execute, passing a key string and an argument array that starts with
 * the form itself.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

/// <summary>
/// Wraps a MethodBase as a TypedValue of kind Method.
/// </summary>
internal sealed class MethodReference : TypedValue
{
    private MethodBase method;
    public MethodBase GetMethod()
    {
        return this.method;
    }
    public void SetMethod(MethodBase value)
    {
        this.method = value;
    }
    public IntPtr GetMethodPointer()
    {
        // If no method has been set, GetMethod() returns null and reading MethodHandle throws
        // NullReferenceException.
        return this.GetMethod().MethodHandle.GetFunctionPointer();
    }
    public override object GetValueObject()
    {
        // Returns the MethodBase itself, not its function pointer.
        return this.GetMethod();
    }
    public override void SetValue(object value)
    {
        // A non-MethodBase value throws InvalidCastException here, while null passes the cast and
        // clears the stored method.
        this.SetMethod((MethodBase)value);
    }
    public override ValueKind GetKind()
    {
        return ValueKind.Method;
    }
    public override TypedValue Merge(TypedValue value)
    {
        // The tag is taken from value before the kind check. A value that is then rejected still
        // leaves its tag on this instance.
        base.SetTag(value.GetTag());
        if (value.GetKind() == ValueKind.Method)
        {
            // The cast relies on the kind check, so a value reporting Method that is not a
            // MethodReference would throw InvalidCastException.
            this.SetMethod(((MethodReference)value).GetMethod());
            return this;
        }
        throw new ArgumentOutOfRangeException();
    }
    public override TypedValue Clone()
    {
        // The copy shares the same MethodBase and tag, and only the holder is new.
        MethodReference result = new MethodReference();
        result.SetMethod(this.method);
        result.SetTag(base.GetTag());
        return result;
    }
}
public sealed class SettingsForm : Form
{
    private System.ComponentModel.IContainer components;
    private TableLayoutPanel tableLayoutPanel1;
    private Label label1;
    private Button Button1;
    private TextBox textBox1;
    private Button Button2;
    private Label label2;
    private TextBox textBox2;
    public SettingsForm()
    {
        this.InitializeComponent();
    }
    private void Button1_Click(object sender, EventArgs e)
    {
        // Arguments are packed as form, sender, event args, and the key string selects what the
        // engine runs.
        object[] args = new object[] { this, sender, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "?c:aWgtgiE", args);
    }
    private void Button2_Click(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "ZbbGSgtgiE", args);
    }
    private void HandleControlEvent(object sender, EventArgs e)
    {
        object[] args = new object[] { this, sender, e };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "4Mon2gtgiE", args);
    }
    protected override void Dispose(bool disposing)
    {
        // Only the form and the disposing flag are passed, so every part of disposal happens
        // inside the engine call.
        object[] args = new object[] { this, disposing };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "_Yr9IgtgiE", args);
    }
    private void TestMethods()
    {
        object[] args = new object[] { this };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "gXFs8gtgiE", args);
    }
    private void InitializeComponent()
    {
        object[] args = new object[] { this };
        ResourceHost.GetEngine().Execute(ResourceHost.GetResourceStream(), "R*aXGgtgiE", args);
    }
}
/// <summary>
/// Holds a reference to another TypedValue and reports kind Reference.
/// </summary>
internal sealed class ObjectReference : AbstractVariant
{
    private TypedValue target;
    public TypedValue GetTarget()
    {
        return this.target;
    }
    public void SetTarget(TypedValue value)
    {
        this.target = value;
    }
    public override ValueKind GetKind()
    {
        return ValueKind.Reference;
    }
    public override TypedValue Merge(TypedValue value)
    {
        // As in the other holders, the tag is overwritten before the kind check, even when the
        // merge then throws.
        base.SetTag(value.GetTag());
        if (value.GetKind() == ValueKind.Reference)
        {
            this.SetTarget(((ObjectReference)value).GetTarget());
            return this;
        }
        throw new ArgumentOutOfRangeException();
    }
    public override TypedValue Clone()
    {
        ObjectReference result = new ObjectReference();
        // The clone points at the same target instance, so changes made through either holder are
        // seen through both.
        result.SetTarget(this.GetTarget());
        result.SetTag(base.GetTag());
        return result;
    }
}
internal sealed class ArrayValue : ArrayBase
{
    private Array array;
    /// <summary>
    /// Needs one entry per dimension of the array, as Array.GetValue(int[]) and SetValue require.
    /// </summary>
    private int[] index;
    public Array GetElements()
    {
        return this.array;
    }
    public void SetElements(Array value)
    {
        this.array = value;
    }
    public int[] GetIndices()
    {
        return this.index;
    }
    public void SetIndices(int[] value)
    {
        this.index = value;
    }
    public override object Value()
    {
        // For a 2-D array with indices {1, 2}, this reads array[1, 2]. A wrong index count throws
        // ArgumentException, and an index out of bounds throws IndexOutOfRangeException.
        return this.GetElements().GetValue(this.GetIndices());
    }
    public override void Value(object value)
    {
        // Writes into the shared array, so every clone holding the same array sees the new
        // element.
        this.GetElements().SetValue(value, this.GetIndices());
    }
    public override TypedValue Clone()
    {
        ArrayValue result = new ArrayValue();
        result.SetElements(this.GetElements());
        // The index array is shared rather than copied, so changing its entries moves both holders
        // to the new element.
        result.SetIndices(this.GetIndices());
        // The vx value is carried over along with the array and indices.
        result.vx(this.vx());
        result.SetTag(base.GetTag());
        return result;
    }
    public override ValueKind GetKind()
    {
        return ValueKind.ArrayElement;
    }
    public override TypedValue Merge(TypedValue value)
    {
        // The tag is copied from value before the kind is checked.
        base.SetTag(value.GetTag());
        if (value.GetKind() == ValueKind.ArrayElement)
        {
            ArrayValue source = (ArrayValue)value;
            this.SetElements(source.GetElements());
            this.SetIndices(source.GetIndices());
            this.vx(source.vx());
            return this;
        }
        throw new ArgumentOutOfRangeException();
    }
    public override bool IsEqualTo(ArrayBase value)
    {
        ArrayValue value2 = (ArrayValue)value;
        // Two values are equal only when they hold the same array instance and
        // ArrayComparer.ArraysEqual accepts both index vectors. A different ArrayBase subtype
        // throws InvalidCastException at the cast.
        return this.GetElements() == value2.GetElements() && ArrayComparer.ArraysEqual(this.GetIndices(), value2.GetIndices());
    }
}
