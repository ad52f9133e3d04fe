/*
 * Three requested location accuracy levels, from Hight down to Low.
 */
namespace TaltaDex
{
    public enum SKLocationAccuracy
    {
        Hight, Medium, Low
    }
}
