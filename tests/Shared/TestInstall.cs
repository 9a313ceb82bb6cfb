using System;
using System.IO;
using Microsoft.Win32;
using ServiceStubs;

/// <summary>
/// A temporary install folder (a copy of defaultconfig/ and an empty bin/) that the service stand-in's
/// registry value points at until it is disposed; then the value is put back and the folder deleted.
/// </summary>
public sealed class TestInstall : IDisposable
{
    /// <summary>The repository root (the folder holding defaultconfig/).</summary>
    public static readonly string Root = FindRoot();
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "console-tests-" + Guid.NewGuid().ToString("N"));
    private readonly object m_oldInstallPath;

    public TestInstall()
    {
        Directory.CreateDirectory(Path.Combine(Folder, "defaultconfig"));
        Directory.CreateDirectory(Path.Combine(Folder, "bin"));
        foreach (string file in Directory.GetFiles(Path.Combine(Root, "defaultconfig")))
            File.Copy(file, Path.Combine(Folder, "defaultconfig", Path.GetFileName(file)));
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceData.InstallKey))
        {
            m_oldInstallPath = key.GetValue(ServiceData.InstallValue);
            key.SetValue(ServiceData.InstallValue, Folder);
        }
    }

    private static string FindRoot()
    {
        string root = AppDomain.CurrentDomain.BaseDirectory;
        while (!File.Exists(Path.Combine(root, "defaultconfig", "SMTPConfig.xml")))
            root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
        return root;
    }

    public void Dispose()
    {
        using (RegistryKey key = Registry.LocalMachine.CreateSubKey(ServiceData.InstallKey))
        {
            if (m_oldInstallPath == null)
                key.DeleteValue(ServiceData.InstallValue, false);
            else
                key.SetValue(ServiceData.InstallValue, m_oldInstallPath);
        }
        Directory.Delete(Folder, true);
    }
}
