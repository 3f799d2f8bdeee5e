/*
 * Each method hands its entire body to an interpreted routine. It packs its arguments into an
 * object array, fetches an engine and a resource stream from ResourceHost, and passes both with a
 * string key that picks the routine. Instance methods put the instance in slot 0 so the routine
 * can reach it; the static ParseByteToInt has no instance and puts its byte there instead. Methods
 * with a ref byte[] read the buffer slot back into the caller's variable afterwards. Void methods
 * call Execute, and value-returning ones call Evaluate and cast its object result to the declared
 * type.
 */
using System.IO;

internal sealed class ChannelWriter
{
	public void Initialize()
	{
		// The array holds only the instance, so the selected routine receives no further
		// arguments.
		object[] args = new object[]
		{
			this
		};
		// A new engine and stream are requested on every call; the class has no fields, so nothing
		// is kept between calls.
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// The key is passed as written, and each method has its own key; editing one would send
		// the call to a different routine.
		engine.Execute(stream, "MTXi6gtgiE", args);
	}

	public void Begin()
	{
		// Same single-slot layout as Initialize, but with a different routine key.
		object[] args = new object[]
		{
			this
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "(rY=hgtgiE", args);
	}

	private void ProcessBuffer1(ref byte[] data)
	{
		// The array is kept in a local instead of being built inline because slot 1 has to be read
		// again after the call; the routine can replace the buffer by storing a new array in that
		// slot.
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// The copy-back is in finally, so the caller's variable takes whatever slot 1 holds even
		// when Execute throws.
		try
		{
			engine.Execute(stream, "`5^]lgtgiE", array);
		}
		finally
		{
			// A null in slot 1 passes the cast and becomes the caller's value; anything other than
			// a byte[] throws InvalidCastException.
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer2(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same slot-1 copy-back as ProcessBuffer1; only the routine key differs.
			engine.Execute(stream, "/B6T)gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer3(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same slot-1 copy-back as ProcessBuffer1, with its own routine key.
			engine.Execute(stream, "8AX3@gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer4(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Slot 1 is read back in finally here as well, so a replaced buffer reaches the
			// caller.
			engine.Execute(stream, "QGDD8gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer5(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "1;Mf)gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer6(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same layout and copy-back as ProcessBuffer1, with its own key.
			engine.Execute(stream, "-c=j!gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer7(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "6c.a<gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer8(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Slot 1 again carries the buffer both in and out.
			engine.Execute(stream, "Q2TUtgtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer9(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "s8:d3gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessBuffer10(ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same layout and copy-back as the other ProcessBuffer methods, with its own key.
			engine.Execute(stream, "%/f#?gtgiE", array);
		}
		finally
		{
			data = (byte[])array[1];
		}
	}

	private void ProcessIndexedBuffer1(int index, ref byte[] data)
	{
		// The boxed index sits in slot 1, which moves the buffer to slot 2. That is why the
		// copy-back reads array[2]; reading slot 1 would hit the boxed int and fail the cast.
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "\\c:REgtgiE", array);
		}
		finally
		{
			// Any change the routine makes to the boxed index in slot 1 is dropped; only the
			// buffer flows back to the caller.
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer2(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same index-then-buffer layout as ProcessIndexedBuffer1, with the buffer read back
			// from slot 2.
			engine.Execute(stream, "3W@pngtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer3(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "8GV0#gtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer4(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Slot 2 carries the buffer in and out; slot 1 is input only.
			engine.Execute(stream, "6hoQrgtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer5(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "*rFjPgtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer6(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "Sb:mtgtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer7(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same three-slot layout and slot-2 copy-back, with its own key.
			engine.Execute(stream, "@eAR8gtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer8(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "kP!fjgtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer9(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			engine.Execute(stream, "@e&@5gtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private void ProcessIndexedBuffer10(int index, ref byte[] data)
	{
		object[] array = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		try
		{
			// Same three-slot layout and slot-2 copy-back as the other ProcessIndexedBuffer
			// methods.
			engine.Execute(stream, "Sb(argtgiE", array);
		}
		finally
		{
			data = (byte[])array[2];
		}
	}

	private byte[] EncodeDecimal(decimal value)
	{
		// The decimal is boxed into slot 1 behind the instance.
		object[] args = new object[]
		{
			this,
			value
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// A null result is returned as null; any result that is not a byte[] throws
		// InvalidCastException.
		return (byte[])engine.Evaluate(stream, "Fm\\)DgtgiE", args);
	}

	private byte ReadByteValue(byte[] data)
	{
		// The buffer goes in slot 1 and is not read back, because this method returns a byte
		// instead.
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// Unboxing needs exactly a boxed byte: a boxed int such as 5 throws InvalidCastException
		// even though it fits, and a null result throws NullReferenceException.
		return (byte)engine.Evaluate(stream, "Npkl_gtgiE", args);
	}

	public void Finish()
	{
		// A single-slot array with the instance, like Initialize and Begin.
		object[] args = new object[]
		{
			this
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "294V3gtgiE", args);
	}

	public void SetFlag(bool flag)
	{
		// The bool is boxed into slot 1 behind the instance.
		object[] args = new object[]
		{
			this,
			flag
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "0CRfUgtgiE", args);
	}

	private void WriteBuffer1(byte[] data)
	{
		// Unlike the ProcessBuffer methods, the buffer is passed by value and the array is not
		// read back, so a replacement array stored by the routine is lost. Changes made inside the
		// same array object stay visible to the caller, because arrays are reference types.
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "A+&73gtgiE", args);
	}

	private void WriteBuffer2(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// Same one-way slot-1 layout as WriteBuffer1, with its own key.
		engine.Execute(stream, "YNas%gtgiE", args);
	}

	private void WriteBuffer3(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "1[3fSgtgiE", args);
	}

	private void WriteBuffer4(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "\\*2`,gtgiE", args);
	}

	private void WriteBuffer5(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// The buffer goes in and nothing is copied back.
		engine.Execute(stream, "46YSZgtgiE", args);
	}

	private void WriteBuffer6(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "3;VIggtgiE", args);
	}

	private void WriteBuffer7(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "]_1+<gtgiE", args);
	}

	private void WriteBuffer8(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "!;51*gtgiE", args);
	}

	private void WriteBuffer9(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "I.Z7PgtgiE", args);
	}

	private void WriteBuffer10(byte[] data)
	{
		object[] args = new object[]
		{
			this,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// Same one-way layout as the other WriteBuffer methods.
		engine.Execute(stream, "_tW!EgtgiE", args);
	}

	private void WriteIndexedBuffer1(int index, byte[] data)
	{
		// Index in slot 1 and buffer in slot 2, with nothing read back afterwards.
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "6MK<ngtgiE", args);
	}

	private void WriteIndexedBuffer1(int index, byte[] data, bool flag)
	{
		// This overload adds the flag as slot 3 and uses its own key, so the two
		// WriteIndexedBuffer1 overloads run different routines.
		object[] args = new object[]
		{
			this,
			index,
			data,
			flag
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "cfEp>gtgiE", args);
	}

	private void WriteIndexedBuffer2(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// Same one-way three-slot layout as the two-argument WriteIndexedBuffer1.
		engine.Execute(stream, "\"8CX/gtgiE", args);
	}

	private void WriteIndexedBuffer3(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "E;&,FgtgiE", args);
	}

	private void WriteIndexedBuffer4(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "/b.ZSgtgiE", args);
	}

	private void WriteIndexedBuffer5(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, ";Y/`%gtgiE", args);
	}

	private void WriteIndexedBuffer6(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// Index and buffer go in, and nothing is copied back.
		engine.Execute(stream, "C\\$<=gtgiE", args);
	}

	private void WriteIndexedBuffer7(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "i9]:WgtgiE", args);
	}

	private void WriteIndexedBuffer8(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "([p2;gtgiE", args);
	}

	private void WriteIndexedBuffer9(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "Ja)\"JgtgiE", args);
	}

	private void WriteIndexedBuffer10(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		engine.Execute(stream, "1[*ZPgtgiE", args);
	}

	private void WriteIndexedBuffer11(int index, byte[] data)
	{
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// Same one-way three-slot layout as the other WriteIndexedBuffer methods, with its own
		// key.
		engine.Execute(stream, "?0^8'gtgiE", args);
	}

	private decimal ReadDecimal(int index, byte[] data)
	{
		// Same three-slot layout as the indexed write methods, but the call returns a value.
		object[] args = new object[]
		{
			this,
			index,
			data
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// The result must be a boxed decimal; a boxed double or int throws InvalidCastException,
		// and null throws NullReferenceException.
		return (decimal)engine.Evaluate(stream, "^ZXG1gtgiE", args);
	}

	public static int ParseByteToInt(byte value)
	{
		// Static, so there is no instance, and the byte itself occupies slot 0.
		object[] args = new object[]
		{
			value
		};
		MethodInterpreter engine = ResourceHost.GetEngine();
		Stream stream = ResourceHost.GetResourceStream();
		// The result must be a boxed int exactly; a boxed byte or long throws
		// InvalidCastException.
		return (int)engine.Evaluate(stream, "+m.V<gtgiE", args);
	}
}
