/*
 * Holds two date pickers: both start on 20 May this year, reset to now on each layout change, and
 * tapping an image focuses its picker.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : ContentView
    {
        public MainView()
        {
            // Must run first, since it creates the picker fields used below.
            InitializeComponent();

            // Set initial date of picker to May 20
            dateOfBirthPicker.Date = requiredDatePicker.Date = new DateTime(DateTime.Now.Year, 5, 20);

            if (dateOfBirthPicker != null)
                LayoutChanged += (s, e) => Device.BeginInvokeOnMainThread(() => dateOfBirthPicker.Date = requiredDatePicker.Date = DateTime.Now);
        }

        void BirthdateImageTapped(object sender, EventArgs e)
        {
            dateOfBirthPicker.Focus();
        }

        void RequiredDateImageTapped(object sender, EventArgs e)
        {
            requiredDatePicker.Focus();
        }
    }
}
