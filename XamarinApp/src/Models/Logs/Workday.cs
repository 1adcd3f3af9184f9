/*
 * Work-day states (AppService.CurrentWorkDay holds the Estado of the day's last log) in which
 * a stop may be worked: the day started, or resumed after a rest.
 */
namespace XamarinApp.Models.Logs
{
    public static class Workday
    {
        public const long entrada = 1;
        public const long doble = 4;
    }
}
