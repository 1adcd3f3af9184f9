/*
 * Hosts the compiled XAML form and, when MainViewModel sends the "View_Reset" message, moves input
 * focus back to the dateOfBirthPicker control.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Managers;

namespace XamarinApp.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainView : ContentView
    {
        public MainView()
        {
            InitializeComponent();
            MessagingManager.Subscribe("View_Reset", ViewResetHandler, null);
        }

        private void ViewResetHandler()
        {
            dateOfBirthPicker.Focus();
        }
    }
}
