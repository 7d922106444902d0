using System.Data;
using System.Linq;
using CyreZa.Controls;
using DataDispose;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The default skin's history drop-down. Its query is built inside the History window, which
    /// does not load here, so the test runs the same strings through SyvoniaData and the stand-in.
    /// </summary>
    public class SkinDefaultHistoryTests
    {
        // What History.HistoryShow asks SyvoniaData for, given the text typed in the address bar.
        private static string[] HistoryShowUrls(string UrlText)
        {
            DataTable dt;
            if (UrlText == "")
                dt = SyvoniaData.hData.GetTable("SELECT top 10  History.*  FROM    History ORDER BY Num DESC");
            else
                dt = SyvoniaData.hData.GetTable("SELECT top 10  *  FROM    History where Url like '%" + (UrlText ?? "").Replace("'", "''") + "%' ORDER BY Num DESC");
            return dt.Rows.Cast<DataRow>().Select(r => r["Url"].ToString()).ToArray();
        }

        [Fact]
        public void DropDownListsTheTenMostVisitedPagesThatContainTheTypedText()
        {
            new DataHistoryTests(); // an empty History table where SyvoniaData looks
            // Page i is visited i times, recorded as the main window records each visit.
            for (int i = 1; i <= 12; i++)
                for (int visit = 0; visit < i; visit++)
                    DataHistory.AddHistory("page " + i, "http://site" + i + ".example/", null);
            DataHistory.AddHistory("quote", "http://example.org/o'neil", null);

            Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => "http://site" + i + ".example/"), HistoryShowUrls(""));
            Assert.Equal(new[] { "http://site12.example/", "http://site11.example/", "http://site10.example/", "http://site1.example/" }, HistoryShowUrls("SITE1"));
            Assert.Equal(new[] { "http://example.org/o'neil" }, HistoryShowUrls("o'neil"));
            Assert.Empty(HistoryShowUrls("nowhere"));
        }
    }
}
