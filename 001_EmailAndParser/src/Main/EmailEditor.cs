using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Net.Mail;

using EmailMachine;
using EmailMachine.EmailSources;

namespace EmailAndParser.Main
{
    /// <summary>
    /// A user control with all the fields required to edit an email.
    /// </summary>
    public partial class EmailEditor : UserControl
    {
        #region CONSTRUCTORS

        /// <summary>
        /// Construct an empty email editor.
        /// </summary>
        public EmailEditor()
        {
            InitializeComponent();
        }

        #endregion // CONSTRUCTORS
        #region LOAD METHODS

        /// <summary>
        /// Load the editor with an email provided as an LINQ generated Email item from the EmailMachine library.
        /// </summary>
        /// <param name="fill_with_this_email">The email to use for the editor.</param>
        public void LoadWithEmailSourceEmail(Email fill_with_this_email)
        {
            // A null email leaves every box unchanged.
            if (fill_with_this_email == null)
                return;

            string notSpecified = "";

            // default values
            string toEmail = notSpecified;
            string fromName = notSpecified;
            string subject = notSpecified;
            string content = notSpecified;
            string ccEmail = notSpecified;
            string bccEmail = notSpecified;

            // Loads the related field pairs so the lookups below run over the stored pairs.
            fill_with_this_email.FieldValuePairs.Load();

            try
            {
                // A tag with no pair leaves its own field at the empty default; the others are still filled.
                toEmail = fill_with_this_email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == EmailMachine.Model.EMAIL_FieldTags.EmailToEmail)?.FieldValue ?? notSpecified;
                fromName = fill_with_this_email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == EmailMachine.Model.EMAIL_FieldTags.EmailFromName)?.FieldValue ?? notSpecified;
                subject = fill_with_this_email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == EmailMachine.Model.EMAIL_FieldTags.EmailSubject)?.FieldValue ?? notSpecified;
                content = fill_with_this_email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == EmailMachine.Model.EMAIL_FieldTags.EmailText)?.FieldValue ?? notSpecified;
                ccEmail = fill_with_this_email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == EmailMachine.Model.EMAIL_FieldTags.EmailCcEmail)?.FieldValue ?? notSpecified;
                bccEmail = fill_with_this_email.FieldValuePairs.FirstOrDefault(pair => pair.FieldName == EmailMachine.Model.EMAIL_FieldTags.EmailBccEmail)?.FieldValue ?? notSpecified;
            }
            catch { }

            // set text box properties
            textBox_headersToEmail.Text = toEmail;
            textBox_headersFromName.Text = fromName;
            textBox_headersSubject.Text = subject;
            textBox_headersBody.Text = content;
            textBox_headersCcEmail.Text = ccEmail;
            textBox_headersBccEmail.Text = bccEmail;
        }

        /// <summary>
        /// Load the editor with an email provided as a MailBee components .NET Library MailMessage.
        /// </summary>
        /// <param name="fill_with_this_email">The MailMessage for the editor to use.</param>
        public void LoadWithMailBeeEmail(MailBee.Mime.MailMessage fill_with_this_email)
        {
            // A null message leaves every box unchanged.
            if (fill_with_this_email == null)
                return;

            // set text box properties
            textBox_headersToEmail.Text = fill_with_this_email.To.AsString;
            textBox_headersFromName.Text = fill_with_this_email.From.AsString;
            textBox_headersSubject.Text = fill_with_this_email.Subject;
            textBox_headersBody.Text = fill_with_this_email.BodyPlainText;
            textBox_headersCcEmail.Text = fill_with_this_email.Cc.AsString;
            textBox_headersBccEmail.Text = fill_with_this_email.Bcc.AsString;
        }

        #endregion // LOAD METHODS
        #region RETRIEVE METHODS

        /// <summary>
        /// Checks if the email displayed in the editor won't throw an exception when validated by a 
        /// .NET MailMessage object, and marks fields that are problematic.
        /// </summary>
        /// <returns>True if the email is valid, false if not.</returns>
        public bool ValidateEmailFields()
        {
            MailMessage temporaryMailMessage = new MailMessage();
            List<Control> fieldsToFlash = new List<Control>();

            // attempt from email
            try 
            {
                // MailAddress throws on empty or malformed text, so an empty sender box is flagged
                // too.
                temporaryMailMessage.From = new MailAddress(textBox_headersFromName.Text);
            }
            catch (Exception) 
            {
                fieldsToFlash.Add(textBox_headersFromName);
            }

            // attempt to email
            if (textBox_headersToEmail.Text.Length > 0)
            {
                // Every character of the separator string splits the text, and empty pieces are
                // dropped, so doubled or trailing separators add no empty address.
                string[] toAddressesAsStrings = textBox_headersToEmail.Text.Split(Model.EMAIL_ADDRESS_SEPARATOR.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                foreach (string destination in toAddressesAsStrings)
                {
                    try 
                    {
                        temporaryMailMessage.To.Add(destination);
                    } 
                    catch (Exception)
                    {
                        // A box is listed once however many of its addresses fail, so it is
                        // flashed only once.
                        if (!fieldsToFlash.Exists(flagged => flagged == textBox_headersToEmail))
                            fieldsToFlash.Add(textBox_headersToEmail);
                    }
                }
            } 
            else // no To email at all
            {
                // To is required; an empty Cc or Bcc box passes the check.
                fieldsToFlash.Add(textBox_headersToEmail);
            }

            // attempt Cc email
            if (textBox_headersCcEmail.Text.Length > 0)
            {
                string[] ccAddressesAsStrings = textBox_headersCcEmail.Text.Split(Model.EMAIL_ADDRESS_SEPARATOR.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                foreach (string destination in ccAddressesAsStrings)
                {
                    try 
                    {
                        temporaryMailMessage.CC.Add(destination);
                    } 
                    catch (Exception)
                    {
                        if (!fieldsToFlash.Exists(flagged => flagged == textBox_headersCcEmail))
                            fieldsToFlash.Add(textBox_headersCcEmail);
                    }
                }
            }

            // attempt Bcc email
            if (textBox_headersBccEmail.Text.Length > 0)
            {
                string[] bccAddressesAsStrings = textBox_headersBccEmail.Text.Split(Model.EMAIL_ADDRESS_SEPARATOR.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

                foreach (string destination in bccAddressesAsStrings)
                {
                    try 
                    {
                        temporaryMailMessage.Bcc.Add(destination);
                    } 
                    catch (Exception)
                    {
                        if (!fieldsToFlash.Exists(flagged => flagged == textBox_headersBccEmail))
                            fieldsToFlash.Add(textBox_headersBccEmail);
                    }
                }
            }
            
            // attempt subject
            if (textBox_headersSubject.Text.Length == 0)
            {
                // The subject must not be empty; the body box is never checked.
                fieldsToFlash.Add(textBox_headersSubject);
            }

            // flash everything marked in red
            if (fieldsToFlash.Count > 0)
            {
                // Every flagged box is flashed before the method returns, not only the first one.
                foreach (Control toFlash in fieldsToFlash)
                {
                    string msg = "";
                    if (toFlash.Text != null)
                        msg = toFlash.Text;
                    ControlFlasher.Start(toFlash, 5, 250, System.Drawing.Color.FromArgb(243, 132, 132), msg);
                }

                return false;
            }
                

            return true;
        }

        /// <summary>
        /// Get the email as an LINQ generated EmailMachine library email.
        /// </summary>
        /// <returns>The email.</returns>
        public Email GetEmailAsEmailSourceEmail()
        {
            Email email = new Email();
            
            email.Uid = "";

            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailSubject, FieldValue = textBox_headersSubject.Text });
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailFromName, FieldValue = textBox_headersFromName.Text });
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailToEmail, FieldValue = textBox_headersToEmail.Text });
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailText, FieldValue = textBox_headersBody.Text });
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailCcEmail, FieldValue = textBox_headersCcEmail.Text });
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailBccEmail, FieldValue = textBox_headersBccEmail.Text });

            // dates to current datetime
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.ActualDate, FieldValue = DateTime.Now.ToString() });
            // Each call reads the clock separately and formats the time with the current culture,
            // so the three stamps may differ slightly and their text follows that culture.
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.EmailDateTime, FieldValue = DateTime.Now.ToString() });
            email.FieldValuePairs.Add(new FieldValuePair() { FieldName = EmailMachine.Model.EMAIL_FieldTags.RemovalDateTime, FieldValue = DateTime.Now.ToString() });

            // retrieve the EML file as byte[] from the MailBee version of the email
          
            MailBee.Mime.MailMessage fromWithEml = GetEmailAsMailBeeEmail();
            
            System.IO.MemoryStream mystream = new System.IO.MemoryStream();
            
            fromWithEml.SaveMessage(mystream);
            
            // ToArray copies the whole stream content whatever its current position, so no rewind
            // is needed after saving.
            email.EmlFile = mystream.ToArray();

            return email;
        }

        /// <summary>
        /// Get the email as a MailBee components .NET library MailMessage.
        /// </summary>
        /// <returns>The email.</returns>
        public MailBee.Mime.MailMessage GetEmailAsMailBeeEmail()
        {
            MailBee.Mime.MailMessage mailMessageComposition = new MailBee.Mime.MailMessage();

            mailMessageComposition.From = MailBee.Mime.EmailAddress.Parse(textBox_headersFromName.Text);
            mailMessageComposition.To = MailBee.Mime.EmailAddressCollection.Parse(textBox_headersToEmail.Text);
            mailMessageComposition.Subject = textBox_headersSubject.Text;
            mailMessageComposition.Cc = MailBee.Mime.EmailAddressCollection.Parse(textBox_headersCcEmail.Text);
            mailMessageComposition.Bcc = MailBee.Mime.EmailAddressCollection.Parse(textBox_headersBccEmail.Text);
            mailMessageComposition.BodyPlainText = textBox_headersBody.Text;

            return mailMessageComposition;
        }

        private void textBox_headersFromName_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion // RETRIEVE METHODS
    }
}
