/*
 * Fills a job detail page from the current service record: the header colour follows the job's
 * status, labels get the job's times, places, vehicle, flights, notes, reference and signs, and
 * optional blocks are shown or hidden. __InitComponentRuntime loads the page markup and binds each
 * named element to a field, and recargar then writes into those fields. Any exception while
 * filling the page is sent through AppService.EnviarError instead of being thrown.
 */
using System;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views;
using DevExpress.XamarinForms.CollectionView;
using XamarinApp.Services;
namespace XamarinApp.Pages.Jornada
{
    public partial class NewServicesDetailPage : ContentPage
    {
        private Color? colorDescServicioOriginal;
        /// <summary>
        /// Does nothing while service is null; otherwise every step runs inside one try block, so a
        /// failure part-way leaves the earlier labels filled and the rest untouched.
        /// </summary>
        private async void recargar(object parent) {
            if (service != null) {
                try {
                    Color newColor;
                    // Done is tested before started, so a job flagged as both gets the done
                    // colour; a job flagged as neither falls through to the last branch.
                    if (service.IsServiceDone) {
                        newColor = Color.FromHex("#50FF0000");
                    }
                    else if (service.IsServiceStarted) {
                        newColor = Color.FromHex("#9BCD9B");
                    }
                    else {
                        newColor = Color.FromHex("#50000000");
                    }
                    colorServicioHeader.BackgroundColor = newColor;

                    // the service description
                    var serviceDesc = "";
                    serviceDesc = service.DescServicio;
                    lblDescServicio.Text = serviceDesc;

                    horaMostrar.Text = service.HoraInicio.ToString("HH:mm");

                    lblLugarPresentacion.Text = service.LugarPresentacion;
                    // The finishing description wins when it is non-empty; only if it is empty and
                    // the driver's OrigenComoDestino flag is set is the origin/destination text
                    // used; otherwise this label keeps whatever text it already had.
                    if (service.DescFinalizacion.Length > 0)
                    {
                        lblDescOrigenDestino.Text = service.DescFinalizacion;
                    }
                    else if (AppService.GetConductor().OrigenComoDestino) {
                        lblDescOrigenDestino.Text = service.DescOrigenDestino;
                    }
                    lblBus.Text = service.InfoVehiculo;
                    lblVuelos.Text = service.Vuelos;
                    lblObservaciones.Text = service.Observaciones;
                    lblReferencia.Text = service.ReferenciaCliente;
                    lblLetreros.Text = service.Letreros;
                    // Lowercasing first makes the match case-insensitive, so "Salida aeropuerto"
                    // and "SALIDA" both turn the description text to the highlight colour.
                    if (colorDescServicioOriginal == null) {
                        colorDescServicioOriginal = lblDescServicio.TextColor;
                    }
                    if (serviceDesc.ToLower().Contains("salida")) {
                        lblDescServicio.TextColor = Color.FromHex("#FFD36D");
                    }
                    else {
                        lblDescServicio.TextColor = colorDescServicioOriginal.Value;
                    }
                    // An empty notes string hides the whole notes block, not just its label.
                    if (service.Observaciones.Length == 0)
                    {
                        Observaciones.IsVisible = false;
                    }
                    else
                    {
                        Observaciones.IsVisible = true;
                    }
                    // For service records whose IdEmpresa equals 62, the expander opens by
                    // default.
                    if (service.IdEmpresa == 62)
                    {
                        expander.IsExpanded = true;
                    }
                    // These two blocks are assigned on every call, so they can switch both on and
                    // off when the page is refilled.
                    Referencia.IsVisible = service.ReferenciaCliente.Length > 0;
                    Letreros.IsVisible = service.VerLetreros;
                }
                catch (Exception ex) { 
                    // Reports the job's Parte together with the exception text; the error is not
                    // rethrown.
                    AppService.EnviarError("Error al configurar expander del servicio " + service.Parte, "Exception:" + ex);
                }
            }
        }

        /// <summary>
        /// Loads the page's XAML first, because the named elements only exist after loading; each
        /// FindByName then stores one element in its field, and a name missing from the markup
        /// leaves that field null.
        /// </summary>
        private void __InitComponentRuntime()
        {
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(NewServicesDetailPage));
            navTitle = this.FindByName<Label>("navTitle");
            conexionIcon = this.FindByName<Image>("conexionIcon");
            reloadIcon = this.FindByName<Image>("reloadIcon");
            colorServicioHeader = this.FindByName<BoxView>("colorServicioHeader");
            expander = this.FindByName<Expander>("expander");
            lblDescServicio = this.FindByName<Label>("lblDescServicio");
            horaMostrar = this.FindByName<Label>("horaMostrar");
            lugarPresentacion = this.FindByName<StackLayout>("lugarPresentacion");
            lblLugarPresentacion = this.FindByName<Label>("lblLugarPresentacion");
            descOrigenDestino = this.FindByName<StackLayout>("descOrigenDestino");
            lblDescOrigenDestino = this.FindByName<Label>("lblDescOrigenDestino");
            Bus = this.FindByName<StackLayout>("Bus");
            lblBus = this.FindByName<Label>("lblBus");
            Vuelos = this.FindByName<StackLayout>("Vuelos");
            lblVuelos = this.FindByName<Label>("lblVuelos");
            Observaciones = this.FindByName<StackLayout>("Observaciones");
            lblObservaciones = this.FindByName<Label>("lblObservaciones");
            Referencia = this.FindByName<StackLayout>("Referencia");
            lblReferencia = this.FindByName<Label>("lblReferencia");
            Letreros = this.FindByName<StackLayout>("Letreros");
            lblLetreros = this.FindByName<Label>("lblLetreros");
            stoppagesListView = this.FindByName<DXCollectionView>("stoppagesListView");
            totalPax = this.FindByName<Label>("totalPax");
            DespedirButton = this.FindByName<Button>("DespedirButton");
            SetParkingButton = this.FindByName<Button>("SetParkingButton");
            EntradasButton = this.FindByName<Button>("EntradasButton");
            StartServiceButton = this.FindByName<Button>("StartServiceButton");
            EndServiceButton = this.FindByName<Button>("EndServiceButton");
        }
    }
}
