// Stand-in for Xamarin.DateTimePopups (not served here): the date picker answers with the date
// the host "user" picks (Picked), or as a dismissed dialog does, with null.
using System;
using System.Threading.Tasks;

namespace Xamarin.DateTimePopups
{
    public static class DateTimePopups
    {
        public static DateTime? Picked;
        public static Task<DateTime?> PickDateAsync() => Task.FromResult(Picked);
    }
}
