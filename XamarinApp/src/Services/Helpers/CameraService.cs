/*
 * Takes a photo with the device camera through Plugin.Media after checking camera and storage
 * permissions through Plugin.Permissions. Init must run first: it initializes the media plugin and
 * stores both permission statuses, requesting them when either is not granted. TakePhoto then uses
 * those stored statuses together with the camera availability flags. It returns the captured file,
 * or null when any check fails.
 */
using System;
using System.Threading.Tasks;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace XamarinApp.Services.Helpers
{
    public class CameraService
    {

        /// <summary>
        /// Set only by Init and read by TakePhoto; a status granted in system settings after Init
        /// is not seen until Init runs again.
        /// </summary>
        PermissionStatus cameraOK;
        PermissionStatus storageOK;


        public async Task Init()
        {
            await CrossMedia.Current.Initialize();

            cameraOK = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
            storageOK = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();

            //If not granted, request the permissions
            if (cameraOK != PermissionStatus.Granted || storageOK != PermissionStatus.Granted)
            {
                cameraOK = await CrossPermissions.Current.RequestPermissionAsync<CameraPermission>();

                storageOK = await CrossPermissions.Current.RequestPermissionAsync<StoragePermission>();
            }

        }

        public async Task<MediaFile> TakePhoto()
        {
            if (cameraOK == PermissionStatus.Granted &&
                storageOK == PermissionStatus.Granted &&
                CrossMedia.Current.IsCameraAvailable &&
                CrossMedia.Current.IsTakePhotoSupported)
            {
                // A new GUID per file name keeps repeated photos from overwriting one another. The
                // small size, 40 quality and 1080 pixel limit keep uploads light. The plugin also
                // yields null if the user cancels the capture.
                var file = await CrossMedia.Current.TakePhotoAsync(new StoreCameraMediaOptions
                {
                    DefaultCamera = CameraDevice.Rear,
                    AllowCropping = true,
                    PhotoSize = PhotoSize.Small,
                    CompressionQuality = 40,
                    Directory = "DemoCamara",
                    Name = string.Format("{0}.jpg", Guid.NewGuid()),
                    SaveToAlbum = true,
                    MaxWidthHeight = 1080
                });
                return file;
            }
            return null;
        }

    }
}
