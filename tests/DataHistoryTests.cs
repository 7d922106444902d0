using System;
using System.Data;
using System.IO;
using CyreZa.Controls;
using DataDispose;
using Xunit;

namespace Tests
{
    /// <summary>History rows through SyvoniaData and the SQL Server Compact stand-in, in Data\Data.sdf beside the tests.</summary>
    public class DataHistoryTests
    {
        public DataHistoryTests()
        {
            // SyvoniaData looks in the parent of BaseDirectory when the host gives it without a
            // trailing separator, as Mono's test host does; the schema goes where it looks.
            string data = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory), "Data");
            Directory.CreateDirectory(data);
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Data.sql"), Path.Combine(data, "Data.sql"), true);
            File.Delete(Path.Combine(data, "Data.sdf"));
        }

        private static DataRow OnlyRow()
        {
            DataTable table = SyvoniaData.hData.GetTable("SELECT * FROM History");
            Assert.Single(table.Select());
            return table.Rows[0];
        }

        [Fact]
        public void SecondVisitRaisesNumAndReplacesTitle()
        {
            byte[] logo = { 1, 2, 3 };
            DataHistory.AddHistory("First", "http://example.test/", logo);
            DataRow row = OnlyRow();
            Assert.Equal("1", row["Num"].ToString());
            Assert.Equal("1", row["Type"].ToString());
            Assert.Equal(logo, (byte[])row["Logo"]);

            DataHistory.AddHistory("Second", "http://example.test/", null);

            row = OnlyRow();
            Assert.Equal("2", row["Num"].ToString());
            Assert.Equal("Second", row["Title"]);
        }

        [Fact]
        public void QuotesAreStoredIntact()
        {
            DataHistory.AddHistory("O'Neil's page", "http://example.test/?q='N'", null);
            DataHistory.AddHistory("O'Neil's page", "http://example.test/?q='N'", null);

            DataRow row = OnlyRow();
            Assert.Equal("O'Neil's page", row["Title"]);
            Assert.Equal("http://example.test/?q='N'", row["Url"]);
            Assert.Equal("2", row["Num"].ToString());
        }

        [Fact]
        public void FailedStatementLeavesTheDatabaseFileFree()
        {
            DataHistory.AddHistory("First", "http://example.test/", null);
            Assert.ThrowsAny<Exception>(() => SyvoniaData.hData.Execute("UPDATE Nowhere SET Num = 1"));

            new DataHistoryTests(); // Data.sdf is replaced by a fresh one
            Assert.Empty(SyvoniaData.hData.GetTable("SELECT * FROM History").Rows);
        }
    }
}
