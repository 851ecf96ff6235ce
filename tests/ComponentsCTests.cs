using System;
using System.Collections.Generic;
using Quarevel.SELLARIO.Series.Infrastructure;
using Quarevel.SELLARIO.Series.Profile;
using Quarevel.SELLARIO.Series.SearchComponents;
using Xunit;

namespace Quarevel.SELLARIO.Series.Tests
{
    public class ComponentsCTests
    {
        [Fact]
        public void GoogleQueryEscapesTheMatchcodeAndAsksPageByPage()
        {
            Assert.Equal(GoogleResult.ServiceAddress + "news?v=1.0&q=a%26b%20c&rsz=8&start=8&geo=munich",
                GoogleResult.BuildQuery("news", "a&b c", 8, "&geo=munich"));
        }

        [Fact]
        public void GoogleAnswerGivesThePlayerOfAVideoAndThePageOfAnImage()
        {
            string json = "{\"responseData\":{\"results\":[" +
                "{\"titleNoFormatting\":\"Clip\",\"content\":\"<b>x</b>\",\"contentNoFormatting\":\"x\",\"url\":\"http://v/page\",\"playUrl\":\"http://v/play\"}," +
                "{\"titleNoFormatting\":\"Pic\",\"unescapedUrl\":\"http://i/p q.png\",\"url\":\"http://i/p%20q.png\",\"originalContextUrl\":\"http://i/page\"}]}}";

            List<GoogleResult> hits = GoogleResult.Parse(json);

            Assert.Equal(2, hits.Count);
            Assert.Equal("Clip", hits[0].Title);
            Assert.Equal("x", hits[0].Description);
            Assert.Equal("http://v/play", hits[0].PlayUrl);
            Assert.Equal("http://i/p q.png", hits[1].Url);
            Assert.Equal("http://i/page", hits[1].PlayUrl);
            Assert.Empty(GoogleResult.Parse("{\"responseData\":null,\"responseStatus\":403}"));
        }

        [Fact]
        public void UnreachableGoogleServiceGivesNoHits()
        {
            string address = GoogleResult.ServiceAddress;
            GoogleResult.ServiceAddress = "http://127.0.0.1:9/";
            try
            {
                Assert.Empty(GoogleResult.GoogleBlogSearch("series", 5));
            }
            finally
            {
                GoogleResult.ServiceAddress = address;
            }
        }

        // Once the frame has replaced (disposed) a profile page's context, the commands go to the
        // context of the page shown now, not to the older one.
        [Fact]
        public void DisposedProfileContextNoLongerTakesTheProfileCommands()
        {
            SeriesProfileContext replaced = new SeriesProfileContext(Guid.NewGuid(), Guid.NewGuid());
            replaced.Dispose();
            bool handled = true;
            SeriesButtonWorker current = delegate(object sender, SeriesButtonWorkerArgs e) { handled = e.Handled; };
            SeriesGlobalContext.ME.RunButtonClick += current;
            try
            {
                SeriesGlobalContext.ME.RunWorker(WorkerType.RunButtonClick, this, "#ChangeUserProfilePassword");
                Assert.False(handled);
            }
            finally
            {
                SeriesGlobalContext.ME.RunButtonClick -= current;
            }
        }
    }
}
