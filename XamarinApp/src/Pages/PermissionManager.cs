/*
 * Wraps the permissions plugin in two static calls: one reports whether camera and location are
 * both granted, and the other shows an explanatory alert and then asks for camera, location and
 * storage in that order.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace XamarinApp.Pages
{
    public static class PermissionManager
    {
        /// <summary>
        /// Returns true only when camera and location both report Granted, so any other status for
        /// either yields false; the storage status has no effect on the result.
        /// </summary>
        public async static Task<bool> CheckPermissionsGranted()
        {
            var cameraStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
            var camera = cameraStatus == PermissionStatus.Granted;

            var locationStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
            var location = locationStatus == PermissionStatus.Granted;

            var readStorage = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            return camera && location;
        }
        public async static Task RequestPermissions()
        {
            // Awaiting the alert holds back the permission prompts until the user taps the button,
            // so the explanation is seen first; this needs Application.Current.MainPage to be set.
            await Application.Current.MainPage.DisplayAlert("Permisos", "Se le van a solicitar permisos para acceder a su ubicación necesarios para la creación de logs al realizar acciones tales como hacer login, iniciar o finalizar la jornada, iniciar o finalizar servicios y realizar paradas. Esta información será registrada y manipulada por la empresa contratante", "Continuar");
            var cameraStatus = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();
            var locationStatus = await CrossPermissions.Current.RequestPermissionAsync<LocationPermission>();
            var readStorage =  await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
        }
    }
}
