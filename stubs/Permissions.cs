// Stand-in for the permissions plugin: grants all, or denies one request when a test sets Deny.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Camera, Storage }
    public enum PermissionStatus { Denied, Granted }
}

namespace Plugin.Permissions
{
    public class CrossPermissions
    {
        public static CrossPermissions Current { get; } = new CrossPermissions();
        public static bool Deny;

        /// <summary>
        /// No prompt appears here, where the real plugin asks the user for each permission not yet
        /// granted.
        /// </summary>
        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var status = Deny ? PermissionStatus.Denied : PermissionStatus.Granted;
            Deny = false;
            return Task.FromResult(permissions.ToDictionary(p => p, p => status));
        }
    }
}
