/*
 * Code-behind for a compiled XAML page that holds a collection of OT_DetailSC entries and a list
 * of AdditionalServiceType charges; the constructor does no setup, so both properties stay null
 * until something assigns them.
 */
using System.Collections.Generic;
using XamarinApp.Services;
using XamarinApp.Models;
using XamarinApp.ViewModels;
using Xamarin.Forms;
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using DevExpress.XamarinForms.CollectionView;
using Plugin.Media;
using Xamarin.CommunityToolkit.Extensions;
using System.Collections.ObjectModel;
using Xamarin.CommunityToolkit.Behaviors;
using Plugin.SimpleAudioPlayer;
using XamarinApp.Data;
using XamarinApp.Helpers;
using XamarinApp.Renderers;
using Newtonsoft.Json;
using DevExpress.XamarinForms.Editors;

namespace XamarinApp.Pages
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ServicesDetailPage : ContentPage
    {

        /// <summary>
        /// ObservableCollection raises change notifications when items are added or removed, which
        /// the plain List used for Cobros does not.
        /// </summary>
        public ObservableCollection<OT_DetailSC> AdditionalService { get; set; }

        public List<AdditionalServiceType> Cobros { get; set; }
        public ServicesDetailPage()
        {
     
        }
        
    }
}
