using DevExpress.XamarinForms.Editors;
using System.Net.Http;
using System.Timers;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.Core;
using XamarinApp.Data;
using XamarinApp.Exceptions;
using XamarinApp.Models.Documentacao;
using XamarinApp.Models.Jornada;
using XamarinApp.Pages.Documentacao;
using XamarinApp.ViewModels.Jornada;

namespace XamarinApp.Pages.Jornada
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NewStoppagePage : ContentPage
    {
    }
}
