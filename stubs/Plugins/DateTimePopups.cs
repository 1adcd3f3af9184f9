// Stand-in for Xamarin.DateTimePopups (not served here): with no one to pick, the date
// picker answers as a dismissed dialog does, with null.
using System;
using System.Threading.Tasks;

namespace Xamarin.DateTimePopups
{
    public static class DateTimePopups
    {
        public static Task<DateTime?> PickDateAsync() => Task.FromResult<DateTime?>(null);
    }
}
