/*
 * These tests cover reading a page's form fields and refilling a recorded login. They run on HTML
 * files written to a temp folder unique to each test instance, opened through WebBrowserClass by
 * their file URIs. Dispose deletes the folder before the base class's own cleanup. The last test
 * drives the main form end to end: it records the fields of a bookmarked page, leaves it, and
 * comes back.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BookMarkManager.Classes;
using BookMarkManager.DataLayer;
using mshtml;
using SHDocVw;
using Xunit;

namespace BookMarkManager.Tests
{
    public class FillFormTests : TestDatabase
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "pages-" + Guid.NewGuid());

        public FillFormTests()
        {
            Directory.CreateDirectory(folder);
        }

        public override void Dispose()
        {
            Directory.Delete(folder, true);
            base.Dispose();
        }

        private string Page(string name, string html)
        {
            File.WriteAllText(Path.Combine(folder, name), html);
            // Navigate loads by address, so the local path is turned into a file URI.
            return new Uri(Path.Combine(folder, name)).AbsoluteUri;
        }

        private static HTMLDocumentClass Open(string url)
        {
            WebBrowserClass browser = new WebBrowserClass();
            object empty = null;
            browser.Navigate(url, ref empty, ref empty, ref empty, ref empty);
            return (HTMLDocumentClass)browser.Document;
        }

        [Fact]
        public void GetAuthenticationListsTheFormInputsOfThePageAndItsFrames()
        {
            Page("frame.html", "<input type='text' name='member' value=' bob '>");
            string url = Page("login.html",
                "<input id='user' type='TEXT'><input id='pwd' type='password'><input name='keep' type='checkbox'>" +
                "<input id='kind' type='radio'><input id='go' type='submit' value='Go'><input id='reset' type='button'>" +
                "<input id='secret' type='hidden' value='x'><input id='upload' type='file'><iframe src='frame.html'></iframe>");

            DataTable table = FillFormManager.GetAuthentication(Open(url));

            // Rows follow the page's input order and then the frame's. Hidden and file inputs are
            // left out, the type is lower-cased ("TEXT" gives "text"), and ItemInfo is Id when the
            // input has an id, otherwise Name.
            Assert.Equal(new[] { "text user Id", "password pwd Id", "checkbox keep Name", "radio kind Id", "submit go Id", "button reset Id", "text member Name" },
                table.Rows.Cast<DataRow>().Select(r => r["Type"] + " " + r["Id"] + " " + r["ItemInfo"]));
            Assert.Equal("Go", table.Rows[4]["defaultValue"]);
            // The frame's value " bob " comes back trimmed.
            Assert.Equal("bob", table.Rows[6]["defaultValue"]);
        }

        [Fact]
        public void CheckForFillAuthenticationIsFalseOnAPageWithoutInputs()
        {
            WebBrowserClass browser = new WebBrowserClass();
            object empty = null;
            browser.Navigate(Page("plain.html", "<p>No form here</p>"), ref empty, ref empty, ref empty, ref empty);

            Assert.False(FillFormManager.CheckForFillAuthentication(browser));
        }

        [Fact]
        public void ARecordedLoginFormIsFilledWhenTheBookmarkIsOpenedAgain()
        {
            Page("frame.html", "<input type='text' name='member'>");
            string login = Page("login.html", "<input id='user' type='text'><input id='pwd' type='password'><input id='keep' type='checkbox'><iframe src='frame.html'></iframe>");
            string other = Page("other.html", "<p>Elsewhere</p>");
            Guid news = AddCategory("News", Guid.Empty);
            AddBookmark("Login", login, news);
            using (bkmManager window = new bkmManager())
            {
                // Showing the form and pumping messages lets its Load handler run, which
                // initialises the category tree.
                window.Show();
                Application.DoEvents();
                TreeView tree = window.categoryManager.GetTree();
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                window.Navigate(login);
                // The four rows are user, pwd, keep and the frame's member. Typed values reach the
                // page only when the end-edit handler runs, which is called here with null
                // arguments.
                window.gridPage.Rows[0].Cells["defaultValue"].Value = "alice";
                window.gridPage.Rows[1].Cells["defaultValue"].Value = "secret";
                window.gridPage.Rows[2].Cells["Checked"].Value = true;
                window.gridPage.Rows[3].Cells["defaultValue"].Value = "club";
                Call(window, "gridPage_CellEndEdit", null, null);

                // The bookmark list's private button handler is invoked to do the recording, and
                // the later asserts show the fields were stored for the login address.
                Call(window.bookmarksControl, "btnAuthenticationBox_Click", null, EventArgs.Empty);
                window.Navigate(other);
                // Leaving and coming back makes Navigate find the bookmark and fill the recorded
                // data in again.
                window.Navigate(login);

                // The checkbox keeps an empty value and is the only one checked.
                Assert.Equal(new[] { "alice", "secret", "", "club" },
                    window.gridPage.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["defaultValue"].Value));
                Assert.Equal(new object[] { false, false, true, false },
                    window.gridPage.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Checked"].Value));
                HTMLDocumentClass page = Open(login);
                // A fresh browser reads the file again and finds no value, because the recorded
                // data was written into the loaded document only, never into the page file.
                Assert.Null(((IHTMLInputElement)page.getElementById("user")).value);
            }
        }
    }
}
