/*
 * Runs the program's search control against a local Python search service on a free loopback port,
 * and checks results, totals, paging, navigation and auto-navigation. SearchServiceFixture starts
 * the service once for the test class and points the static LiveSearchWS.Url at it, so it must be
 * constructed before any test searches. Each LiveSearchTests instance opens a fresh main window
 * over a fresh database. Each test then sets the query text and sends Enter, and reads the grid's
 * bound rows back.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using BookMarkManager.com.msn.search.soap;
using BookMarkManager.Controls;
using Xunit;

namespace BookMarkManager.Tests
{
    /// <summary>
    /// Starts the search service stand-in of stubs/ on a free port of 127.0.0.1.
    /// </summary>
    public class SearchServiceFixture : IDisposable
    {
        private readonly Process service;

        public SearchServiceFixture()
        {
            // Binding to port 0 lets the OS choose a free port; the listener is stopped at once so
            // the Python process can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until a folder holding stubs/ is found,
            // because the script path below is relative to that folder.
            while (!Directory.Exists(Path.Combine(root, "stubs")))
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            ProcessStartInfo start = new ProcessStartInfo("python3", "stubs/SearchService/search_service.py " + port);
            start.WorkingDirectory = root;
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            service = Process.Start(start);
            // Reading the redirected output asynchronously keeps draining the pipe, so the child
            // process does not block once the pipe buffer fills.
            service.OutputDataReceived += delegate { };
            service.BeginOutputReadLine();

            // Polls until a TCP connection succeeds, at most 100 tries 100 ms apart (about 10
            // seconds); if none succeeds, the loop ends without an error.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    new TcpClient("127.0.0.1", port).Close();
                    break;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
            // This is static state, so every search made by the program in these tests goes to
            // this port.
            LiveSearchWS.Url = "http://127.0.0.1:" + port + "/search";
        }

        public void Dispose()
        {
            // Kill is followed by WaitForExit so the port and process are gone before the next
            // fixture starts.
            service.Kill();
            service.WaitForExit();
        }
    }

    public class LiveSearchTests : TestDatabase, IClassFixture<SearchServiceFixture>
    {
        private readonly bkmManager window = new bkmManager();
        private readonly LiveSearchControl search;

        public LiveSearchTests()
        {
            // The window is shown and its queued messages are processed before the search control
            // is read from it.
            window.Show();
            Application.DoEvents();
            search = window.liveSearchControl;
        }

        public override void Dispose()
        {
            window.Dispose();
            base.Dispose();
        }

        private DataGridView Grid
        {
            get { return Field<DataGridView>(search, "griglia"); }
        }

        private string[] Titles()
        {
            // Each row is cast to a DataRowView, so this needs the grid to be bound to a data
            // view.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => (string)((DataRowView)r.DataBoundItem)["Title"]).ToArray();
        }

        private void Search(string query)
        {
            Field<TextBox>(search, "txtQuery").Text = query;
            // The query is started by handing the window an Enter key event after the text box
            // holds the query.
            window.SetGotFocus(new KeyEventArgs(Keys.Enter));
        }

        [Fact]
        public void EnterInTheSearchBoxShowsTheMatchingPagesAndTheirTotal()
        {
            Search("garden");

            // The order and count come from the fixed data the search service returns for
            // "garden".
            Assert.Equal(new[] { "Members login", "Growing roses", "Tomatoes in the garden" }, Titles());
            Assert.Equal("3", search.TotalResults);
            DataRowView first = (DataRowView)Grid.Rows[0].DataBoundItem;
            Assert.EndsWith("/pages/login.html", (string)first["DisplayUrl"]);
            Assert.Contains("garden club", (string)first["Description"]);
        }

        [Fact]
        public void AQueryMatchingNothingLeavesTheGridEmptyAndTheTotalZero()
        {
            // A first search fills the grid, so the second must clear it and not merely leave it
            // empty.
            Search("garden");
            Search("zeppelin");

            Assert.Empty(Grid.Rows);
            Assert.Equal("0", search.TotalResults);
        }

        [Fact]
        public void TheNextAndPreviousOffsetMoveByAPageOfResults()
        {
            // The page size is set before searching. With 3 results and a page of 2, Next moves
            // the offset from 0 to 2, which leaves one row, and Previous returns to offset 0 with
            // two rows.
            search.ResultsForSearch = 2;
            Search("garden");
            Call(search, "btnNextOffset_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "Tomatoes in the garden" }, Titles());
            Assert.Equal(2, search.CurrentOffset);
            Call(search, "btnPrevOffset_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "Members login", "Growing roses" }, Titles());
        }

        [Fact]
        public void TheNextResultOpensInTheBrowser()
        {
            Search("garden");
            // Row 0 is made current, so the next result is row 1.
            Grid.CurrentCell = Grid.Rows[0].Cells[0];

            Call(search, "btnNavigateAfter_Click", null, EventArgs.Empty);

            Assert.Equal((string)((DataRowView)Grid.Rows[1].DataBoundItem)["Url"], window.txtAddress.Text);
        }

        [Fact]
        public void AutoNavigationStopsWhenANewSearchFindsNothing()
        {
            Search("garden");
            Grid.CurrentCell = Grid.Rows[0].Cells[0];
            // Auto-navigation is started while there are results. The empty search that follows
            // must make the next tick turn the timer off rather than navigate.
            Call(search, "cmdStartStopNavigation_Click", null, EventArgs.Empty);
            Search("zeppelin");

            Call(search, "timerAutoNavigation_Tick", null, EventArgs.Empty);

            Assert.False(Field<System.Windows.Forms.Timer>(search, "timerAutoNavigation").Enabled);
        }

        [Fact]
        public void GetDataResultsLeavesEmptyFieldsDBNull()
        {
            // The response is built by hand, so no service call is involved. The empty Description
            // and the unset Url must both reach the table as DBNull.
            SearchResponse response = new SearchResponse();
            response.Responses = new[] { new SourceResponse() };
            response.Responses[0].Results = new[] { new Result() };
            response.Responses[0].Results[0].Title = "Only a title";
            response.Responses[0].Results[0].Description = string.Empty;

            DataRow row = search.GetDataResults(response).Rows[0];

            Assert.Equal("Only a title", row["Title"]);
            Assert.Equal(DBNull.Value, row["Description"]);
            Assert.Equal(DBNull.Value, row["Url"]);
        }
    }
}
