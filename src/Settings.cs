using Microsoft.Win32;

namespace ChatGPT
{
    /// <summary>
    /// The program's own settings key under HKEY_CURRENT_USER (under Mono, a file below
    /// ~/.mono/registry).
    /// </summary>
    public static class Settings
    {
        public static RegistryKey Key = Registry.CurrentUser.CreateSubKey(@"Software\GPT-Client");
    }
}
