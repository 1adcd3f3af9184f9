/*
 * Loads the given path or URL into a web view that becomes the page's entire content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PdfPage : ContentPage
    {
        public PdfPage(string file)
        {
            InitializeComponent();
   
            this.pdfContainer.Source = new UrlWebViewSource { Url = file };
            // Replaces the StackLayout declared in XAML, so the web view alone forms the page.
            this.Content = this.pdfContainer;
        }
    }
}
