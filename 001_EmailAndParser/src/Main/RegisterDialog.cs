using System;
using System.Drawing;
using System.Windows.Forms;
using EmailMachine;

namespace EmailAndParser.Main
{
	/// <summary>
	/// Shows the licence status and the days left, and takes a key: State stores it and checks
	/// it, and the dialog says whether it was accepted.
	/// </summary>
	public class RegisterDialog : Form
	{
		private Label lbl_status = new Label();
		private Label lbl_key = new Label();
		private TextBox txt_key = new TextBox();
		private Label lbl_result = new Label();
		private Button btn_register = new Button();
		private Button btn_close = new Button();

		public RegisterDialog(State.LicenseStatusEnum status, int days)
		{
			Text = "Register";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(440, 200);

			lbl_status.SetBounds(12, 12, 416, 34);
			lbl_key.SetBounds(12, 52, 416, 18);
			lbl_key.Text = "Licence key";
			txt_key.Multiline = true;
			txt_key.SetBounds(12, 72, 416, 50);
			lbl_result.SetBounds(12, 128, 416, 34);
			btn_register.SetBounds(272, 166, 75, 25);
			btn_register.Text = "Register";
			btn_register.Click += new EventHandler(btn_register_Click);
			btn_close.SetBounds(353, 166, 75, 25);
			btn_close.Text = "Close";
			btn_close.DialogResult = DialogResult.Cancel;
			CancelButton = btn_close;
			Controls.AddRange(new Control[] { lbl_status, lbl_key, txt_key, lbl_result, btn_register, btn_close });

			ShowStatus(status, days);
		}

		private void ShowStatus(State.LicenseStatusEnum status, int days)
		{
			if (status == State.LicenseStatusEnum.Licensed)
				lbl_status.Text = "Licensed.";
			else if (status == State.LicenseStatusEnum.DemoMode)
				lbl_status.Text = "Trial version: " + days + (days == 1 ? " day" : " days") + " left.";
			else
				lbl_status.Text = "The trial period has ended or the licence is not valid. Register a key to go on.";
		}

		private void btn_register_Click(object sender, EventArgs e)
		{
			if (State.RegisterLicenseKey(txt_key.Text.Trim()))
				lbl_result.Text = "The key has been registered.";
			else
				lbl_result.Text = "The key has been stored, but it is not a valid licence key: it was refused.";
			ShowStatus(State.GetLicenseStatus(), State.GetDaysLeft());
		}
	}
}
