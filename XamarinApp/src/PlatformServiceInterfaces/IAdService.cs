/*
 * Single asynchronous method: callers pass the ad unit ID and get back a Task to await.
 */
using System.Threading.Tasks;

namespace XamarinApp.PlatformServiceInterfaces
{
    public interface IAdService
    {
        Task ShowInterstitial(string AdUnitId);        
    }
}
