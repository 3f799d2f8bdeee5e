/*
 * Tests the value holders through the shared TypedValue surface: each is built by SetValue and
 * then checked for conversion, range errors, Merge across kinds, tag copying and shallow cloning.
 * The numeric cases expect UShortVariant and Int16Variant to convert what they are given. The
 * reference and array cases expect Merge and Clone to share the object pointed at.
 */
using System;
using System.Reflection;
using Xunit;

public class ValueHolderTests
{
    /// <summary>
    /// Builds the holder through new() and SetValue, so each case exercises the holder's own
    /// SetValue, including its casts or conversions.
    /// </summary>
    private static T Holder<T>(object value) where T : TypedValue, new()
    {
        T holder = new T();
        holder.SetValue(value);
        return holder;
    }

    /// <summary>
    /// Each holder carries a value that should merge to one, including true for BoolValue and 1.5
    /// for the floating holders. UIntPtrValue is left out because Int16Variant refuses it.
    /// </summary>
    private static TypedValue[] EveryNumberHolder()
    {
        return new TypedValue[]
        {
            Holder<BoolValue>(true), Holder<ByteVariant>((byte)1), Holder<SByteVariant>((sbyte)1),
            Holder<Int16Variant>(1), Holder<UShortVariant>(1), Holder<Int32Variant>(1),
            Holder<UInt32Variant>(1u), Holder<Int64Value>(1L), Holder<UInt64Variant>(1UL),
            Holder<DecimalVariant>(1m), Holder<FloatValue>(1.5f), Holder<DoubleValue>(1.5),
            Holder<IntPtrVariant>((IntPtr)1), Holder<CharVariant>('\u0001'),
        };
    }

    [Fact]
    public void NumberHoldersWrapConvertMergeAndClone()
    {
        // 70000 is above 65535, so it wraps to 70000 minus 65536, which is 4464; likewise short -1
        // reads back as 65535.
        Assert.Equal((ushort)4464, Holder<UShortVariant>(70000).GetValue());
        Assert.Equal((ushort)65535, Holder<UShortVariant>((short)-1).GetValue());
        // 40000 exceeds short's maximum of 32767, so it wraps to 40000 minus 65536, which is
        // -25536.
        Assert.Equal((short)-25536, Holder<Int16Variant>((ushort)40000).Value());
        // 2.9 is truncated toward zero to 2, and the string "12" is parsed to 12.
        Assert.Equal((short)2, Holder<Int16Variant>(2.9).Value());
        Assert.Equal((short)12, Holder<Int16Variant>("12").Value());

        foreach (TypedValue from in EveryNumberHolder())
        {
            from.SetTag("t");
            UShortVariant u = new UShortVariant();
            Int16Variant s = new Int16Variant();
            Assert.Same(u, u.Merge(from));
            Assert.Same(s, s.Merge(from));
            Assert.Equal((ushort)1, u.GetValue());
            Assert.Equal((short)1, s.Value());
            Assert.Equal("t", u.GetTag());
        }
        // UShortVariant accepts a UIntPtr source, unlike Int16Variant in the test of unlisted
        // kinds.
        UShortVariant fromUIntPtr = new UShortVariant();
        fromUIntPtr.Merge(Holder<UIntPtrValue>((UIntPtr)3));
        Assert.Equal((ushort)3, fromUIntPtr.GetValue());

        Int16Variant source = Holder<Int16Variant>(5);
        source.SetTag("tag");
        // Clone should yield a separate holder with the same value 5 and the same tag.
        TypedValue copy = source.Clone();
        Assert.NotSame(source, copy);
        Assert.Equal((short)5, copy.GetValueObject());
        Assert.Equal("tag", copy.GetTag());
        UShortVariant ushortSource = Holder<UShortVariant>(6);
        ushortSource.SetTag("tag");
        Assert.Equal((ushort)6, ushortSource.Clone().GetValueObject());
        Assert.Equal("tag", ushortSource.Clone().GetTag());
    }

    [Fact]
    public void ConvertedValuesOutOfRangeThrowAndNullGivesZero()
    {
        // Decimal and string inputs are range-checked: -1m and "40000" throw, though short -1 and
        // int 70000 wrap in the test above.
        Assert.Throws<OverflowException>(() => Holder<UShortVariant>(-1m));
        Assert.Throws<OverflowException>(() => Holder<Int16Variant>("40000"));
        Assert.Throws<OverflowException>(() => new UShortVariant().Merge(Holder<DecimalVariant>(70000m)));
        Assert.Throws<OverflowException>(() => new Int16Variant().Merge(Holder<CharVariant>('\uffff')));
        // A null input leaves the holder at zero instead of throwing.
        Assert.Equal((ushort)0, Holder<UShortVariant>(null).GetValue());
        Assert.Equal((short)0, Holder<Int16Variant>(null).Value());
    }

    [Fact]
    public void UnlistedKindThrowsWithTheTagTaken()
    {
        UIntPtrValue unlisted = Holder<UIntPtrValue>((UIntPtr)1);
        unlisted.SetTag("new");
        Int16Variant s = new Int16Variant();
        s.SetTag("old");
        // Merge takes the tag before checking the kind, so even the failing call leaves "new" in
        // place of "old".
        Assert.Throws<ArgumentOutOfRangeException>(() => s.Merge(unlisted));
        Assert.Equal("new", s.GetTag());

        MethodReference method = new MethodReference();
        method.SetTag("new");
        UShortVariant u = new UShortVariant();
        Assert.Throws<ArgumentOutOfRangeException>(() => u.Merge(method));
        Assert.Equal("new", u.GetTag());
    }

    [Fact]
    public void ReferenceAndArrayHoldersMergeAndCloneSharingWhatTheyPointAt()
    {
        MethodReference method = new MethodReference();
        method.SetValue(MethodBase.GetCurrentMethod());
        method.SetTag("m");
        MethodReference mergedMethod = new MethodReference();
        // Merging a method reference should carry over the same MethodBase, not a copy of it.
        Assert.Same(mergedMethod, mergedMethod.Merge(method));
        Assert.Same(method.GetMethod(), mergedMethod.GetMethod());
        Assert.Equal("m", mergedMethod.GetTag());
        // Clone is shallow: the clone's value object is the very same MethodBase.
        Assert.Same(method.GetMethod(), method.Clone().GetValueObject());
        Assert.Equal("m", method.Clone().GetTag());

        ObjectReference reference = new ObjectReference();
        reference.SetTarget(new Int16Variant());
        reference.SetTag("r");
        ObjectReference mergedReference = new ObjectReference();
        mergedReference.Merge(reference);
        Assert.Same(reference.GetTarget(), mergedReference.GetTarget());
        Assert.Equal("r", mergedReference.GetTag());
        Assert.Same(reference.GetTarget(), ((ObjectReference)reference.Clone()).GetTarget());

        // Writing 9 through an element with indices 1 and 2 lands in grid[1, 2]. The clone then
        // shares both the grid and the indices array.
        int[,] grid = new int[2, 3];
        ArrayValue element = new ArrayValue();
        element.SetElements(grid);
        element.SetIndices(new[] { 1, 2 });
        element.SetTag("a");
        element.SetValue(9);
        Assert.Equal(9, grid[1, 2]);
        ArrayValue clone = (ArrayValue)element.Clone();
        Assert.Same(grid, clone.GetElements());
        Assert.Same(element.GetIndices(), clone.GetIndices());
        Assert.Equal("a", clone.GetTag());
        ArrayValue merged = new ArrayValue();
        // merged reads 9 because it points at the same grid cell rather than holding a copied
        // value.
        merged.Merge(element);
        Assert.Equal(9, merged.GetValueObject());
        Assert.Equal("a", merged.GetTag());
    }

    [Fact]
    public void ReferenceAndArrayHoldersRefuseAnotherKindWithTheTagTaken()
    {
        ObjectReference reference = new ObjectReference();
        reference.SetTag("r");
        MethodReference method = new MethodReference();
        // A method reference and an object reference each refuse the other, and the array holder
        // refuses a reference, each taking the tag first.
        Assert.Throws<ArgumentOutOfRangeException>(() => method.Merge(reference));
        Assert.Equal("r", method.GetTag());
        Assert.Throws<ArgumentOutOfRangeException>(() => reference.Merge(method));
        ArrayValue element = new ArrayValue();
        Assert.Throws<ArgumentOutOfRangeException>(() => element.Merge(reference));
        Assert.Equal("r", element.GetTag());
    }

    [Fact]
    public void ArrayElementsAreEqualOnlyForTheSameArrayAndEqualIndices()
    {
        int[] array = new int[4];
        // Elements are equal only when both point at the same array with equal indices; a new
        // array of the same size and content still differs.
        Assert.True(Element(array, 2).IsEqualTo(Element(array, 2)));
        Assert.False(Element(array, 2).IsEqualTo(Element(array, 3)));
        Assert.False(Element(array, 2).IsEqualTo(Element(new int[4], 2)));
    }

    private static ArrayValue Element(Array array, int index)
    {
        ArrayValue element = new ArrayValue();
        element.SetElements(array);
        element.SetIndices(new[] { index });
        return element;
    }
}
