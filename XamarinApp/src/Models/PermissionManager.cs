/*
 * Checks and requests camera, location and storage permissions through Plugin.Permissions.
 * CheckPermissionsGranted reads the current statuses without prompting the user.
 * RequestPermissions first shows an explanatory alert and only then brings up the system prompts,
 * so a caller can check first and request only when needed.
 */
using Plugin.Permissions;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace XamarinApp.Models
{
    class PermissionManager
    {
        /// <summary>
        /// Returns true only when both camera and location report Granted. Any other status, such
        /// as Denied or Unknown, makes it false.
        /// </summary>
        public static async Task<bool> CheckPermissionsGranted()
        {
            var camera = (await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>()) == Plugin.Permissions.Abstractions.PermissionStatus.Granted;
            var location = (await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>()) == Plugin.Permissions.Abstractions.PermissionStatus.Granted;
            var storage = (await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>()) == Plugin.Permissions.Abstractions.PermissionStatus.Granted;

            return camera && location;
        }

        public static async Task RequestPermissions()
        {
            // The alert is awaited, so the system prompts appear only after the user taps
            // Continuar. None of the request results reach the caller.
            await Application.Current.MainPage.DisplayAlert("Permisos",
                "Se le van a solicitar permisos para acceder a su ubicación necesarios para la creación" +
                " de logs al realizar acciones tales como hacer login, iniciar o finalizar la jornada, iniciar o finalizar servicios" +
                " y realizar paradas. Esta información será registrada y manipulada por la empresa contratante", "Continuar");
            var camera = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
            var location = await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
            var storage = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
        }
    }
}
