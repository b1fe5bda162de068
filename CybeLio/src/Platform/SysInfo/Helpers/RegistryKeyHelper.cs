/*
 * Reads the HLMachine and TangoCloudPort values from the subkey named by hlNumber under
 * HKEY_LOCAL_MACHINE\SOFTWARE\Quaberio. A missing key or value gives null, which makes the int
 * cast throw.
 */
using Microsoft.Win32;

namespace CybeLio.Platform.SysInfo.Helpers
{
    public static class RegistryKeyHelper
    {
        private const string QuaberioKey = @"HKEY_LOCAL_MACHINE\SOFTWARE\Quaberio\";

        public static string GetHLMachine(string hlNumber)
        {
            return (string)Registry.GetValue(QuaberioKey + hlNumber, "HLMachine", null);
        }

        public static int GetTangoCloudPort(string hlNumber)
        {
            return (int)Registry.GetValue(QuaberioKey + hlNumber, "TangoCloudPort", null);
        }
    }
}
