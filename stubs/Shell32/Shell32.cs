// Stand-in for the Shell32 COM interop assembly (Windows Shell; there is no COM here).
// Only the members FontFuncs.Install_Fonts calls: the shell's NameSpace(ssfFONTS) folder and CopyHere.
using System;
using System.IO;

namespace Shell32
{
    public enum ShellSpecialFolderConstants { ssfFONTS = 20 }

    public interface Folder
    {
        void CopyHere(object vItem, object vOptions);
    }

    public interface IShellDispatch
    {
        Folder NameSpace(object vDir);
    }

    // The fonts folder: $SHELL32_FONTS_DIR, else ~/.fonts.
    public class Shell : IShellDispatch
    {
        class FolderDir : Folder
        {
            public string Dir;
            public void CopyHere(object vItem, object vOptions)
            {
                Directory.CreateDirectory(Dir);
                File.Copy((string)vItem, Path.Combine(Dir, Path.GetFileName((string)vItem)), true);
            }
        }

        public Folder NameSpace(object vDir)
        {
            if ((int)vDir != (int)ShellSpecialFolderConstants.ssfFONTS) throw new NotSupportedException();
            return new FolderDir { Dir = Environment.GetEnvironmentVariable("SHELL32_FONTS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".fonts") };
        }
    }
}
