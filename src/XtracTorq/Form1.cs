/*
 * Opening page of a four-page sequence: a maximized window with a stretched background image and
 * one Next button that opens Form2 and hides itself. Closing Form2 also closes this hidden form,
 * which ends the message loop started on it.
 */
namespace XtracTorq
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class Form1 : Form
	{
		private IContainer components;

		public Form1()
		{
			// Runs first so that ClientSize is already 1370x749 when the button position below is
			// computed.
			InitializeComponent();

			Icon = new Icon("Assets/icon.ico");
			
			
			Text = "XtracTorq";
			
			this.WindowState = FormWindowState.Maximized;
			

			
			this.BackgroundImage = Image.FromFile("Assets/1.png");
			this.BackgroundImageLayout = ImageLayout.Stretch;

			
			Panel panel = new Panel();
			panel.Dock = DockStyle.Top;
			panel.Height = 50;
			panel.BackColor = Color.Black;
			

			
			Button nextButton = new Button();
			nextButton.Text = "Next";
			nextButton.Font = new Font("Arial", 14, FontStyle.Bold);
			nextButton.BackColor = Color.FromArgb(180, 50, 50);
			nextButton.ForeColor = Color.White;
			nextButton.Size = new Size(200, 50);
			nextButton.FlatStyle = FlatStyle.Flat;
			nextButton.FlatAppearance.BorderSize = 2;
			nextButton.FlatAppearance.BorderColor = Color.Black;

			

			
			// y comes from the current client height, e.g. 749 - 100 = 649, and the bottom anchor
			// keeps that gap as the window grows.
			nextButton.Location = new Point(50, ClientSize.Height - 100);
			nextButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

			nextButton.Click += (sender, e) =>
			{
				Form2 page2 = new Form2();
				page2.FormClosed += (s, args) => this.Close();
				page2.Show();
				this.Hide();
			};

			Controls.Add(nextButton);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			SuspendLayout();
			AutoScaleDimensions = new SizeF(6f, 13f);
			AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.RosyBrown;
			ClientSize = new Size(1370, 749);
			Name = "Form1";
			Text = "XtracTorq";
			ResumeLayout(false);
		}
	}
}
