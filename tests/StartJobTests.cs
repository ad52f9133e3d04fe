using Xunit;

public class StartJobTests
{
	[Fact]
	public void SplashDownloadsTheDatabaseAndOpensHome ()
	{
		using (var app = new AppSession ()) {
			var screen = app.Start ();
			Assert.Contains ("HomeActivity_v9 > WelcomeActivity", screen);
		}
	}
}
