/*
 * Declares the services page as a Xamarin.Forms content page; its class body adds no members of
 * its own, so what it sets here is its base type and how its XAML is processed.
 */
using DevExpress.XamarinForms.CollectionView;
using Newtonsoft.Json;
using Plugin.Media;
using Plugin.Permissions.Abstractions;
using Plugin.SimpleAudioPlayer;
using System.Net.Http;
using System.Timers;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XamarinApp.AppServices.HttpTimeout;
using XamarinApp.AppServices.ModoOffline;
using XamarinApp.Components.Photo;
using XamarinApp.Dependency_Service;
using XamarinApp.Helpers;
using XamarinApp.Models;
using XamarinApp.Models.Components.Photo;
using XamarinApp.Models.Jornada;
using XamarinApp.ModelViews.Helper;
using XamarinApp.ModelViews.Jornada;
using static XamarinApp.Helpers.HelperGeral;
using static XamarinApp.Helpers.Sincronizacao;
using static XamarinApp.ModelViews.LoginViewModel;
using static XamarinApp.Pages.FinalizarPage;
using static XamarinApp.Pages.JornadasPage;

namespace XamarinApp.Pages
{
    /// <summary>
    /// Compile has Xamarin.Forms turn the page's XAML into code at build time, so markup errors
    /// show up when building rather than when the page first loads.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public class ServicesPage : ContentPage
    {
    }
}
