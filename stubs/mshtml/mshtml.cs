/*
 * Stand-in for the mshtml COM interop types (Internet Explorer's DOM), which no package registry
 * serves: only the members that HtmlChatFile calls. A browser control whose DomElement implements
 * these interfaces receives the chat page's style rules and script text through them.
 */
namespace mshtml
{
    public interface IHTMLStyleSheet
    {
        int addRule(string bstrSelector, string bstrStyle, int lIndex);
    }

    public interface IHTMLStyleElement
    {
        IHTMLStyleSheet styleSheet { get; }
    }

    public interface HTMLScriptElement
    {
        void setAttribute(string strAttributeName, object AttributeValue, int lFlags = 1);
    }
}
