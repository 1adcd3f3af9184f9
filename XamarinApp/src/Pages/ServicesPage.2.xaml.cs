/*
 * Code-behind for the services list page: the constructor creates a ServicesViewModel and makes it
 * the binding context, and each handler passes a tap or click on to a view-model command or async
 * method. The working-day and break handlers first run their command, then change which buttons
 * show, some directly and some through view-model visibility flags, so the page offers only the
 * next allowed action.
 */
using DevExpress.XamarinForms.CollectionView;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;
using XamarinApp.Services;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {
        private ServicesViewModel viewModel;

        public ServicesPage()
        {
            InitializeComponent();

            this.viewModel = new ServicesViewModel();

            // XAML bindings such as the header Title resolve against this view model.
            BindingContext = this.viewModel;
        }
        #region Event Handlers

        void OnEndWorkingDay(object sender, EventArgs e)
        {
            ViewModel.FinishWorkingDayCommand.Execute(null);
            ViewModel.StartDescansoVisibility = false;
            EndWorkingDayButton.IsVisible = false;
            StartWorkingDayButton.IsVisible = true;
        }

        void OnStartWorkingDay(object sender, EventArgs e)
        {
            ViewModel.StartWorkingDayCommand.Execute(null);
            ViewModel.StartDescansoVisibility = true;
            EndWorkingDayButton.IsVisible = true;
            StartWorkingDayButton.IsVisible = false;
        }
        void OnStartDescanso(object sender, EventArgs e)
        {
            ViewModel.StartDescansoCommand.Execute(null);
            ViewModel.EndDescansoVisibility = true;
            StartDescansoButton.IsVisible = false;
            // While a break is running, the end-of-day button is hidden as well.
            EndWorkingDayButton.IsVisible = false;
        }
        void OnEndDescanso(object sender, EventArgs e)
        {
            ViewModel.EndDescansoCommand.Execute(null);
            ViewModel.EndDescansoVisibility = false;
            StartDescansoButton.IsVisible = true;
            EndWorkingDayButton.IsVisible = true;
        }
        void OnHMD_Clicked(object sender, EventArgs e)
        {
            ViewModel.ChangeHMDCommand.Execute(null);
        }


        async void TapGestureRecognizer_Tapped(object sender, System.EventArgs e)
        {
            await ViewModel.ShowMenuServiceAsync();
        }

        /// <summary>
        /// Shared by the header refresh icon's tap and the list's pull-to-refresh event.
        /// </summary>
        void RefreshView_Refreshing(object sender, EventArgs e)
        {
            ViewModel.RefreshServicesCommand.Execute(null);
        }

        async void servicesListView_Tap(object sender, CollectionViewGestureEventArgs e)
        {
            // A tap on an image inside a row returns here, so it doesn't also open the service
            // details.
            if (e.Point.Element is Image)
                return;

            await ViewModel.GoServiceInformationPageAsync();
        }
        #endregion
    }
}
