/*
 * Checks that Options treats a size of zero as set and a size of minus one as unset.
 */
using Xunit;

public class OptionsTests
{
    [Fact]
    public void ASizeOfZeroOrMoreIsSetAndANegativeOneIsNot()
    {
        Options options = new Options();
        options.Left(0);
        options.Padding(-1);
        Assert.True(options.HasLeft());
        Assert.False(options.HasPadding());
    }
}
