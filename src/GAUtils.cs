/*
 * Forwards design and business events unchanged to the analytics service.
 */
using Analytics;

public static class GAUtils
{
    public static void NewDesignEvent(string eventName)
    {
        AnalyticsService.DesignEvent(eventName);
    }

    public static void NewBusinessEvent(string eventId, string currency, int amount)
    {
        AnalyticsService.BusinessEvent(eventId, currency, amount);
    }
}
