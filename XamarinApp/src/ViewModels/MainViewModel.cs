/*
 * Works out the gap between a birthdate and a target date as calendar years, months and days, plus
 * running totals, and exposes each value as a bindable property. Each setter raises
 * PropertyChanged only when the value actually changes. Changing either date calls Clear, which
 * zeroes the results, dims and disables sharing, and sets the cleared flag. The calculate command
 * then fills everything through CalculateDateDiff and may show an interstitial ad once per clear.
 * The reset command clears, resets both dates and messages MainView to refocus its picker.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using XamarinApp.Managers;

namespace XamarinApp.ViewModels
{
    public class MainViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The CallerMemberName default is not relied on, because every setter passes nameof
        /// explicitly.
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string name = "") => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));

        public Command CalculateCommand { get; }
        public Command ResetCommand { get; }
        public Command ShareAgeCommand { get; }
        public Command ShareAgeTotalsCommand { get; }

        /// <summary>
        /// Days in each month from January to December; -1 marks February, whose length
        /// CalculateDateDiff resolves from the leap year.
        /// </summary>
        readonly int[] monthDay = { 31, -1, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        /// <summary>
        /// Set by Clear and consumed by CalculateAge, so at most one interstitial shows per clear.
        /// It starts false, so no ad appears until a date change or reset has run Clear.
        /// </summary>
        bool cleared;
        bool shareEnabled;
        /// <summary>
        /// Dimmed opacity for the share controls while sharing is disabled. It must match the value
        /// Clear restores; a valid result sets it to 1.
        /// </summary>
        double shareAgeOpacity = 0.55;
        DateTime dateOfBirth;
        DateTime requiredDate;

        double years;
        double months;
        double days;
        double totalMonths;
        double totalWeeks;
        double totalDays;
        double totalHours;
        double totalMinutes;
        double totalSeconds;
        string resultTextColor = "#D3D3D3";

        public MainViewModel()
        {
            CalculateCommand = new Command(CalculateAge);
            ResetCommand = new Command(Reset);
            ShareAgeCommand = new Command(ShareAge);
            ShareAgeTotalsCommand = new Command(ShareAgeTotals);

            // Both dates start at today, so calculating before editing either one fails the
            // strictly-greater check and shows the error popup.
            requiredDate = dateOfBirth = DateTime.Now.Date;
        }

        public bool ShareEnabled
        {
            get => shareEnabled;
            set
            {
                if (shareEnabled != value)
                {
                    shareEnabled = value;
                    OnPropertyChanged(nameof(ShareEnabled));
                }
            }
        }

        public double ShareAgeOpacity
        {
            get => shareAgeOpacity;
            set
            {
                if (shareAgeOpacity != value)
                {
                    shareAgeOpacity = value;
                    OnPropertyChanged(nameof(ShareAgeOpacity));
                }
            }
        }

        public DateTime DateOfBirth
        {
            get => dateOfBirth;
            set
            {
                if (dateOfBirth != value)
                {
                    dateOfBirth = value;
                    OnPropertyChanged(nameof(DateOfBirth));
                    // Clearing on every date change keeps results from an earlier pair of dates
                    // from being shown or shared.
                    Clear();
                }
            }
        }

        public DateTime RequiredDate
        {
            get => requiredDate;
            set
            {
                if (requiredDate != value)
                {
                    requiredDate = value;
                    OnPropertyChanged(nameof(RequiredDate));
                    Clear();
                }
            }
        }

        public double Years
        {
            get => years;
            set
            {
                if (years != value)
                {
                    years = value;
                    OnPropertyChanged(nameof(Years));
                }
            }
        }

        public double Months
        {
            get => months;
            set
            {
                if (months != value)
                {
                    months = value;
                    OnPropertyChanged(nameof(Months));
                }
            }
        }

        public double Days
        {
            get => days;
            set
            {
                if (days != value)
                {
                    days = value;
                    OnPropertyChanged(nameof(Days));
                }
            }
        }

        public double TotalMonths
        {
            get => totalMonths;
            set
            {
                if (totalMonths != value)
                {
                    totalMonths = value;
                    OnPropertyChanged(nameof(TotalMonths));
                }
            }
        }

        public double TotalWeeks
        {
            get => totalWeeks;
            set
            {
                if (totalWeeks != value)
                {
                    totalWeeks = value;
                    OnPropertyChanged(nameof(TotalWeeks));
                }
            }
        }

        public double TotalDays
        {
            get => totalDays;
            set
            {
                if (totalDays != value)
                {
                    totalDays = value;
                    OnPropertyChanged(nameof(TotalDays));
                }
            }
        }

        public double TotalHours
        {
            get => totalHours;
            set
            {
                if (totalHours != value)
                {
                    totalHours = value;
                    OnPropertyChanged(nameof(TotalHours));
                }
            }
        }

        public double TotalMinutes
        {
            get => totalMinutes;
            set
            {
                if (totalMinutes != value)
                {
                    totalMinutes = value;
                    OnPropertyChanged(nameof(TotalMinutes));
                }
            }
        }

        public double TotalSeconds
        {
            get => totalSeconds;
            set
            {
                if (totalSeconds != value)
                {
                    totalSeconds = value;
                    OnPropertyChanged(nameof(TotalSeconds));
                }
            }
        }

        public string ResultTextColor
        {
            get => resultTextColor;
            set
            {
                if (resultTextColor != value)
                {
                    resultTextColor = value;
                    OnPropertyChanged(nameof(ResultTextColor));
                }
            }
        }

        /// <summary>
        /// The method is async void because Command takes an Action; the await only delays
        /// resetting the flag until the ad call completes.
        /// </summary>
        async void CalculateAge()
        {
            // Equal dates are rejected along with earlier ones, so a zero-length age never reaches
            // CalculateDateDiff.
            if (requiredDate > dateOfBirth)
            {
                ResultTextColor = "#26b99a";
                CalculateDateDiff(dateOfBirth, requiredDate);
                ShareAgeOpacity = 1;
                ShareEnabled = true;

                if (SettingsManager.AdsEnabled && cleared)
                {
                    await AdsManager.ShowInterstitial(AdNetwork.AdMob, false);
                    // Because this runs after the await, a second calculation started while the ad
                    // is showing can also see cleared as true.
                    cleared = false;
                }
            }
            else
            {
                // Clearing first means no stale result remains visible behind the error message.
                Clear();
                PopupManager.ShowMessage(string.Empty, "The required date should be greater than birthdate!", "Ok");
            }
        }

        void Clear()
        {
            ResultTextColor = "#D3D3D3";
            Years = Months = Days = TotalMonths = TotalWeeks = TotalDays = TotalHours = TotalMinutes = TotalSeconds = 0;
            ShareAgeOpacity = 0.55;
            ShareEnabled = false;
            // Marks that results were wiped, which makes the next successful calculation eligible
            // for an ad.
            cleared = true;
        }

        void Reset()
        {
            Clear();
            // The chain assigns RequiredDate first, then DateOfBirth. Each setter calls Clear
            // again only if its date actually changed.
            DateOfBirth = RequiredDate = DateTime.Now.Date;
            // MainView handles this message by focusing the birthdate picker.
            MessagingManager.Send("View_Reset");
        }

        void ShareAge()
        {
            // The numbers use the current culture's default ToString formatting.
            string strShare = "Years = " + years.ToString() + ", Months = " + months.ToString() + ", Days = " + days.ToString();

            var request = new ShareTextRequest
            {
                Title = "Share Age",
                Text = strShare,
            };

            // The returned task is not awaited, so the method returns before the share sheet
            // finishes.
            Share.RequestAsync(request);
        }

        void ShareAgeTotals()
        {
            string strShare = "Total Years = " + years.ToString() + ", Total Months = " + totalMonths.ToString() +
                                            ", Total Weeks = " + totalWeeks.ToString() + ", Total Days = " + totalDays.ToString() +
                                            ", Total Hours = " + totalHours.ToString() + ", Total Minutes = " + totalMinutes.ToString();

            var request = new ShareTextRequest
            {
                Title = "Share Age Totals",
                Text = strShare,
            };

            Share.RequestAsync(request);
        }

        /// <summary>
        /// The calculation borrows like column subtraction. If the birth day is past the target
        /// day, it borrows one month's worth of days and carries 1 into the months. If the months
        /// then underflow, it borrows 12 and carries 1 into the years. Example: 2000-03-20 to
        /// 2024-02-10 gives 20 &gt; 10, so it borrows 31 days, giving 21 days. Next, 3 + 1 = 4 &gt;
        /// 2, so months = 2 + 12 - 4 = 10. Finally, years = 2024 - 2001 = 23.
        /// </summary>
        void CalculateDateDiff(DateTime fromDate, DateTime toDate)
        {
            int tempDays = 0;
            if (fromDate.Day > toDate.Day)
            {
                // The borrowed length comes from the birth month, not from the month before the
                // target date.
                tempDays = monthDay[fromDate.Month - 1];
            }

            if (tempDays == -1)
            {
                // A February birth month borrows 29 days in a leap birth year and 28 otherwise.
                tempDays = DateTime.IsLeapYear(fromDate.Year) ? 29 : 28;
            }

            if (tempDays != 0)
            {
                Days = toDate.Day + tempDays - fromDate.Day;
                // From here on, tempDays no longer holds days; it is the carry (0 or 1) into the
                // month subtraction.
                tempDays = 1;
            }
            else
            {
                Days = toDate.Day - fromDate.Day;
            }

            // The carried month is added to the birth month before comparing, so equal months with
            // a day borrow still underflow.
            if (fromDate.Month + tempDays > toDate.Month)
            {
                Months = toDate.Month + 12 - (fromDate.Month + tempDays);
                tempDays = 1;
            }
            else
            {
                Months = toDate.Month - (fromDate.Month + tempDays);
                tempDays = 0;
            }

            // tempDays now holds the carry from the months into the years.
            Years = toDate.Year - (fromDate.Year + tempDays);

            TimeSpan diffSpan = (toDate - fromDate);
            // This uses the fields just set above, so the total counts whole calendar months
            // rather than being derived from the elapsed time.
            TotalMonths = years * 12 + months;
            // Weeks are truncated; for example, 703 elapsed days give 100 weeks.
            TotalWeeks = Math.Truncate(diffSpan.TotalDays / 7);
            TotalDays = diffSpan.TotalDays;
            TotalHours = diffSpan.TotalHours;
            TotalMinutes = diffSpan.TotalMinutes;
            TotalSeconds = diffSpan.TotalSeconds;
        }
    }
}
