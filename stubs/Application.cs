// Stand-in for the PCB design program's COM automation type library (the interop assembly
// "dspcb"): only the members dspcbLibList calls, so that it compiles. The program is not rebuilt;
// the real COM server is started by its CLSID and implements this interface.
namespace dspcb
{
    public interface Application
    {
        string GetFirstLibraryName(short libType);
        string GetNextLibraryName(short libType);
        string GetLastErrorString();
    }
}
