/*
 * Final page: a maximized window with a stretched background and one Exit button fixed to the
 * bottom-right corner that ends the whole application.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace XtracTorq
{
    public class Form4 : Form
    {
        private Button exitButton;
        private System.ComponentModel.IContainer components = null;

        public Form4()
        {
            Text = "XtracTorq";     
            // Must precede SetupUI, which reads the 1370x749 ClientSize set here to place the
            // button.
            InitializeComponent();
            WindowState = FormWindowState.Maximized;
            Icon = new Icon("Assets/icon.ico");
            SetupUI();
        }

        private void SetupUI()
        {
            Icon = new Icon("Assets/icon.ico");
            Text = "XtracTorq";
            BackgroundImage = Image.FromFile("Assets/4.png");
			BackgroundImageLayout = ImageLayout.Stretch;

            Font buttonFont = new Font("Arial", 14, FontStyle.Bold);
            Color buttonColor = Color.Red;
            Color textColor = Color.White;

            // The position comes from the client size: x = 1370 - 220 = 1150 and y = 749 - 70 =
            // 679, which leaves 20 px to the right of and below the 200x50 button. The
            // bottom-right anchor keeps those gaps after maximizing.
            exitButton = new Button()
            {
                Text = "Exit",
                Size = new Size(200, 50),
                Font = buttonFont,
                BackColor = buttonColor,
                ForeColor = textColor,
                FlatStyle = FlatStyle.Flat,
                Location = new Point(ClientSize.Width - 220, ClientSize.Height - 70),
                Anchor = AnchorStyles.Bottom | AnchorStyles.Right
            };

            exitButton.FlatAppearance.BorderSize = 2;
            exitButton.FlatAppearance.BorderColor = Color.Black;

            this.Controls.Add(exitButton);

            // Application.Exit closes every open form, including the hidden earlier pages, and
            // ends the loop that Program started.
            exitButton.Click += (sender, e) => Application.Exit();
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
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.RosyBrown;
			this.ClientSize = new System.Drawing.Size(1370, 749);
			this.Name = "Form4";
			this.Text = "XtracTorq";
			this.ResumeLayout(false);

		}
    }
}
