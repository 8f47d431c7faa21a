/*
 * On start, registers a low-importance Android notification channel and schedules a single
 * reminder on it, set to fire one minute later.
 */
using UnityEngine;
using Unity.Notifications.Android;

public class notify : MonoBehaviour
{


    // Start is called before the first frame update

    void Start()
    {
        var channel = new AndroidNotificationChannel()
        {
            Id = "channel_id",
            Name = "Notifications Channel",
            Importance = Importance.Low,
            Description = "Reminder notifications",
        };
        AndroidNotificationCenter.RegisterNotificationChannel(channel);

        var notification = new AndroidNotification();
        notification.Title = "Come Back!";
        notification.Text = "You Kek";
        notification.FireTime = System.DateTime.Now.AddMinutes(1);

        // This id must match the Id of the channel registered above.
        AndroidNotificationCenter.SendNotification(notification, "channel_id");

    }
}
