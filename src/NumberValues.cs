/*
 * Holds one bool, char or number per instance for the engine. Each sealed holder keeps a single
 * private field and returns it in three ways: typed through GetValue (Value on ByteVariant and
 * UInt64Variant), boxed through GetValueObject, and written through SetValue. SetValue unboxes
 * with a cast, so it accepts only a boxed value of exactly the field's type. GetKind names the
 * ValueKind that TypedValue.Merge compares before copying, so a holder merges only from one that
 * reports the same kind. The memberwise copy in Clone duplicates both the field and the tag.
 */
using System;

// The engine's holders of one number, bool or char each, as the Merge switches of UShortVariant
// and Int16Variant read them. Clone and Merge come from TypedValue.

internal sealed class BoolValue : TypedValue
{
    private bool value;

    public bool GetValue()
    {
        return value;
    }

    /// <summary>
    /// Boxes a new copy on each call, so changing the returned object never reaches the field.
    /// </summary>
    public override object GetValueObject()
    {
        return value;
    }

    /// <summary>
    /// Unboxing needs a boxed bool: a boxed int such as 1 throws InvalidCastException, and null
    /// throws NullReferenceException.
    /// </summary>
    public override void SetValue(object value)
    {
        this.value = (bool)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Boolean;
    }
}

internal sealed class ByteVariant : TypedValue
{
    private byte value;

    /// <summary>
    /// Typed access here is through Value, not GetValue, as also on UInt64Variant.
    /// </summary>
    public byte Value()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        // No numeric conversion happens: SetValue(1) passes a boxed int and throws
        // InvalidCastException, while SetValue((byte)1) works.
        this.value = (byte)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Byte;
    }
}

internal sealed class SByteVariant : TypedValue
{
    private sbyte value;

    public sbyte GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        // A boxed byte 200 is refused too, even though byte and sbyte are both one byte wide.
        this.value = (sbyte)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.SByte;
    }
}

internal sealed class Int32Variant : TypedValue
{
    private int value;

    public int GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        this.value = (int)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Int32;
    }
}

internal sealed class Int64Value : TypedValue
{
    private long value;

    public long GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        // Unboxing is strict here as well: 1L is accepted, and the int literal 1 is not.
        this.value = (long)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Int64;
    }
}

internal sealed class DecimalVariant : TypedValue
{
    private decimal value;

    public decimal GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        // A boxed double 1.5 throws InvalidCastException; the value has to be boxed as 1.5m.
        this.value = (decimal)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Decimal;
    }
}

internal sealed class UInt32Variant : TypedValue
{
    private uint value;

    public uint GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        // Needs a boxed uint such as 1u; a boxed int 1 is refused even though it is positive.
        this.value = (uint)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.UInt32;
    }
}

internal sealed class UInt64Variant : TypedValue
{
    private ulong value;

    public ulong Value()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        this.value = (ulong)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.UInt64;
    }
}

internal sealed class FloatValue : TypedValue
{
    private float value;

    public float GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        this.value = (float)value;
    }

    /// <summary>
    /// The kind is Single, the runtime name of float; there is no separate float kind.
    /// </summary>
    public override ValueKind GetKind()
    {
        return ValueKind.Single;
    }
}

internal sealed class DoubleValue : TypedValue
{
    private double value;

    public double GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        this.value = (double)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Double;
    }
}

internal sealed class IntPtrVariant : TypedValue
{
    /// <summary>
    /// Holds only the pointer-sized integer; Clone copies that number, not any memory it may
    /// address.
    /// </summary>
    private IntPtr value;

    public IntPtr GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        this.value = (IntPtr)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.IntPtr;
    }
}

internal sealed class UIntPtrValue : TypedValue
{
    private UIntPtr value;

    public UIntPtr GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        this.value = (UIntPtr)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.UIntPtr;
    }
}

internal sealed class CharVariant : TypedValue
{
    private char value;

    public char GetValue()
    {
        return value;
    }

    public override object GetValueObject()
    {
        return value;
    }

    public override void SetValue(object value)
    {
        // A boxed int 65 throws rather than becoming 'A'; the value must be boxed as a char.
        this.value = (char)value;
    }

    public override ValueKind GetKind()
    {
        return ValueKind.Char;
    }
}
