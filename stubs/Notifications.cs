// Stand-in for Unity's Android notifications package (Unity.Notifications.Android): the device's
// notification service is not rebuilt; channels and scheduled notifications are kept, and each one
// scheduled is printed as a line.
using System;
using System.Collections.Generic;

namespace Unity.Notifications.Android
{
    public enum Importance { Low }

    public class AndroidNotificationChannel
    {
        public string Id, Name, Description;
        public Importance Importance;
    }

    public class AndroidNotification
    {
        public string Title, Text;
        public DateTime FireTime;
    }

    public static class AndroidNotificationCenter
    {
        public static readonly Dictionary<string, AndroidNotificationChannel> channels = new Dictionary<string, AndroidNotificationChannel>();
        public static readonly List<(AndroidNotification notification, string channelId)> scheduled = new List<(AndroidNotification, string)>();

        public static void RegisterNotificationChannel(AndroidNotificationChannel channel) => channels[channel.Id] = channel;

        public static void SendNotification(AndroidNotification notification, string channelId)
        {
            scheduled.Add((notification, channelId));
            Console.WriteLine($"notification \"{notification.Title}\": \"{notification.Text}\" at {notification.FireTime:yyyy-MM-dd HH:mm:ss} on {channelId}");
        }
    }
}
