// Stand-in for the Java classes the app reaches through Xamarin's Java bindings (no Java here): Calendar and System time.
namespace Java.Util
{
    public enum CalendarField
    {
        DayOfYear = 6,
        HourOfDay = 11,
        Minute = 12,
        Second = 13,
    }

    // A local date and time; like Java's lenient calendar, setting a field moves the time by the
    // difference, so out-of-range values roll over into the next field.
    public class Calendar
    {
        DateTime time;

        Calendar(DateTime time)
        {
            this.time = time;
        }

        public static Calendar Instance => new Calendar(DateTime.Now);

        // Milliseconds since the Unix epoch of this local time.
        public long TimeInMillis => new DateTimeOffset(time).ToUnixTimeMilliseconds();

        public int Get(CalendarField field) => field switch
        {
            CalendarField.DayOfYear => time.DayOfYear,
            CalendarField.HourOfDay => time.Hour,
            CalendarField.Minute => time.Minute,
            CalendarField.Second => time.Second,
            _ => throw new ArgumentOutOfRangeException(nameof(field)),
        };

        public void Set(CalendarField field, int value) => time += Unit(field) * (value - Get(field));

        public void Add(CalendarField field, int amount) => time += Unit(field) * amount;

        static TimeSpan Unit(CalendarField field) => field switch
        {
            CalendarField.DayOfYear => TimeSpan.FromDays(1),
            CalendarField.HourOfDay => TimeSpan.FromHours(1),
            CalendarField.Minute => TimeSpan.FromMinutes(1),
            CalendarField.Second => TimeSpan.FromSeconds(1),
            _ => throw new ArgumentOutOfRangeException(nameof(field)),
        };
    }
}

namespace Java.Lang
{
    public static class JavaSystem
    {
        public static long CurrentTimeMillis() => DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }
}
