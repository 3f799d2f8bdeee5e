/*
 * Wraps a ushort as a TypedValue. Values of other types or kinds are narrowed into it by casts or
 * Convert calls, and copies and merges carry over the source's tag.
 */
using System;

internal sealed class UShortVariant : TypedValue
{
	private ushort value;

	public ushort GetValue()
	{
		return this.value;
	}

	public void SetValue(ushort value)
	{
		this.value = value;
	}

	public override object GetValueObject()
	{
		return this.GetValue();
	}

	/// <summary>
	/// Most numeric types are narrowed with plain casts, which wrap under default unchecked
	/// arithmetic: a short -1 becomes 65535 and an int 70000 becomes 4464. Floats and doubles
	/// truncate, so 3.9 becomes 3.
	/// </summary>
	public override void SetValue(object value)
	{
		if (value is short)
		{
			this.SetValue((ushort)((short)value));
			return;
		}
		if (value is int)
		{
			this.SetValue((ushort)((int)value));
			return;
		}
		if (value is long)
		{
			this.SetValue((ushort)((long)value));
			return;
		}
		if (value is uint)
		{
			this.SetValue((ushort)((uint)value));
			return;
		}
		if (value is ulong)
		{
			this.SetValue((ushort)((ulong)value));
			return;
		}
		if (value is float)
		{
			this.SetValue((ushort)((float)value));
			return;
		}
		if (value is double)
		{
			this.SetValue((ushort)((double)value));
			return;
		}
		// Everything else, including a boxed ushort or byte, goes through Convert.ToUInt16. It
		// throws OverflowException when the value is out of range and returns 0 for null.
		this.SetValue(Convert.ToUInt16(value));
	}

	public override TypedValue Clone()
	{
		UShortVariant copy = new UShortVariant();
		copy.SetValue(this.value);
		copy.SetTag(this.GetTag());
		return copy;
	}

	public override ValueKind GetKind()
	{
		return ValueKind.UInt16;
	}

	public override TypedValue Merge(TypedValue value)
	{
		// The tag is copied before the switch, so it changes even when an unsupported kind then
		// throws.
		this.SetTag(value.GetTag());
		switch (value.GetKind())
		{
		case ValueKind.Boolean:
			// Convert.ToByte maps true to 1 and false to 0.
			this.SetValue(Convert.ToByte(((BoolValue)value).GetValue()));
			break;
		case ValueKind.Byte:
			this.SetValue(((ByteVariant)value).Value());
			break;
		case ValueKind.Int16:
			this.SetValue((ushort)((Int16Variant)value).Value());
			break;
		case ValueKind.Int32:
			this.SetValue((ushort)((Int32Variant)value).GetValue());
			break;
		case ValueKind.SByte:
			this.SetValue((ushort)((SByteVariant)value).GetValue());
			break;
		case ValueKind.UInt16:
			this.SetValue(((UShortVariant)value).GetValue());
			break;
		case ValueKind.UInt32:
			this.SetValue((ushort)((UInt32Variant)value).GetValue());
			break;
		case ValueKind.Int64:
			this.SetValue((ushort)((Int64Value)value).GetValue());
			break;
		case ValueKind.UInt64:
			this.SetValue((ushort)((UInt64Variant)value).Value());
			break;
		case ValueKind.Decimal:
			// Decimal goes through Convert, which rounds and range-checks instead of wrapping, so
			// 70000m throws OverflowException.
			this.SetValue(Convert.ToUInt16(((DecimalVariant)value).GetValue()));
			break;
		case ValueKind.Char:
			this.SetValue(Convert.ToUInt16(((CharVariant)value).GetValue()));
			break;
		case ValueKind.IntPtr:
			this.SetValue((ushort)((int)((IntPtrVariant)value).GetValue()));
			break;
		case ValueKind.UIntPtr:
			this.SetValue((ushort)((uint)((UIntPtrValue)value).GetValue()));
			break;
		case ValueKind.Single:
			this.SetValue((ushort)((FloatValue)value).GetValue());
			break;
		case ValueKind.Double:
			this.SetValue((ushort)((DoubleValue)value).GetValue());
			break;
		default:
		case ValueKind.Object:
		case ValueKind.String:
		case ValueKind.Null:
		case ValueKind.Array:
		case ValueKind.Reference:
		case ValueKind.Method:
		case ValueKind.Field:
		case ValueKind.Type:
			throw new ArgumentOutOfRangeException();
		}
		// Returns this after changing it in place; no new instance is made.
		return this;
	}
}
