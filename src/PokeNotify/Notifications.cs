/*
 * Posts and cancels the ongoing notification that tells the user alerts are running.
 */
using Android.App;
using Android.Content;

namespace PokeNotify
{
    public static class Notifications
    {
        const int RUNNING_NOTIFICATION_ID = 1;

        /// <summary>
        /// True posts the running notification and false cancels it. unresponsive picks the
        /// unresponsive icon in place of the logo.
        /// </summary>
        public static void notifyRunning(bool running, bool unresponsive, Context context)
        {
            var notificationManager = (NotificationManager)context.GetSystemService(Context.NotificationService);
            if (!running)
            {
                notificationManager.Cancel(RUNNING_NOTIFICATION_ID);
                return;
            }

            var notification = new Notification.Builder(context)
                .SetContentTitle(context.GetString(Resource.String.ApplicationName))
                .SetContentText(context.GetString(Resource.String.RunningNotificationText))
                .SetSmallIcon(unresponsive ? Resource.Drawable.unresponsive : Resource.Drawable.logo)
                .SetOngoing(true)
                .Build();
            notificationManager.Notify(RUNNING_NOTIFICATION_ID, notification);
        }
    }
}
