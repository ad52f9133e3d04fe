/*
 * Declares SKSlideBanner, a class with no members or behavior.
 */
using TaltaDex;
using Android.Graphics;

namespace GaldaLio
{
    public class SKSlideBanner
    {
    }
}
