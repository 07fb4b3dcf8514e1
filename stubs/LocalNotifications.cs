// Stand-in for the device's local notifications plug-in (a device, not rebuilt): scheduled
// notifications are kept by id until cancelled; nothing is shown.
using System.Collections.Generic;

public class Notification
{
    public readonly string title, body;
    public bool sound, sticky;

    public Notification(string name, string title, string body)
    {
        this.title = title;
        this.body = body;
    }

    public void EnableSound(bool enabled) => sound = enabled;

    public void SetSticky(bool isSticky) => sticky = isSticky;
}

public static class NotificationManager
{
    /// <summary>The scheduled notifications by id; a repeat of -1 means none.</summary>
    public static readonly Dictionary<int, (Notification notification, long delayMs, long repeatMs)> Pending =
        new Dictionary<int, (Notification, long, long)>();

    public static void ShowNotification(int id, Notification notification, long delayMs, long repeatMs) =>
        Pending[id] = (notification, delayMs, repeatMs);

    public static void Cancel(int id) => Pending.Remove(id);

    internal static void Reset() => Pending.Clear();
}
