/*
 * Shows one image from the string passed to the constructor.
 */
using XamarinApp.Services;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Models;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ImagePage : ContentPage
    {
        readonly string file;
        public ImagePage(string file)
        {
            InitializeComponent();
            this.file = file;
            // The string converts implicitly: an absolute URI loads remotely, and anything else is
            // read as a file path.
            imagen.Source= file;
            
        }


    }
}
