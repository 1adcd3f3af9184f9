// Stand-in for Plugin.Permissions (not served here): there is no device to ask, so every
// permission that is checked or requested reports Granted.
using System.Threading.Tasks;

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }
}

namespace Plugin.Permissions
{
    using Plugin.Permissions.Abstractions;

    public class BasePermission { }
    public class CameraPermission : BasePermission { }
    public class LocationPermission : BasePermission { }
    public class StoragePermission : BasePermission { }

    public class CrossPermissions
    {
        public static CrossPermissions Current { get; } = new CrossPermissions();

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new()
            => Task.FromResult(PermissionStatus.Granted);
    }
}
