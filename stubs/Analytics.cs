// Stand-in for the analytics service: prints each event it is handed; nothing is sent.
using UnityEngine;

namespace Analytics
{
    public static class AnalyticsService
    {
        public static void DesignEvent(string eventName)
        {
            Debug.Log("Analytics: design event " + eventName);
        }

        public static void BusinessEvent(string eventId, string currency, int amount)
        {
            Debug.Log("Analytics: business event " + eventId + " " + amount + " " + currency);
        }
    }
}
