// Stand-in for the Windows shell's automation library (Shell32 type library, tlbimp pattern): Shell.BrowseForFolder
// shows WinForms' FolderBrowserDialog and hands back the chosen folder as a Folder2 whose Self.Path is its path.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Shell32
{
    public interface IShellDispatch
    {
        Folder BrowseForFolder(int Hwnd, string Title, int Options, object RootFolder);
    }

    [CoClass(typeof(ShellClass))]
    public interface Shell : IShellDispatch
    {
    }

    public interface Folder
    {
    }

    public interface Folder2 : Folder
    {
        FolderItem Self { get; }
    }

    public interface FolderItem
    {
        string Path { get; }
    }

    public class ShellClass : IShellDispatch, Shell
    {
        public ShellClass()
        {
        }

        /// <summary>Shows the folder browser; null when the user cancels.</summary>
        public virtual Folder BrowseForFolder(int Hwnd, string Title, int Options, object RootFolder)
        {
            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.Description = Title;
                string root = RootFolder as string;
                if (!String.IsNullOrEmpty(root))
                    dlg.SelectedPath = root;

                Control owner = Hwnd != 0 ? Control.FromHandle(new IntPtr(Hwnd)) : null;
                DialogResult result = owner != null ? dlg.ShowDialog(owner) : dlg.ShowDialog();
                if (result != DialogResult.OK || String.IsNullOrEmpty(dlg.SelectedPath))
                    return null;

                return new ShellFolder(dlg.SelectedPath);
            }
        }
    }

    /// <summary>A folder in the file system, as BrowseForFolder hands it back.</summary>
    internal class ShellFolder : Folder2, FolderItem
    {
        private readonly string m_path;

        public ShellFolder(string path)
        {
            m_path = path;
        }

        public FolderItem Self
        {
            get { return this; }
        }

        public string Path
        {
            get { return m_path; }
        }
    }
}
