using System.Runtime.CompilerServices;
using DevExpress.XamarinForms.CollectionView;
using Xamarin.Forms;

namespace XamarinApp.Pages
{
    [global::Xamarin.Forms.Xaml.XamlFilePath("Pages\\Jornada\\ServicesPage.xaml")]
    public partial class ServicesPage : global::Xamarin.Forms.ContentPage
    {
    }
}
