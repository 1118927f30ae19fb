/*
 * Orientations a page can list; Undefined, as the first member, is the default value.
 */
namespace ElmeRo.Contracts.Data
{
    public enum DeviceOrientations
    {
        Undefined,
        Landscape,
        Portrait
    }
}
