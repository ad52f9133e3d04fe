namespace TaltaDex
{
    /*
		AppPlatform deve essere identificativo della piattaforma.
		Può avere senso ai fini di sviluppo differenziare ANDROID da ANDROID_TEST: il framework è il medesimo, ma con singletons diverse potrebbe essere utile.
     */
    public enum EvnoLinPlatform
    {
        /// <summary>
        /// Test variants let one framework run with different singletons per platform.
        /// </summary>
        iOS,
        iOSTest,
		Android,
		AndroidTest,
        WinPhone,
        WinDesktop,
		Undefined
    }
}
