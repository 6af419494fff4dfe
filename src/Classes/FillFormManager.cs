/*
 * Records the input fields of a web page as a table of rows and later writes those values back
 * into a page, so a saved login form can be refilled. GetAuthentication builds the table through
 * ParseDocument, which walks every element of the document and then recurses into each frame's
 * document. AssociaAuthentication serializes that table as XML with its schema and stores it
 * against the bookmark whose URL matches. FillForm takes such a table and finds each element by
 * its recorded Id, searching frames through GetElementById. CheckForFillAuthentication reports
 * whether a browser's current page holds any recorded input type.
 */
using System;
using System.Data;
using System.IO;
using mshtml;
using SHDocVw;
using BookMarkManager.DataLayer;
using BookMarkManager.Common;
using System.Windows.Forms;


namespace BookMarkManager.Classes
{
    public static class FillFormManager
    {
        public static void AssociaAuthentication(String url, System.Data.DataTable dtData)
        {
            // The table is wrapped in a DataSet only so WriteXml can emit it; dtData must not
            // already belong to another DataSet, because a DataTable can have only one and
            // Tables.Add throws otherwise.
            DataSet ds = new DataSet();
            DataTable tableBook = BookmarkDB.SelectByUrl(url);
            // Nothing is stored when no bookmark has this URL; the user is warned and the data is
            // dropped.
            if (tableBook.Rows.Count == 0)
            {
                MessageBox.Show("The book  is not saved...Before record Authentication, add bookmark", "Save Authentication", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;

            }
            ds.Tables.Add(dtData);
            StringWriter wr = new StringWriter();
            // WriteSchema embeds the column definitions so the XML can be read back with its
            // types, such as Checked as bool, rather than as plain strings.
            ds.WriteXml(wr, System.Data.XmlWriteMode.WriteSchema);
            String data = wr.ToString();

            // Only the first matching bookmark receives the data when several share the URL.
            DataRow row = tableBook.Rows[0];
            System.Guid idBookmark = (System.Guid)row["Id"];

            BookmarkDB.SaveAuthenticationData(idBookmark, data);
        }

        public static System.Data.DataTable GetAuthentication(HTMLDocumentClass document)
        {
            // These column names are the ones FillForm reads; Checked is bool and the others are
            // strings.
            DataTable dtData = new DataTable();
            dtData.Columns.Add("Type", typeof(String));
            dtData.Columns.Add("Id", typeof(String));
            dtData.Columns.Add("ItemInfo", typeof(String));
            dtData.Columns.Add("defaultValue", typeof(String));
            dtData.Columns.Add("Checked", typeof(bool));

            ParseDocument(dtData, document);

            return dtData;

        }

        private static void ParseDocument(DataTable dt, HTMLDocumentClass doc)
        {

            // doc.all lists the elements of this document but not the contents of its frames,
            // which are handled after the loop.
            foreach (Object item in doc.all)
            {
                if (!(item is IHTMLElement))
                    continue;

                if (item is IHTMLInputElement)
                {
                    HTMLInputElementClass inputElem = (HTMLInputElementClass)item;
                    if (inputElem.type != null)
                    {
                        String type = inputElem.type.ToLower();
                        // Other input types, such as hidden or file, are not recorded; the type is
                        // lowercased first, so TEXT is kept as text.
                        if (type == "submit" || type == "button" || type == "radio" || type == "checkbox" || type == "text"
                            || type == "password")
                        {
                            String itemInfo = string.Empty;
                            String name = inputElem.id;
                            itemInfo = "Id";
                            // An element with no id falls back to its name attribute, and ItemInfo
                            // records which of the two was used. Example: an input with no id,
                            // name user, type TEXT and value '  bob ' becomes Type text, Id user,
                            // ItemInfo Name, defaultValue bob.
                            if (name == null)
                            {
                                name = inputElem.name;
                                itemInfo = "Name";
                            }
                            String value = inputElem.value;
                            if (value != null)
                            {
                                value = value.Trim();
                            }
                            DataRow row = dt.NewRow();
                            row["Type"] = type;
                            row["Id"] = name;
                            row["ItemInfo"] = itemInfo;
                            // A null value leaves defaultValue as DBNull.
                            if (value != null)
                                row["defaultValue"] = value;
                            row["Checked"] = inputElem.@checked;
                            dt.Rows.Add(row);

                        }
                    }
                }

            }

            // Frames are reached through the document's window object; each frame's document is
            // parsed recursively into the same table, so frame rows follow the outer page's rows.
            IHTMLWindow2 window2 = (IHTMLWindow2)doc.frames;
            IHTMLFramesCollection2 framesCollection = window2.frames;
            for (int i = 0; i < framesCollection.length; i++)
            {
                // item takes its index by reference as an object, so the int is boxed into a local
                // first.
                Object frameCounter = i;
                IHTMLWindow2 singleFrame = (IHTMLWindow2)framesCollection.item(ref frameCounter);
                ParseDocument(dt, (HTMLDocumentClass)singleFrame.document);
            }
        }

        private static HTMLInputElementClass GetElementById(String id, HTMLDocumentClass doc)
        {

            // The outer document is searched first and frames only when it has no match, depth
            // first; the first match wins.
            HTMLInputElementClass elem = (HTMLInputElementClass)doc.getElementById(id);
            if (elem != null)
                return elem;


            IHTMLWindow2 window2 = (IHTMLWindow2)doc.frames;
            IHTMLFramesCollection2 framesCollection = window2.frames;
            for (int i = 0; i < framesCollection.length; i++)
            {
                Object frameCounter = i;
                IHTMLWindow2 singleFrame = (IHTMLWindow2)framesCollection.item(ref frameCounter);
                elem = GetElementById(id, (HTMLDocumentClass)singleFrame.document);
                if (elem != null)
                    return elem;


            }
            return null;
        }

        public static void FillForm(System.Data.DataTable dtData, HTMLDocumentClass doc)
        {
            // Rows are applied in table order; submit and button rows are read but match no branch
            // below, so they change nothing.
            foreach (DataRow row in dtData.Rows)
            {
                String type = row["Type"].ToString();
                String idElem = row["Id"].ToString();
                String defaultValue = row["defaultValue"].ToString();

                HTMLInputElementClass elem = null;
                // A lookup failure is shown to the user and that row is skipped; the remaining
                // rows are still tried.
                try
                {
                    elem = GetElementById(idElem, doc);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Error! Unable to fill authentication form\r\n:" + ex.Message, "Auto fill", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                if (elem == null)
                    continue;

                // Type comparisons are exact lowercase strings, matching what ParseDocument
                // stores.
                if (type == "text" || type == "password")
                {
                    elem.value = defaultValue;
                }
                else if (type == "radio" || type == "checkbox")
                {
                    elem.value = defaultValue;
                    // A form recorded before the Checked column existed leaves the box as it is.
                    if (dtData.Columns.Contains("Checked"))
                        elem.@checked = row["Checked"].Equals(true);
                }
            }
        }

        public static bool CheckForFillAuthentication(WebBrowserClass explorer)
        {
            // Any failure while reading or parsing the page, including a Document that cannot be
            // cast to HTMLDocumentClass, gives false.
            try
            {
                HTMLDocumentClass webPageDocument = (HTMLDocumentClass)explorer.Document;
                System.Data.DataTable dt = FillFormManager.GetAuthentication(webPageDocument);
                // True when the page or one of its frames has at least one input of a recorded
                // type.
                if (dt.Rows.Count > 0)
                    return true;

            }
            catch
            {
                return false;
            }
            return false;
        }
    }
}
