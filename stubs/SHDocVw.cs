// Stand-in for the SHDocVw COM interop of Internet Explorer's browser (there is no COM here): the
// interface that frmBrowser casts its browser to for zooming.
namespace SHDocVw
{
    public enum OLECMDID
    {
        OLECMDID_ZOOM = 19
    }

    public enum OLECMDEXECOPT
    {
        OLECMDEXECOPT_DODEFAULT = 0
    }

    public interface WebBrowser
    {
        void ExecWB(OLECMDID cmdID, OLECMDEXECOPT cmdexecopt, ref object pvaIn, ref object pvaOut);
    }
}
