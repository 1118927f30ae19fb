namespace ElmeRo.Contracts.Services.General
{
    /// <summary>
    /// Implemented by each platform head and fetched through DependencyService.
    /// </summary>
    public interface IDeviceOrientation
    {
        void ForceLandscape();
        void ForcePortrait();
    }
}
