/*
 * Notification kinds: unknown, event or shop, where Unknown is the default value 0.
 */
namespace TaltaDex
{
    public enum SKStoreLocatorNotificationType
    {
        Unknown,
        Event,
        Shop
    }
}
