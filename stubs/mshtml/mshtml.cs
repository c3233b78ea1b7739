// Stand-in for Microsoft.mshtml (IE's HTML document COM interfaces): the members the HTML editor and the reading view call; no browser engine implements them here.
namespace mshtml
{
    public interface HTMLDocument : IHTMLDocument2, IHTMLDocument3
    {
        IHTMLSelectionObject selection { get; }

        bool execCommand(string cmdID, bool showUI, object value);

        bool queryCommandState(string cmdID);

        object queryCommandValue(string cmdID);

        void focus();
    }

    public interface IHTMLDocument2
    {
        string designMode { get; set; }
    }

    public interface IHTMLDocument3
    {
        string dir { get; set; }
    }

    public interface IHTMLSelectionObject
    {
        object createRange();
    }

    public interface IHTMLTxtRange
    {
        string htmlText { get; }

        string text { get; set; }

        void pasteHTML(string html);

        void collapse(bool start);

        void select();

        void moveToPoint(int x, int y);

        int moveStart(string unit, int count);

        bool expand(string unit);
    }
}
