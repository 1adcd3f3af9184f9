using System.IO;
using DevExpress.XamarinForms.CollectionView;
using DevExpress.XamarinForms.Editors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.LocalNotification;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.SimpleAudioPlayer;
using Refit;
using Xamarin.DateTimePopups;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;
using Xamarin.Forms.Xaml;
using XamarinApp.Helpers;
using XamarinApp.i18n;
using XamarinApp.Models.Api;
using XamarinApp.Pages.Info;
using XamarinApp.Services;
using FileImage = System.IO.File;
using ApiRetorno = XamarinApp.Models.Api;

namespace XamarinApp.Pages
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ServicesDetailPage : ContentPage
	{
	}
}
