// Stand-in for Interop.SHDocVw (IE's web browser COM interfaces): the one member the HTML editor and the reading view call; no browser engine implements it here.
namespace SHDocVw
{
    public interface IWebBrowser2
    {
        object Document { get; }
    }
}
