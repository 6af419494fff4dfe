// Stand-in for Internet Explorer's COM libraries mshtml and SHDocVw, which do not exist under
// Mono. It is no renderer: navigating reads the page's HTML from its address (http or a file)
// and builds a document of its <input> elements and of its <iframe src> frames, each a
// document of its own. Only the members that the program calls are here, in the real
// members' names and shapes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace mshtml
{
    public interface IHTMLElement
    {
        string id { get; }
    }

    public interface IHTMLInputElement
    {
        string type { get; }
        string name { get; }
        string value { get; set; }
        bool @checked { get; set; }
    }

    public interface IHTMLFramesCollection2
    {
        int length { get; }
        object item(ref object pvarIndex);
    }

    public interface IHTMLWindow2
    {
        IHTMLFramesCollection2 frames { get; }
        object document { get; }
    }

    public class HTMLInputElementClass : IHTMLElement, IHTMLInputElement
    {
        public string type { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string value { get; set; }
        public bool @checked { get; set; }
    }

    /// <summary>
    /// A page's input elements and frames. As its own window (what frames returns) it lists the
    /// documents of its frames.
    /// </summary>
    public class HTMLDocumentClass : IHTMLWindow2, IHTMLFramesCollection2
    {
        private static readonly Regex InputTag = new Regex(@"<input\b([^>]*)>", RegexOptions.IgnoreCase);
        private static readonly Regex FrameTag = new Regex(@"<iframe\b([^>]*)>", RegexOptions.IgnoreCase);
        private static readonly Regex Attribute = new Regex(@"([\w-]+)(?:\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+)))?");

        private readonly List<HTMLInputElementClass> elements = new List<HTMLInputElementClass>();
        private readonly List<HTMLDocumentClass> frameDocuments = new List<HTMLDocumentClass>();

        /// <summary>
        /// Reads the page at the address; a page that cannot be read gives an empty document.
        /// </summary>
        public static HTMLDocumentClass Load(string url)
        {
            HTMLDocumentClass document = new HTMLDocumentClass();
            try
            {
                Uri address = new Uri(url);
                WebClient client = new WebClient();
                client.Encoding = Encoding.UTF8;
                string html = client.DownloadString(address);
                foreach (Match tag in InputTag.Matches(html))
                {
                    Dictionary<string, string> attributes = Attributes(tag.Groups[1].Value);
                    HTMLInputElementClass element = new HTMLInputElementClass();
                    element.type = attributes.ContainsKey("type") ? attributes["type"] : "text";
                    attributes.TryGetValue("id", out string id);
                    attributes.TryGetValue("name", out string name);
                    attributes.TryGetValue("value", out string value);
                    element.id = id;
                    element.name = name;
                    element.value = value;
                    element.@checked = attributes.ContainsKey("checked");
                    document.elements.Add(element);
                }
                foreach (Match tag in FrameTag.Matches(html))
                {
                    Dictionary<string, string> attributes = Attributes(tag.Groups[1].Value);
                    if (attributes.ContainsKey("src"))
                        document.frameDocuments.Add(Load(new Uri(address, attributes["src"]).AbsoluteUri));
                }
            }
            catch (Exception)
            {
            }
            return document;
        }

        private static Dictionary<string, string> Attributes(string text)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>();
            foreach (Match attribute in Attribute.Matches(text))
            {
                string value = attribute.Groups[2].Success ? attribute.Groups[2].Value
                    : attribute.Groups[3].Success ? attribute.Groups[3].Value : attribute.Groups[4].Value;
                attributes[attribute.Groups[1].Value.ToLowerInvariant()] = WebUtility.HtmlDecode(value);
            }
            return attributes;
        }

        public IEnumerable all
        {
            get { return elements; }
        }

        public object frames
        {
            get { return this; }
        }

        /// <summary>
        /// The element whose id is this, or else whose name is this; null when there is none.
        /// </summary>
        public IHTMLElement getElementById(string v)
        {
            foreach (HTMLInputElementClass element in elements)
                if (element.id == v)
                    return element;
            foreach (HTMLInputElementClass element in elements)
                if (element.name == v)
                    return element;
            return null;
        }

        IHTMLFramesCollection2 IHTMLWindow2.frames
        {
            get { return this; }
        }

        object IHTMLWindow2.document
        {
            get { return this; }
        }

        int IHTMLFramesCollection2.length
        {
            get { return frameDocuments.Count; }
        }

        object IHTMLFramesCollection2.item(ref object pvarIndex)
        {
            return frameDocuments[(int)pvarIndex];
        }
    }
}

namespace SHDocVw
{
    /// <summary>
    /// The browser: Navigate loads the page at the address into Document.
    /// </summary>
    public class WebBrowserClass
    {
        private string locationURL = string.Empty;
        private object document = new mshtml.HTMLDocumentClass();

        public object Document
        {
            get { return document; }
        }

        public string LocationURL
        {
            get { return locationURL; }
        }

        public void Navigate(string URL, ref object Flags, ref object TargetFrameName, ref object PostData, ref object Headers)
        {
            locationURL = URL;
            document = mshtml.HTMLDocumentClass.Load(URL);
        }
    }
}
