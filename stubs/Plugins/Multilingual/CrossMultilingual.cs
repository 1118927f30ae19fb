// Stand-in for Plugin.Multilingual: the device's culture, and the culture the app chose.
using System.Globalization;

namespace Plugin.Multilingual
{
    public interface IMultilingual
    {
        CultureInfo DeviceCultureInfo { get; }
        CultureInfo CurrentCultureInfo { get; set; }
    }

    public static class CrossMultilingual
    {
        public static IMultilingual Current { get; } = new DeviceMultilingual();

        private class DeviceMultilingual : IMultilingual
        {
            public CultureInfo DeviceCultureInfo => CultureInfo.CurrentUICulture;

            public CultureInfo CurrentCultureInfo { get; set; } = CultureInfo.CurrentUICulture;
        }
    }
}
