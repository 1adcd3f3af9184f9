/*
 * Location-settings contract that reports GPS availability and opens the settings.
 */
namespace XamarinApp.Services.Interfaces
{
    public interface ILocSettings
    {
        void OpenSettings();

        bool isGpsAvailable();
    }
}
