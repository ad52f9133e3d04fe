using Xunit;

public class SmokeTests
{
	[Fact]
	public void JavaObjectHasHandle ()
	{
		Assert.NotEqual (System.IntPtr.Zero, new Java.Lang.Object ().Handle);
	}
}
