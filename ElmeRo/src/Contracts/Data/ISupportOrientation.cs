namespace ElmeRo.Contracts.Data
{
    /// <summary>
    /// A page that declares the orientations it can be shown in.
    /// </summary>
    public interface ISupportOrientation
    {
        DeviceOrientations[] SupportedOrientation { get; }
    }
}
