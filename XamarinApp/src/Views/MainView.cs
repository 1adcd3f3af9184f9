/*
 * Code-behind for the age screen: binds a MainViewModel, hides the birth-date row when its picker
 * shows year one, and toggles pickers on icon taps.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using XamarinApp.ViewModels;
using Xamarin.Essentials;

namespace XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : ContentView
    {
        public MainView()
        {
            MainViewModel mvm = new MainViewModel();
            InitializeComponent();

            // Assigned after InitializeComponent, so this instance replaces the one the XAML
            // creates.
            BindingContext = mvm;

            // Runs after binding, so the picker already holds the view model's DateOfBirth.
            if (dateOfBirthPicker.Date == DateTime.Parse("1/1/0001"))
            {
                birthdateStack.IsVisible = false;
            }
        }

        async void BirthdateImageTapped(object sender, EventArgs e)
        {
            birthdateStack.IsVisible = !birthdateStack.IsVisible;
        }

        async void RequiredDateImageTapped(object sender, EventArgs e)
        {
            requiredDatePicker.IsVisible = !requiredDatePicker.IsVisible;
        }
    }
}
