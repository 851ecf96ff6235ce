// Plain stand-in for the LINQ-to-Wikipedia query context that WikipediaResult uses: no package
// registry serves it, and a query provider that turns these LINQ expressions into calls to the online
// encyclopedia would outgrow all its callers. Both sets are empty, so every search finds nothing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Quarevel.SELLARIO.General.Infrastructure
{
    public class WikipediaContext
    {
        public IQueryable<WikipediaOpenSearchEntry> OpenSearch
        {
            get { return new List<WikipediaOpenSearchEntry>().AsQueryable(); }
        }

        public IQueryable<WikipediaKeywordSearchEntry> KeywordSearch
        {
            get { return new List<WikipediaKeywordSearchEntry>().AsQueryable(); }
        }
    }

    public class WikipediaOpenSearchEntry
    {
        public string Keyword { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
        public Uri Url { get; set; }
        public Uri ImageUrl { get; set; }
    }

    public class WikipediaKeywordSearchEntry
    {
        public string Keyword { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public Uri Url { get; set; }
    }
}
