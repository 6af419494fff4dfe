using System.Configuration;
using BookMarkManager.com.msn.search.soap;

namespace BookMarkManager
{
    /// <summary>
    /// Sends a search request to the search service at the address in the program's settings.
    /// </summary>
    public static class LiveSearchWS
    {
        private static string url = null;

        public static string Url
        {
            get
            {
                if (url == null)
                    url = ConfigurationManager.AppSettings["SearchServiceUrl"];
                return url;
            }
            set { url = value; }
        }

        public static SearchResponse Search(SearchRequest request)
        {
            using (SearchService service = new SearchService())
            {
                service.Url = Url;
                return service.Search(request);
            }
        }
    }
}
