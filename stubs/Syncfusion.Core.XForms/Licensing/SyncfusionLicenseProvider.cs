// Stand-in for Syncfusion.Licensing: the licence check stays in force; no key is ever taken as valid, so the controls run as a trial and say so once per process (on standard output).
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Syncfusion.Buttons.XForms")]
[assembly: InternalsVisibleTo("Syncfusion.SfRotator.XForms")]
[assembly: InternalsVisibleTo("Syncfusion.SfPopupLayout.XForms")]

namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        private static bool _trialNoticeShown;

        /// <summary>
        /// Takes the key and never accepts it: this copy holds no valid key.
        /// </summary>
        public static void RegisterLicense(string key)
        {
        }

        /// <summary>
        /// Called by each control when it is created; the first call says that the copy is unlicensed.
        /// </summary>
        internal static void ValidateLicense()
        {
            lock (typeof(SyncfusionLicenseProvider))
            {
                if (_trialNoticeShown)
                    return;
                _trialNoticeShown = true;
            }
            Console.WriteLine("Syncfusion: this application was built with an unlicensed (trial) copy");
        }
    }
}
