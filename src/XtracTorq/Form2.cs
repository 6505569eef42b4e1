/*
 * Second page, with the same maximized background layout as Form1 and a Next button in the
 * top-right corner that opens Form3. The same hide-then-chain-close pattern applies.
 */
namespace XtracTorq
{
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	public class Form2 : Form
	{
		private IContainer components;

		public Form2()
		{
			Icon = new Icon("Assets/icon.ico");
			
			InitializeComponent();
			Text = "XtracTorq";
			
			this.WindowState = FormWindowState.Maximized;
			
			
			this.BackgroundImage = Image.FromFile("Assets/2.png");
			this.BackgroundImageLayout = ImageLayout.Stretch;
			

			
			Panel panel = new Panel();
			panel.Dock = DockStyle.Top;
			panel.Height = 50;
			panel.BackColor = Color.Black;
			

			
			Button buttonPage3 = new Button();
			buttonPage3.Text = "Next";
			buttonPage3.Font = new Font("Arial", 14, FontStyle.Bold);
			buttonPage3.BackColor = Color.FromArgb(180, 50, 50);
			buttonPage3.ForeColor = Color.White;
			buttonPage3.Size = new Size(200, 50);
			buttonPage3.FlatStyle = FlatStyle.Flat;
			buttonPage3.FlatAppearance.BorderSize = 2;
			buttonPage3.FlatAppearance.BorderColor = Color.Black;

			
			// x comes from the client width, e.g. 1370 - 250 = 1120, which leaves 50 px to the
			// right of the 200-px button; the top-right anchor keeps that margin once maximized.
			buttonPage3.Location = new Point(ClientSize.Width - 250, 150);
			buttonPage3.Anchor = AnchorStyles.Top | AnchorStyles.Right;

			buttonPage3.Click += (sender, e) =>
			{
				Form3 page3 = new Form3();
				// Hide keeps this form alive. Closing Form3 closes it, and its own closing then
				// fires Form1's handler in turn.
				page3.FormClosed += (s, args) => this.Close();
				page3.Show();
				this.Hide();
			};

			Controls.Add(buttonPage3);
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
			Name = "Form2";
			Text = "XtracTorq";
			ResumeLayout(false);
		}
	}
}
