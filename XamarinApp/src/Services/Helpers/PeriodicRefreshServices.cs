/*
 * Background job that, every Interval, refreshes the access token and then pushes local changes
 * and reloads data. AppService.EsProveedor chooses the provider or the driver sync path. A missing
 * connection skips the run, and an exception is reported through AppService.EnviarError.
 */
using System;
using System.Threading.Tasks;
using Matcha.BackgroundService;
using Xamarin.Forms;

namespace XamarinApp.Services.Helpers
{
	class PeriodicRefreshServices : IPeriodicTask
    {

        public PeriodicRefreshServices(int seconds)
        {
            //Hacer check de servicios cada X segundos
            Interval = TimeSpan.FromSeconds(seconds);
        }

        public TimeSpan Interval { get; set; }


        public async Task<bool> StartJob()
        {
            
            try
            {
                // This is the only path that returns false. Every other outcome, including an
                // exception, returns true.
                if (AppService.SegundoPlano)
                    return false;
 

                bool isConnectionOk = await ConnectivityService.IsConnectionAvailableAsync();
                // No connection is not treated as an error: the run is skipped and nothing is
                // reported.
                if (!isConnectionOk)
                    return true;

                //Refrescar token
                await AppService.refreshAccessToken();

               
                //Guardar en segundo Plano
                if(!AppService.EsProveedor)
                    await AppService.pushChangesAndReloadDb2(true);
                else
                    await AppService.pushChangesAndReloadDbProveedor();




            }
            catch (Exception ex)
            {

                AppService.EnviarError("Error al actualizar automaticamente información del conductor " + AppService.GetConductor()?.Usuario, "Exception:" + ex.ToString());

            }
            return true;
        }
    }
}
