// Stand-in for the Shell32 COM interop assembly (Windows Shell; there is no COM here).
// Only the types FontFuncs.Install_Fonts names: the shell's NameSpace(ssfFONTS) folder and CopyHere.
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
}
