using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

/// <summary>
/// Loads the MSSCCI source code control provider that is registered on the machine
/// (HKLM\SOFTWARE\SourceCodeControlProvider, value ProviderRegKey, whose key names the provider's
/// SCCServerPath). The Module's Provider* functions work on a loaded provider.
/// </summary>
internal struct SCCProvider
{
    private const string ProviderKey = @"SOFTWARE\SourceCodeControlProvider";

    private IntPtr m_hModule;

    public SCCProvider()
    {
        m_hModule = IntPtr.Zero;
        string path = FindProviderPath();
        if (path != null)
        {
            m_hModule = LoadLibrary(path);
        }
    }

    /// <summary>
    /// True while a provider is loaded.
    /// </summary>
    public bool IsValid()
    {
        return m_hModule != IntPtr.Zero;
    }

    /// <summary>
    /// Frees the loaded provider.
    /// </summary>
    public void Unload()
    {
        if (m_hModule != IntPtr.Zero)
        {
            FreeLibrary(m_hModule);
            m_hModule = IntPtr.Zero;
        }
    }

    private static string FindProviderPath()
    {
        using (RegistryKey root = Registry.LocalMachine.OpenSubKey(ProviderKey))
        {
            string providerKey = root?.GetValue("ProviderRegKey") as string;
            if (string.IsNullOrEmpty(providerKey))
            {
                return null;
            }
            using (RegistryKey provider = Registry.LocalMachine.OpenSubKey(providerKey))
            {
                return provider?.GetValue("SCCServerPath") as string;
            }
        }
    }

    [DllImport("kernel32", CharSet = CharSet.Unicode, SetLastError = true)]
    private static extern IntPtr LoadLibrary(string fileName);

    [DllImport("kernel32", SetLastError = true)]
    private static extern bool FreeLibrary(IntPtr module);
}
