/*
 * Code-behind for a XAML-compiled page; its constructor only builds the layout.
 */
using DevExpress.XamarinForms.CollectionView;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesPage : ContentPage
    {
        public ServicesPage()
        {
            // Elements named in the XAML stay null until this call builds them.
            InitializeComponent();
            
        }
    }
}
