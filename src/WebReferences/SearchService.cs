/*
 * A SOAP client for a single Search operation. Search wraps its request in a one-element argument
 * array, Invoke sends it as a wrapped document/literal message, and the reply is read back as a
 * SearchResponse. The other types are the message shapes: plain public fields that XmlSerializer
 * writes and reads in the same namespace. A request holds one SourceRequest per source asked for,
 * and a response holds one SourceResponse per source with its results.
 */
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace BookMarkManager.com.msn.search.soap
{
    /// <summary>
    /// Client of the web search service's SOAP Search call (document/literal).
    /// </summary>
    [WebServiceBinding(Name = "SearchBinding", Namespace = SearchService.Namespace)]
    public class SearchService : SoapHttpClientProtocol
    {
        public const string Namespace = "urn:bookmarkmanager:search";

        /// <summary>
        /// The SOAPAction is the namespace followed by "/Search", and the request and response
        /// wrappers are qualified with the same namespace.
        /// </summary>
        [SoapDocumentMethod(Namespace + "/Search", RequestNamespace = Namespace, ResponseNamespace = Namespace,
            Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public SearchResponse Search(SearchRequest Request)
        {
            // Invoke returns the return value and any out parameters as an array, and element 0 is
            // the return value.
            return (SearchResponse)Invoke("Search", new object[] { Request })[0];
        }
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public class SearchRequest
    {
        public string AppID;
        public string Query;
        public string CultureInfo;
        public SafeSearchOptions SafeSearch;
        public SourceRequest[] Requests;
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public class SourceRequest
    {
        public SourceType Source;
        public int Offset;
        public int Count;
        public ResultFieldMask ResultFields;
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public enum SourceType
    {
        Web
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public enum ResultFieldMask
    {
        All
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public enum SafeSearchOptions
    {
        Moderate,
        Strict,
        Off
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public class SearchResponse
    {
        public SourceResponse[] Responses;
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public class SourceResponse
    {
        public SourceType Source;
        public int Total;
        public Result[] Results;
    }

    [XmlType(Namespace = SearchService.Namespace)]
    public class Result
    {
        public string Title;
        public string Description;
        public string Url;
        public string DisplayUrl;
        public string CacheUrl;
        public string SearchTags;
    }
}
