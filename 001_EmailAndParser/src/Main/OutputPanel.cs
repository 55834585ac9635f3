/*
 * Shows the program's log as HTML in an embedded browser control, adding one block per message to
 * the end of the page and scrolling to it. ShowMessage is the entry point: it filters by the saved
 * detail level, moves calls onto the UI thread, decides whether to show a time stamp and appends
 * what newMessageElement builds. newMessageElement picks the layout by message type, using
 * RenderTable for name/value tables and GetEmailAttributes for an email summary.
 * last_time_displayed is shared by ShowMessage and Clear and controls time stamps. The context
 * menu offers copy, copy-all and Clear, and link navigation is sent out of the control.
 */
using EmailMachine;
using EmailMachine.EmailSources;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Windows.Forms;
using MessageType = EmailMachine.OutputHandler.MessageType;

namespace EmailAndParser.Main
{
    public class OutputPanel : UserControl
    {
        private IContainer components;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem clearToolStripMenuItem;
        private WebBrowser browser;
        private Button stick_to_bottom_button;
        private Label version_label;

        /// <summary>
        /// Indent level for message cells: each level adds 15px to the width in every message
        /// cell's style, so level 2 gives "width:30px;".
        /// </summary>
        public int indentation = 0;

        /// <summary>
        /// Time of the last message shown with a time stamp; MinValue makes the next message get
        /// one.
        /// </summary>
        DateTime last_time_displayed = DateTime.MinValue;
        /// <summary>
        /// Starts true while the intro page is shown; only Clear sets it to false.
        /// </summary>
        public bool showing_welcome_message = true;

        public OutputPanel()
        {
            InitializeComponent();

            // The intro resource carries an @IMAGELOCATION placeholder, which is replaced by a
            // file URI for the icon under the application's startup folder.
            string intro = Properties.Resources.intro;
            Uri email_machine_icon = new Uri(String.Format("file://{0}/Resources/email_machine_icon.png", Application.StartupPath));
            intro = intro.Replace("@IMAGELOCATION", email_machine_icon.ToString());
            browser.DocumentText = intro;

            version_label.Text = "Version " + this.GetType().Assembly.GetName().Version.Major.ToString() + "." + this.GetType().Assembly.GetName().Version.Minor.ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.clearToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.browser = new System.Windows.Forms.WebBrowser();
            this.stick_to_bottom_button = new System.Windows.Forms.Button();
            this.version_label = new System.Windows.Forms.Label();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copyToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator1,
            this.clearToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(123, 76);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.selectAllToolStripMenuItem.Text = "Copy All";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(119, 6);
            // 
            // clearToolStripMenuItem
            // 
            this.clearToolStripMenuItem.Name = "clearToolStripMenuItem";
            this.clearToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.clearToolStripMenuItem.Text = "Clear";
            this.clearToolStripMenuItem.Click += new System.EventHandler(this.clearToolStripMenuItem_Click);
            // 
            // browser
            // 
            this.browser.AllowWebBrowserDrop = false;
            this.browser.ContextMenuStrip = this.contextMenuStrip1;
            this.browser.Dock = DockStyle.Fill;
            this.browser.IsWebBrowserContextMenuEnabled = false;
            this.browser.Location = new System.Drawing.Point(0, 0);
            this.browser.MinimumSize = new System.Drawing.Size(20, 20);
            this.browser.Name = "browser";
            this.browser.Size = new System.Drawing.Size(360, 357);
            this.browser.TabIndex = 1;
            this.browser.WebBrowserShortcutsEnabled = false;
            this.browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browser_DocumentCompleted);
            this.browser.Navigating += new WebBrowserNavigatingEventHandler(browser_Navigating);
            // 
            // stick_to_bottom_button
            // 
            this.stick_to_bottom_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.stick_to_bottom_button.Image = global::EmailAndParser.Properties.Resources.stick_down1;
            this.stick_to_bottom_button.Location = new System.Drawing.Point(319, 339);
            this.stick_to_bottom_button.Name = "stick_to_bottom_button";
            this.stick_to_bottom_button.Size = new System.Drawing.Size(24, 16);
            this.stick_to_bottom_button.TabIndex = 2;
            this.stick_to_bottom_button.UseVisualStyleBackColor = true;
            this.stick_to_bottom_button.Visible = false;
            // 
            // version_label
            // 
            this.version_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.version_label.AutoSize = true;
            this.version_label.BackColor = System.Drawing.Color.White;
            this.version_label.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);
            this.version_label.ForeColor = System.Drawing.Color.Gray;
            this.version_label.Location = new System.Drawing.Point(266, 339);
            this.version_label.Name = "version_label";
            this.version_label.Size = new System.Drawing.Size(64, 13);
            this.version_label.TabIndex = 3;
            this.version_label.Text = "clickshere";
            // 
            // OutputPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.version_label);
            this.Controls.Add(this.stick_to_bottom_button);
            this.Controls.Add(this.browser);
            this.Name = "OutputPanel";
            this.Size = new System.Drawing.Size(360, 357);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        /// <summary>
        /// Replaces the page with the blank resource and pads it with three line breaks. Resetting
        /// last_time_displayed makes the next message carry a time stamp again.
        /// </summary>
        public void Clear()
        {
            last_time_displayed = DateTime.MinValue;
            browser.DocumentText = EmailAndParser.Properties.Resources.blank;

            var div0 = browser.Document.CreateElement("<br>");
            browser.Document.Body.AppendChild(div0);

            var div1 = browser.Document.CreateElement("<br>");
            browser.Document.Body.AppendChild(div1);

            var div3 = browser.Document.CreateElement("<br>");
            browser.Document.Body.AppendChild(div3);

            // The version label stays hidden from here on, as nothing in this class shows it
            // again.
            version_label.Visible = false;
            showing_welcome_message = false;
        }

        /// <summary>
        /// Same parameters as ShowMessage, so Invoke can re-enter it on the UI thread with the same
        /// arguments.
        /// </summary>
        private delegate void ShowMessageDelegate(string text, MessageType message_type = MessageType.general, NameValueCollection table = null, Email email_to_show = null);

        public void ShowMessage(string message, MessageType message_type = MessageType.general, NameValueCollection table = null, Email email_to_show = null)
        {
            // A message goes on only when the preference check returns true for its type;
            // otherwise nothing is added.
            if (!State.saved_preferences.IsThisMessageBelowDetailLevel(message_type))
                return;

            // if we're called from elsewhere, deal
            if (this.InvokeRequired)
            {
                // The browser's document may only be touched on the UI thread, so a call from
                // another thread is re-run there through Invoke, which waits for it to finish.
                var d = new ShowMessageDelegate(ShowMessage);
                browser.Invoke(d, message, message_type, table, email_to_show);
                return;
            }

            try
            {
                // sometimes a message will "take over" the screen, and do so until the first new communication comes in
                // build some elements for this

                if (message_type == MessageType.email_body)
                {
                    // Three empty divs and a 26px div go in ahead of the email block, adding space
                    // above it.
                    browser.Document.Body.AppendChild(browser.Document.CreateElement("div"));
                    browser.Document.Body.AppendChild(browser.Document.CreateElement("div"));
                    browser.Document.Body.AppendChild(browser.Document.CreateElement("div"));

                    var doing_work_element = browser.Document.CreateElement("div");
                    doing_work_element.Style = "font-size:26px;";

                    browser.Document.Body.AppendChild(doing_work_element);
                }

                // The ten seconds count from the last stamped message, not the last message:
                // stamped at 12:00:00, messages at :04 and :09 get no stamp, and one at :11 gets a
                // new stamp.
                if ((DateTime.Now.Subtract(last_time_displayed) < new TimeSpan(0, 0, 10)))
                {
                    var el = newMessageElement("", text: message, message_type: message_type, table: table, email_to_show: email_to_show);
                    browser.Document.Body.AppendChild(el);
                }
                else
                {
                    // Adds an extra row with a clock time in AM/PM form and no text when the day
                    // of year differs from the last stamped message. The empty text goes through
                    // newMessageElement's default branch as an empty cell.
                    if (last_time_displayed.DayOfYear != DateTime.Now.DayOfYear) 
                    {
                        string time = string.Format("{0:h:mm:ss tt}", DateTime.Now);

                        var div1 = newMessageElement(time, "");
                        browser.Document.Body.AppendChild(div1);
                    }

                    string time_stamp = string.Format("{0:h:mm:ss}", DateTime.Now);

                    var new_message_element = newMessageElement(time_stamp, text: message, message_type: message_type, table: table, email_to_show: email_to_show);
                    browser.Document.Body.AppendChild(new_message_element);

                    // Only stamped messages update this, which is why the ten-second window does
                    // not slide.
                    last_time_displayed = DateTime.Now;
                }

                // Scrolls to the full body height, so the newest message is in view.
                browser.Document.Window.ScrollTo(0, browser.Document.Body.ScrollRectangle.Height);
            }
            catch { }
        }


        /// <summary>
        /// Wraps a one-row table in a div: a fixed 72px time cell and a message cell whose content
        /// and style depend on the message type. Text is HTML-encoded before it goes into the page.
        /// </summary>
        private HtmlElement newMessageElement(string time, string text, MessageType message_type = MessageType.general, NameValueCollection table = null, Email email_to_show = null)
        {
            var whole_wrapper = browser.Document.CreateElement("div");

            // tables for all
            var time_table = browser.Document.CreateElement("table");
            var time_row = browser.Document.CreateElement("tr");
            var time_data_cell = browser.Document.CreateElement("td");
            var message_cell = browser.Document.CreateElement("td");

            // Every branch below appends this style, so indentation affects each message type.
            string table_style = "width:" + (indentation * 15).ToString() + "px;";

            whole_wrapper.Style = "padding: 4px 8px 4px 8px";
            time_data_cell.Style = "padding-right: 5px; white-space: nowrap; vertical-align: top;width:72px;max-width:72px;min-width:72px;";

            time_row.AppendChild(time_data_cell);
            time_row.AppendChild(message_cell);
            time_table.AppendChild(time_row);

            time_data_cell.InnerHtml = time;

            if(message_type == MessageType.title)
            {
                message_cell.InnerHtml = "<br>" + WebUtility.HtmlEncode(text);
                message_cell.Style = "text-align:left; font-weight:normal; " + table_style;

                whole_wrapper.AppendChild(time_table);
            }
            else if(message_type == MessageType.email_x_of_y)
            { 
                message_cell.InnerHtml = WebUtility.HtmlEncode(text);
                // table_style comes after the 600px width in the same style string, so its width
                // is the one that applies.
                message_cell.Style = "white-space:nowrap; overflow-y:hidden; white-space:normal; font-size:12px; width: 600px; overflow-x: auto;" + table_style;

                whole_wrapper.AppendChild(time_table);
            }
            else if(message_type == MessageType.email_body)
            {
                // With no email, the table is never attached and an empty div is returned.
                if (email_to_show != null)
                {
                    Uri copy_icon = new Uri(String.Format("file://{0}/Resources/copy_tiny.png", Application.StartupPath));

                    // The copy icon's onclick calls window.external.CopyHtmlToClipboard with the
                    // message text. The text is escaped for a JavaScript string first and then
                    // HTML-encoded, because it sits inside a quoted attribute.
                    message_cell.InnerHtml = message_cell.InnerHtml + "</div></div><div style='position:absolute;'><img src='" + copy_icon.ToString() + "' onclick=\"window.external.CopyHtmlToClipboard('" + WebUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(text)) + "')\"></img></div><div style='" + table_style + "'>";

                    message_cell.InnerHtml += GetEmailAttributes(email_to_show);
                    message_cell.Style = table_style;

                    whole_wrapper.AppendChild(time_table);
                }
            }
            else if (message_type == MessageType.table_extracted_fields)
            {
                // With a null table, an empty wrapper div is returned.
                if (table != null)
                {
                    var tab = RenderTable(table);
                    message_cell.AppendChild(tab);

                    message_cell.Style = table_style;
                    whole_wrapper.AppendChild(time_table);
                }
            }
            else if(message_type == MessageType.start_and_finished)
            {
                message_cell.InnerHtml = "<br>" + WebUtility.HtmlEncode(text);
                message_cell.Style = "text-align:left; font-weight:normal; " + table_style;

                whole_wrapper.AppendChild(time_table);
            }
            else  // info
            {
                // Covers general and any other type not matched above: encoded text with only the
                // indentation width.
                message_cell.InnerHtml = WebUtility.HtmlEncode(text);
                message_cell.Style = table_style;

                whole_wrapper.AppendChild(time_table);
            }

            return whole_wrapper;

        }

        /// <summary>
        /// Builds a bold Name/Value header row, then one row per value, so a key holding three
        /// values gives three rows with the same name.
        /// </summary>
        public HtmlElement RenderTable(NameValueCollection table)
        {
            var wrapper = browser.Document.CreateElement("div");
            var table_element = browser.Document.CreateElement("table");

            wrapper.Style = "line-height:1.2; text-overflow: ellipsis; white-space: nowrap; overflow: hidden; padding-left: 2px; width: 360px; max-width: 360px;";

            var tr = browser.Document.CreateElement("tr");
            var td1 = browser.Document.CreateElement("td");
            var td2 = browser.Document.CreateElement("td");

            td1.Style = "text-overflow: ellipsis; white-space: nowrap; overflow: hidden; text-align: right; font-size: 18px; width:200px; max-width:200px;";
            td2.Style = "text-overflow: ellipsis; white-space: nowrap; overflow: hidden; text-align: right; font-size: 18px; width:200px; max-width:200px;";

            td1.InnerHtml = "<b>Name";
            td2.InnerHtml = "<b>Value";

            tr.AppendChild(td1);
            tr.AppendChild(td2);

            table_element.AppendChild(tr);

            foreach (string key in table)
            {
                for (int i = 0; i < table.GetValues(key).Count(); i++)
                {
                    var tr2 = browser.Document.CreateElement("tr");
                    var td1_2 = browser.Document.CreateElement("td");
                    var td2_2 = browser.Document.CreateElement("td");

                    td1_2.Style = "text-overflow: ellipsis; white-space: nowrap; overflow: hidden; text-align: right; width:200px; max-width:200px;";
                    td2_2.Style = "text-overflow: ellipsis; white-space: nowrap; overflow: hidden; text-align: right; width:200px; max-width:200px;";

                    td1_2.InnerHtml = WebUtility.HtmlEncode(key);

                    string next;

                    // Values over 100 characters are cut to the first 100 plus " ...", so a
                    // 150-character value shows 100 characters. An empty value shows "[blank]" so
                    // the row does not look missing.
                    if (table.GetValues(key)[i].Length > 100)
                        next = table.GetValues(key)[i].Substring(0, 100) + " ...";
                    else if(table.GetValues(key)[i].Length == 0)
                        next = "[blank]";
                    else
                        next = table.GetValues(key)[i];

                    td2_2.InnerHtml = WebUtility.HtmlEncode(next);

                    tr2.AppendChild(td1_2);
                    tr2.AppendChild(td2_2);

                    table_element.AppendChild(tr2);
                }
            }

            wrapper.AppendChild(table_element);

            return wrapper;
        }

        /// <summary>
        /// Returns an HTML table of sent date, sender, subject and plain-text body taken from the
        /// email's field pairs. A missing field, or any exception while loading, leaves that value
        /// empty.
        /// </summary>
        string GetEmailAttributes(Email email_to_show)
        {
            string email_attributes = "";
            
            string sent_date = "";
            string from = "";
            string subject = "";
            string body = "";

            try
            {
                email_to_show.FieldValuePairs.Load();

                // Takes the first pair with each field name; a missing pair falls back to an empty
                // string.
                sent_date = email_to_show.FieldValuePairs.FirstOrDefault(x => x.FieldName == "date_received_original")?.FieldValue ?? "";
                from = email_to_show.FieldValuePairs.FirstOrDefault(x => x.FieldName == "from")?.FieldValue ?? "";
                subject = email_to_show.FieldValuePairs.FirstOrDefault(x => x.FieldName == "subject")?.FieldValue ?? "";

                // Long values are cut (subject at 1000 characters, body at 5000) and marked with
                // "...".
                if (subject.Length > 1000)
                    subject = subject.Substring(0, 1000) + "...";

                body = email_to_show.FieldValuePairs.FirstOrDefault(x => x.FieldName == "body_plain_text")?.FieldValue ?? "";

                if (body.Length > 5000)
                    body = body.Substring(0, 5000) + "...";
            }
            catch { }

            email_attributes = "<table><tr><td style='height: 15px; font-size: 12px; width: 84px; white-space: nowrap'><b>Sent Date:</b></td><td>" + WebUtility.HtmlEncode(sent_date) + "</td></tr>";
            email_attributes += "<tr><td style='height: 15px; font-size: 12px; white-space: nowrap'><b>From:</b></td><td>" + WebUtility.HtmlEncode(from) + "</td></tr>";
            email_attributes += "<tr><td style='height: 15px; font-size: 12px; white-space: nowrap'><b>Subject:</b></td><td>" + WebUtility.HtmlEncode(subject) + "</td></tr>";
            // The body is encoded first and only then are its newlines turned into <br>, so those
            // tags are the only markup added; carriage returns are dropped.
            email_attributes += "<tr><td style='height: 15px; font-size: 12px; white-space: nowrap' colspan='2'><hr style='color:#999399;'><span><b>Body:</b></span><div><br>" + WebUtility.HtmlEncode(body).Replace("\n","<br>").Replace("\r","") + "<br></td></tr>";

            return email_attributes;
        }

        /// <summary>
        /// Turns apostrophes into spaces and writes each character above 127 as a decimal entity,
        /// so "é" (233) becomes "&amp;#233;".
        /// </summary>
        string HTMLEntityEncode(string s)
        {
            string r = s.Replace('\'', ' ');

            StringBuilder sb = new StringBuilder();
            foreach (char c in r)
            {
                if (c > 127)
                {
                    // This character is too big for ASCII
                    string encodedValue = "&#" + Convert.ToUInt32(c) + ";";
                    sb.Append(encodedValue);
                }
                else
                    sb.Append(c);
            }

            return sb.ToString();
        }
        void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copies the current selection in the page to the clipboard.
            browser.Document.ExecCommand("Copy", true, null);
        }
        void clearToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Clear();
        }
        void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Selects the whole document and copies it, leaving everything selected afterwards.
            browser.Document.ExecCommand("SelectAll", false, null);
            browser.Document.ExecCommand("Copy", false, null);
        }
        void browser_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            Process.Start(e.LinkText);
        }
        void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Waits until the browser is idle and fully loaded before attaching the scroll handler
            // to the page's window.
            if (browser.IsBusy == false)
            {
                if (browser.ReadyState == WebBrowserReadyState.Complete)
                {
                    browser.Document.Window.AttachEventHandler("onscroll", OnEditorScroll);
                }
            }
        }
        void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
        {
            // Setting DocumentText loads about:blank, so that navigation must be allowed or no
            // content would appear.
            if (e.Url.ToString().Equals("about:blank"))
                return;

            // Every other navigation is cancelled, so the panel keeps its log page.
            e.Cancel = true;
            // Only web addresses are handed to the shell; a file path or any other address is not opened.
            if (e.Url.Scheme == Uri.UriSchemeHttp || e.Url.Scheme == Uri.UriSchemeHttps)
                Process.Start(e.Url.ToString());
        }
        /// <summary>
        /// Receives the scroll events of the page's window, attached once a document has finished
        /// loading.
        /// </summary>
        void OnEditorScroll(object sender, EventArgs e)
        {
        }
    }
}
