using System;
using System.Linq;

/// <summary>
/// The kinds of value that the engine's holders answer with GetKind.
/// </summary>
internal enum ValueKind
{
    Null,
    Object,
    String,
    Boolean,
    Char,
    SByte,
    Byte,
    Int16,
    UInt16,
    Int32,
    UInt32,
    Int64,
    UInt64,
    Single,
    Double,
    Decimal,
    IntPtr,
    UIntPtr,
    Array,
    ArrayElement,
    Reference,
    Method,
    Field,
    Type
}

/// <summary>
/// A value of the engine: one kind, its boxed value and a tag that travels with it.
/// </summary>
internal abstract class TypedValue
{
    private object tag;

    public object GetTag()
    {
        return tag;
    }

    public void SetTag(object value)
    {
        tag = value;
    }

    public abstract ValueKind GetKind();

    public abstract object GetValueObject();

    public abstract void SetValue(object value);

    /// <summary>
    /// A copy with the same value and tag.
    /// </summary>
    public virtual TypedValue Clone()
    {
        return (TypedValue)MemberwiseClone();
    }

    /// <summary>
    /// Takes the tag, then the value of a holder of the same kind; any other kind throws.
    /// </summary>
    public virtual TypedValue Merge(TypedValue value)
    {
        SetTag(value.GetTag());
        if (value.GetKind() != GetKind())
        {
            throw new ArgumentOutOfRangeException();
        }
        SetValue(value.GetValueObject());
        return this;
    }
}

/// <summary>
/// A holder that stands for a place, such as a reference, rather than for data of its own.
/// </summary>
internal abstract class AbstractVariant : TypedValue
{
    public override object GetValueObject()
    {
        return this;
    }

    public override void SetValue(object value)
    {
        throw new NotSupportedException();
    }
}

/// <summary>
/// A holder for one element of an array, read and written through Value.
/// </summary>
internal abstract class ArrayBase : TypedValue
{
    private object vxValue;

    public object vx()
    {
        return vxValue;
    }

    public void vx(object value)
    {
        vxValue = value;
    }

    public abstract object Value();

    public abstract void Value(object value);

    public abstract bool IsEqualTo(ArrayBase value);

    public override object GetValueObject()
    {
        return Value();
    }

    public override void SetValue(object value)
    {
        Value(value);
    }
}

internal static class ArrayComparer
{
    /// <summary>
    /// True for the same array, or for two arrays with equal entries in the same order.
    /// </summary>
    public static bool ArraysEqual(int[] a, int[] b)
    {
        return a == b || (a != null && b != null && a.SequenceEqual(b));
    }
}
