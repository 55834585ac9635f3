/*
 * Edits one email parser in a modal form. The constructor fills the "apply to" combo with every
 * email source from State and its filters, then loads the given parser's name, id, target and
 * type-specific settings. The parser-type combo decides which of three config panels is shown. Its
 * display strings also decide whose Save builds the result. OK builds a new parser from the form
 * and stores it in resulting_email_parser for the caller. The preview button builds the same
 * object without closing, and the test email is kept in State.testing_parameters between openings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using EmailMachine;
using EmailMachine.EmailSources;
using EmailMachine.EmailParsers;
using System.Diagnostics;
using System.IO;

namespace EmailAndParser.EmailParsers
{
    public partial class EmailParserDialog : Form
    {
        /// <summary>
        /// Set only by buttonOK_Click, just before DialogResult becomes OK, so the caller should
        /// read it only after ShowDialog returns OK.
        /// </summary>
        public EmailParserBase resulting_email_parser;

        public EmailParserDialog(EmailParserBase email_parser_being_modified)
        {
            this.InitializeComponent();

            // With null, the dialog keeps the designer defaults: the target combo stays empty and
            // ID_Label keeps its placeholder text.
            if (email_parser_being_modified == null)
            {
                return;
            }

            // Must run before loading, so the stored target id can find its matching combo item.
            this.AddEmailSourcesAndFiltersToComobox();
            this.LoadGivenEmailParserIntoTheDialog(email_parser_being_modified);
        }

        /// <summary>
        /// Builds a flat list where each source item is followed by two items per filter. The list
        /// is flat, but the larger margin_left makes the filter items look nested.
        /// </summary>
        private void AddEmailSourcesAndFiltersToComobox()
        {
            foreach (EmailSourceBase current_email_source in State.email_sources)
            {
                var source_item = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
                source_item.text = "Email account: " + current_email_source.email_address;
                source_item.icon_16x16 = this.imageList1.Images[0];
                source_item.margin_left = 2;
                source_item.value = current_email_source.id;
                this.iconComboBox1.Items.Add(source_item);

                // Keeps only filters whose source id equals the current source's id, so a filter
                // held in a source's list but pointing elsewhere is left out.
                List<EmailFilter>
                    email_filters = current_email_source.email_filters.FindAll(
                        filter =>
                            filter.filters_email_from_the_email_source_id
                                == current_email_source.id);

                foreach (var email_filter in email_filters)
                {
                    var apply_filter_item = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
                    apply_filter_item.text = "Email filter (apply) : " + email_filter.name;
                    // Index 12 falls just after "Email filter", so 11 characters bold " (apply) :
                    // ".
                    apply_filter_item.text_range_bold_start = 12;
                    apply_filter_item.text_range_bold_length = 11;
                    apply_filter_item.margin_left = 23;
                    apply_filter_item.icon_16x16 = this.imageList1.Images[1];
                    apply_filter_item.value = email_filter.id;
                    this.iconComboBox1.Items.Add(apply_filter_item);

                    var skip_filter_item = new EmailAndParser.Main.IconComboBox.IconComboBoxItem();
                    skip_filter_item.text = "Email filter (do not apply) : " + email_filter.name;
                    skip_filter_item.margin_left = 23;
                    skip_filter_item.text_range_bold_start = 12;
                    // From the same index, 15 characters bold " (do not apply)".
                    skip_filter_item.text_range_bold_length = 15;
                    skip_filter_item.icon_16x16 = this.imageList1.Images[1];
                    // The sign carries the choice. For example, a filter with id 7 gives value 7
                    // for "apply" and -7 for "do not apply", so one int field holds the target and
                    // the mode.
                    skip_filter_item.value = email_filter.id * -1;
                    this.iconComboBox1.Items.Add(skip_filter_item);
                }
            }
        }

        private void LoadGivenEmailParserIntoTheDialog(EmailParserBase email_parser_being_modified)
        {
            this.textBoxName.Text = email_parser_being_modified.name;

            // Selects whichever combo item has this value: a source id, a positive filter id or a
            // negated one.
            this.iconComboBox1.SelectedValue
                = email_parser_being_modified.applied_to_emails_from_emailsource_or_filter_id;

            // The hidden label is the only place the id is kept until
            // GetEmailParserAfterClosingTheDialog parses it back.
            this.ID_Label.Text = email_parser_being_modified.id.ToString();
            var msg = new MailBee.Mime.MailMessage();
            // The test email is shared state, so it is the one last saved by a preview, not one
            // tied to this parser.
            msg.LoadMessage(State.testing_parameters.email);
            this.emailEditor1.LoadWithMailBeeEmail(msg);

            // Compares exact runtime types, so a subclass of one of these parser types matches
            // none of the branches and leaves the type combo unchanged.
            Type parser_type = email_parser_being_modified.GetType();
            if (parser_type == typeof(EmailParserEmpty))
            {
                // Turns an empty parser into no selection, which shows the "choose a type" arrow
                // and hint instead of a panel.
                this.comboBoxParserType.SelectedItem = null;
            }
            else if (parser_type == typeof(EmailParserSimple))
            {
                this.comboBoxParserType.SelectedItem = this.comboBoxParserType.Items[0];
                this.simpleEmailParserConfig1
                    .LoadEmailParser(email_parser_being_modified as EmailParserSimple);
            }
            else if (parser_type == typeof(EmailParserExpMatch))
            {
                this.comboBoxParserType.SelectedItem = this.comboBoxParserType.Items[1];
                this.expMatchEmailParserConfig1
                    .LoadEmailParser(email_parser_being_modified as EmailParserExpMatch);
            }
            else if (parser_type == typeof(EmailParserScript))
            {
                this.comboBoxParserType.SelectedItem = this.comboBoxParserType.Items[2];
                this.scriptEmailParserConfig1
                    .LoadEmailParser(email_parser_being_modified as EmailParserScript);
            }

            // Setting SelectedItem to the value it already has, such as null on a fresh form, does
            // not raise SelectedIndexChanged. The direct call makes sure the panels always match
            // the loaded type.
            this.comboBoxParserType_SelectedIndexChanged(null, null);
        }

        /// <summary>
        /// Returns a new parser object built from the current form state. It is used both for OK
        /// and for the preview, so the preview reflects edits that have not been saved.
        /// </summary>
        private EmailParserBase GetEmailParserAfterClosingTheDialog()
        {
            EmailParserBase resulting_email_parser;
            if (comboBoxParserType.SelectedItem != null)
            {
                // The case strings must match the designer's combo items word for word. Any other
                // text falls to the default branch and produces an empty parser.
                switch (comboBoxParserType.SelectedItem.ToString())
                {
                    case "Simple Parser":
                        resulting_email_parser = this.simpleEmailParserConfig1.Save();
                        break;

                    case "Expression Matching Parser":
                        resulting_email_parser = this.expMatchEmailParserConfig1.Save();
                        break;

                    case "Script-Based Parser":
                        resulting_email_parser = this.scriptEmailParserConfig1.Save();
                        break;

                    default:

                        resulting_email_parser = new EmailParserEmpty();
                        break;
                }

            }
            else
            {
                resulting_email_parser = new EmailParserEmpty();
            }

            // Precondition: ID_Label holds the number written during loading. Int32.Parse throws
            // FormatException on any other text.
            resulting_email_parser.id = Int32.Parse(ID_Label.Text);
            resulting_email_parser.name = this.textBoxName.Text;
            // Carries the combo's signed value as it stands, so the "do not apply" mode survives
            // as a negative id.
            resulting_email_parser.applied_to_emails_from_emailsource_or_filter_id = this.iconComboBox1.SelectedValue;

            MailBee.Mime.MailMessage modified_email = this.emailEditor1.GetEmailAsMailBeeEmail();
            var ms = new MemoryStream();
            modified_email.SaveMessage(ms);

            return resulting_email_parser;
        }

        private EmailParserEmpty SaveAnEmptyEmailParser()
        {
            EmailParserEmpty resulting_email_parser;
            resulting_email_parser = new EmailParserEmpty();

            return resulting_email_parser;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Builds the result before closing, while the config panels still hold the user's
            // edits.
            this.resulting_email_parser = this.GetEmailParserAfterClosingTheDialog();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Shows exactly one config panel for a known type. With no selection or an unknown string,
        /// it hides all three and shows the arrow and hint instead.
        /// </summary>
        private void comboBoxParserType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBoxParserType.SelectedItem != null)
            {
                switch (comboBoxParserType.SelectedItem.ToString())
                {
                    case "Simple Parser":
                        this.expMatchEmailParserConfig1.Visible = false;
                        this.scriptEmailParserConfig1.Visible = false;
                        this.simpleEmailParserConfig1.Visible = true;
                        this.pictureBoxArrow.Visible = false;
                        this.label2.Visible = false;
                        break;

                    case "Expression Matching Parser":
                        this.expMatchEmailParserConfig1.Visible = true;
                        this.scriptEmailParserConfig1.Visible = false;
                        this.simpleEmailParserConfig1.Visible = false;
                        this.pictureBoxArrow.Visible = false;
                        this.label2.Visible = false;
                        break;

                    case "Script-Based Parser":
                        this.expMatchEmailParserConfig1.Visible = false;
                        this.scriptEmailParserConfig1.Visible = true;
                        this.simpleEmailParserConfig1.Visible = false;
                        this.pictureBoxArrow.Visible = false;
                        this.label2.Visible = false;
                        break;

                    default:

                        this.expMatchEmailParserConfig1.Visible = false;
                        this.scriptEmailParserConfig1.Visible = false;
                        this.simpleEmailParserConfig1.Visible = false;
                        this.pictureBoxArrow.Visible = true;
                        this.label2.Visible = true;
                        break;
                }
            }
            else
            {
                this.expMatchEmailParserConfig1.Visible = false;
                this.scriptEmailParserConfig1.Visible = false;
                this.simpleEmailParserConfig1.Visible = false;
                this.pictureBoxArrow.Visible = true;
                this.label2.Visible = true;
            }
        }

        private void buttonShowPreviewResult_Click(object sender, EventArgs e)
        {
            // Reads the edited test email and builds the parser the same way OK does, without
            // closing this dialog.
            EmailMachine.EmailSources.Email email = this.emailEditor1.GetEmailAsEmailSourceEmail();
            EmailParserBase email_parser = this.GetEmailParserAfterClosingTheDialog();
            // Writes the edited email back to shared state, so the next dialog opened starts from
            // this test email.
            State.testing_parameters.email = this.emailEditor1.GetEmailAsEmailSourceEmail().EmlFile;
            TestEmailParserDialog test_dialog = new TestEmailParserDialog(email_parser, email);
            // Modal with this form as owner, so the parser dialog is blocked until the test dialog
            // closes.
            test_dialog.ShowDialog(this);
        }

        private void linkLabel_highlighting_forum_link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(@"http://forum.example/syntax-highlighting-for-expression-based-parser");
        }
    }
}
