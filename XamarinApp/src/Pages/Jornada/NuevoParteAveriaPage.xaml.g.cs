namespace XamarinApp.Pages.Jornada {
    using global::System.Reflection;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    
    
    [global::Xamarin.Forms.Xaml.XamlFilePathAttribute("Pages\\NuevoParteAveriaPage.xaml")]
    [global::Xamarin.Forms.Xaml.XamlCompilationAttribute(global::Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    public class NuevoParteAveriaPage : global::Xamarin.Forms.ContentPage {
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DevExpress.XamarinForms.Editors.ComboBoxEdit VehiculoPicker;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::DevExpress.XamarinForms.Editors.ComboBoxEdit AveriaPicker;
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Button NuevaAveriaButton;
        
        public NuevoParteAveriaPage() {
            this.InitializeComponent();
        }
        
        protected override async void OnAppearing()
        {
            var Vehiculos = await Services.AppService.GetVehiculosJornada();

            if (Vehiculos != null && Vehiculos.Count > 0)
            {
                VehiculoPicker.ItemsSource = Vehiculos;
                VehiculoPicker.DisplayMember = "MatriculaNumero";
                VehiculoPicker.SelectedIndex = 0;
            }
            


            var Averias = await Services.AppService.GetTiposAveria();

            if (Averias == null || Averias.Count == 0)
            {
                return;
            }
            
            AveriaPicker.ItemsSource = Averias;
            AveriaPicker.DisplayMember = "Descripcion";
            AveriaPicker.SelectedIndex = 0;
        }

        async void NuevaAveriaButton_Clicked(System.Object sender, System.EventArgs e)
        {
            try
            {
                bool ConexionInternet = await Services.ConnectivityService.IsConnectionAvailableAsync();
                if (!ConexionInternet)
                {
                    await DisplayAlert("Error", "Para realizar esta acción debes de tener conexión", "Ok");
                    return;
                }


                var TipoAveria = (Models.TipoAveria)AveriaPicker.SelectedItem;
                if(TipoAveria == null)
                {
                    await DisplayAlert("Error", "Debe seleccionar un tipo de avería", "Ok");
                    return;
                }

                var Vehiculo = (Models.Vehiculo)VehiculoPicker.SelectedItem;
                if (Vehiculo == null)
                {
                    await DisplayAlert("Error", "Debe seleccionar un vehículo", "Ok");
                    return;
                }


                var Request = new Models.Requests.NuevaAveriaRequest();
                Request.IdAveria = TipoAveria.Id;
                Request.IdConductor = Services.AppService.GetConductor().IDconductor;
                Request.IdVehiculo = Vehiculo.Id;
                Request.IdEmpresa = Services.AppService.GetConductor().IdEmpresa;


                bool conectado = await Services.ConnectivityService.IsConnectionAvailableAsync();
                if (!conectado)
                {
                    await DisplayAlert("Error", "Necesita conexión para realizar esta función", "Ok");
                    return;
                }

                await Services.AppService.PushNuevaAveria(Request);

                await DisplayAlert("Avería Generada", "Se ha reportado la avería", "Ok");

            }
            catch (System.Exception ex)
            {
                Services.AppService.EnviarError("Error al enviar parte de avería", $"Exception:{ex}");
                await DisplayAlert("Error", "Ha ocurrido un error reportando la avería", "Ok");
            }
        }

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled
                && global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof(NuevoParteAveriaPage).GetTypeInfo().Assembly.GetName(), ResourcePath = "Pages/NuevoParteAveriaPage.xaml", Instance = this})) {
                this.__InitComponentRuntime();
                return;
            }
            if (Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider(this.GetType()) != null) {
                this.__InitComponentRuntime();
                return;
            }
            global::System.Uri resourceLocator = new global::System.Uri("Pages\\NuevoParteAveriaPage.xaml" + ";assembly=" + "XamarinApp", global::System.UriKind.RelativeOrAbsolute);
            global::Xamarin.Forms.OnPlatform<global::Xamarin.Forms.Thickness> onPlatform;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(onPlatform = new global::Xamarin.Forms.OnPlatform<global::Xamarin.Forms.Thickness>(), resourceLocator, 7, 10);
            global::Xamarin.Forms.Label label;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label = new global::Xamarin.Forms.Label(), resourceLocator, 13, 18);
            global::DevExpress.XamarinForms.Editors.ComboBoxEdit comboBoxEdit;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(comboBoxEdit = new global::DevExpress.XamarinForms.Editors.ComboBoxEdit(), resourceLocator, 17, 18);
            global::Xamarin.Forms.Label label1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label1 = new global::Xamarin.Forms.Label(), resourceLocator, 20, 18);
            global::DevExpress.XamarinForms.Editors.ComboBoxEdit comboBoxEdit1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(comboBoxEdit1 = new global::DevExpress.XamarinForms.Editors.ComboBoxEdit(), resourceLocator, 25, 18);
            global::Xamarin.Forms.Button button;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(button = new global::Xamarin.Forms.Button(), resourceLocator, 28, 18);
            global::Xamarin.Forms.StackLayout stackLayout;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stackLayout = new global::Xamarin.Forms.StackLayout(), resourceLocator, 12, 14);
            global::Xamarin.Forms.StackLayout stackLayout1;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stackLayout1 = new global::Xamarin.Forms.StackLayout(), resourceLocator, 10, 10);
            global::XamarinApp.Pages.Jornada.NuevoParteAveriaPage nuevoParteAveriaPage;
            Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(nuevoParteAveriaPage = this, resourceLocator, 2, 2);
            global::Xamarin.Forms.Internals.INameScope namescope = global::Xamarin.Forms.Internals.NameScope.GetNameScope(this) ?? new global::Xamarin.Forms.Internals.NameScope();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope(this, namescope);
            namescope.RegisterName("VehiculoPicker", comboBoxEdit);
            if (comboBoxEdit.StyleId == null)
                comboBoxEdit.StyleId = "VehiculoPicker";
            namescope.RegisterName("AveriaPicker", comboBoxEdit1);
            if (comboBoxEdit1.StyleId == null)
                comboBoxEdit1.StyleId = "AveriaPicker";
            namescope.RegisterName("NuevaAveriaButton", button);
            if (button.StyleId == null)
                button.StyleId = "NuevaAveriaButton";
            this.VehiculoPicker = comboBoxEdit;
            this.AveriaPicker = comboBoxEdit1;
            this.NuevaAveriaButton = button;
            nuevoParteAveriaPage.SetValue(Xamarin.Forms.ContentPage.TitleProperty, "Nueva Avería");
            onPlatform.iOS = new global::Xamarin.Forms.Thickness(0, 40, 0, 20);
            nuevoParteAveriaPage.SetValue(Xamarin.Forms.ContentPage.PaddingProperty, (global::Xamarin.Forms.Thickness)onPlatform);
            stackLayout1.SetValue(Xamarin.Forms.VisualElement.BackgroundColorProperty, global::Xamarin.Forms.Color.White);
            stackLayout.SetValue(Xamarin.Forms.StackLayout.MarginProperty, new global::Xamarin.Forms.Thickness(5, 20));
            label.SetValue(Xamarin.Forms.Label.TextProperty, "VEHICULO");
            label.SetValue(Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
            label.SetValue(Xamarin.Forms.Label.FontSizeProperty, global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Title, label));
            stackLayout.Children.Add(label);
            stackLayout.Children.Add(comboBoxEdit);
            label1.SetValue(Xamarin.Forms.Label.TextProperty, "TIPO AVERIA");
            label1.SetValue(Xamarin.Forms.Label.TextColorProperty, global::Xamarin.Forms.Color.Black);
            label1.SetValue(Xamarin.Forms.Label.FontSizeProperty, global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Title, label1));
            label1.SetValue(Xamarin.Forms.StackLayout.MarginProperty, new global::Xamarin.Forms.Thickness(0, 30, 0, 0));
            stackLayout.Children.Add(label1);
            stackLayout.Children.Add(comboBoxEdit1);
            button.SetValue(Xamarin.Forms.Button.TextProperty, "Generar Avería");
            button.SetValue(Xamarin.Forms.Button.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Fill);
            button.SetValue(Xamarin.Forms.Button.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.CenterAndExpand);
            button.SetValue(Xamarin.Forms.Button.MarginProperty, new global::Xamarin.Forms.Thickness(20, 50));
            button.SetValue(Xamarin.Forms.Button.PaddingProperty, new global::Xamarin.Forms.Thickness(1));
            button.SetValue(Xamarin.Forms.Button.HeightRequestProperty, 100.0);
            button.Clicked += new global::System.EventHandler(this.NuevaAveriaButton_Clicked);
            stackLayout.Children.Add(button);
            stackLayout1.Children.Add(stackLayout);
            nuevoParteAveriaPage.SetValue(Xamarin.Forms.ContentPage.ContentProperty, stackLayout1);
        }
        
        private void __InitComponentRuntime() {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(NuevoParteAveriaPage));
            VehiculoPicker = this.FindByName<global::DevExpress.XamarinForms.Editors.ComboBoxEdit>("VehiculoPicker");
            AveriaPicker = this.FindByName<global::DevExpress.XamarinForms.Editors.ComboBoxEdit>("AveriaPicker");
            NuevaAveriaButton = this.FindByName<global::Xamarin.Forms.Button>("NuevaAveriaButton");
        }
    }
}
