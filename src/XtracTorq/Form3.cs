/*
 * Third page, where the external tools run: a row of five buttons above a read-only, console-style
 * text box. Three buttons each launch one executable by relative path, a fourth launches those
 * three in sequence, and the fifth opens Form4. RunArtifactProcessAsync starts each process with
 * both streams redirected and waits on a thread-pool thread. Every output line and error message
 * goes through AppendOutput onto the UI thread.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Text;

namespace XtracTorq
{
    public class Form3 : Form
    {
        /// <summary>
        /// Sole sink for tool output and error messages; it is written only through AppendOutput,
        /// so that writes happen on the UI thread.
        /// </summary>
        private System.Windows.Forms.TextBox cmdOutputTextBox;
        private System.Windows.Forms.Button browserArtifactButton;
        private System.Windows.Forms.Button networkArtifactButton;
        private System.Windows.Forms.Button systemArtifactButton;
        private System.Windows.Forms.Button completeArtifactButton;
        private System.Windows.Forms.Button nextPageButton;
        private System.ComponentModel.IContainer components = null;

        public Form3()
        {
            Icon = new Icon("Assets/icon.ico");
			Text = "XtracTorq"; 
			// Must run before SetupUI, whose layout reads the 1370x749 ClientSize set there.
			InitializeComponent();
			WindowState = FormWindowState.Maximized;
            SetupUI();

            
            Panel navbar = new Panel();
            navbar.Dock = DockStyle.Top;
            navbar.Height = 50;
            navbar.BackColor = Color.Black;
        }

        private void SetupUI()
        {
            Text = "XtracTorq";
            Icon = new Icon("Assets/icon.ico");
            Panel navbar = new Panel();
            navbar.Dock = DockStyle.Top;
            navbar.Height = 50;
            navbar.BackColor = Color.Black;
            BackgroundImage = Image.FromFile("Assets/3.png");
			BackgroundImageLayout = ImageLayout.Stretch;
            Font buttonFont = new Font("Arial", 14, FontStyle.Bold);
            Color buttonColor = Color.FromArgb(180, 50, 50);
            Color buttonTextColor = Color.White;
            // Buttons sit in one row at y = 50, each 200 px wide with 20 px between them, so
            // button i starts at x = 50 + i * 220: 50, 270, 490, 710 and 930.
            int buttonWidth = 200;
            int buttonHeight = 50;
            int spacing = 20;
            int leftMargin = 50;
            // The output box starts 30 px below the buttons at y = 50 + 50 + 30 = 130. With the
            // 1370x749 client area its size is 1370 - 100 = 1270 by 749 - 50 - 50 - 80 = 569.
            int yOffset = 50;

            // Browser Artifact Button
            browserArtifactButton = new Button()
            {
                Text = "Browser Artifact",
                Size = new Size(buttonWidth, buttonHeight),
                Font = buttonFont,
                BackColor = buttonColor,
                ForeColor = buttonTextColor,
                FlatStyle = FlatStyle.Flat,
                Location = new Point(leftMargin, yOffset)
            };

            // Network Artifact Button
            networkArtifactButton = new Button()
            {
                Text = "Network Artifact",
                Size = new Size(buttonWidth, buttonHeight),
                Font = buttonFont,
                BackColor = buttonColor,
                ForeColor = buttonTextColor,
                FlatStyle = FlatStyle.Flat,
                Location = new Point(leftMargin + (buttonWidth + spacing), yOffset)
            };

            // System Artifact Button
            systemArtifactButton = new Button()
            {
                Text = "System Artifact",
                Size = new Size(buttonWidth, buttonHeight),
                Font = buttonFont,
                BackColor = buttonColor,
                ForeColor = buttonTextColor,
                FlatStyle = FlatStyle.Flat,
                Location = new Point(leftMargin + 2 * (buttonWidth + spacing), yOffset)
            };

            // Complete Artifact Button
            completeArtifactButton = new Button()
            {
                Text = "Complete Artifact",
                Size = new Size(buttonWidth, buttonHeight),
                Font = buttonFont,
                BackColor = buttonColor,
                ForeColor = buttonTextColor,
                FlatStyle = FlatStyle.Flat,
                Location = new Point(leftMargin + 3 * (buttonWidth + spacing), yOffset)
            };

            // Next Page Button
            nextPageButton = new Button()
            {
                Text = "Report",
                Size = new Size(buttonWidth, buttonHeight),
                Font = buttonFont,
                BackColor = buttonColor,
                ForeColor = buttonTextColor,
                FlatStyle = FlatStyle.Flat,
                Location = new Point(leftMargin + 4 * (buttonWidth + spacing), yOffset)
            };

            // Add Borders
            browserArtifactButton.FlatAppearance.BorderSize = 2;
            networkArtifactButton.FlatAppearance.BorderSize = 2;
            systemArtifactButton.FlatAppearance.BorderSize = 2;
            completeArtifactButton.FlatAppearance.BorderSize = 2;
            nextPageButton.FlatAppearance.BorderSize = 2;
            browserArtifactButton.FlatAppearance.BorderColor = Color.Black;
            networkArtifactButton.FlatAppearance.BorderColor = Color.Black;
            systemArtifactButton.FlatAppearance.BorderColor = Color.Black;
            completeArtifactButton.FlatAppearance.BorderColor = Color.Black;
            nextPageButton.FlatAppearance.BorderColor = Color.Black;

            // CMD Output Box
            cmdOutputTextBox = new TextBox()
            {
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Font = new Font("Consolas", 12),
                BackColor = Color.Black,
                ForeColor = Color.White,
                Location = new Point(leftMargin, yOffset + buttonHeight + 30),
                Size = new Size(this.ClientSize.Width - 100, this.ClientSize.Height - yOffset - buttonHeight - 80),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };

            // Add Controls
            this.Controls.Add(browserArtifactButton);
            this.Controls.Add(networkArtifactButton);
            this.Controls.Add(systemArtifactButton);
            this.Controls.Add(completeArtifactButton);
            this.Controls.Add(nextPageButton);
            // Anchored on all four sides, the box keeps its margins and stretches with the window
            // once it is maximized.
            this.Controls.Add(cmdOutputTextBox);

            // Event Handlers
            browserArtifactButton.Click += async (sender, e) => await RunArtifactProcessAsync("BrowserArtifacts/FACT.exe");
            networkArtifactButton.Click += async (sender, e) => await RunArtifactProcessAsync("NetworkArtifacts/Fact-NetworkArtifacts.exe");
            systemArtifactButton.Click += async (sender, e) => await RunArtifactProcessAsync("SystemArtifacts/FIREC.exe");
            // Each await finishes before the next tool starts, so the three run strictly in order.
            // A missing file or a start failure is only logged, and the sequence goes on to the
            // next tool.
            completeArtifactButton.Click += async (sender, e) =>
            {
                await RunArtifactProcessAsync("BrowserArtifacts/FACT.exe");
                await RunArtifactProcessAsync("NetworkArtifacts/Fact-NetworkArtifacts.exe");
                await RunArtifactProcessAsync("SystemArtifacts/FIREC.exe");
            };
            nextPageButton.Click += nextPageButton_Click;
				}

        /// <summary>
        /// Completes normally in every case: a missing file or any exception becomes a line in the
        /// box instead of being thrown into the async event handlers that call it.
        /// </summary>
        private async Task RunArtifactProcessAsync(string exePath)
        {
            try
            {
                // A relative path is checked against the current working directory, which need not
                // be the program's own folder.
                if (!File.Exists(exePath))
                {
                    AppendOutput("Error: File not found - " + exePath);
                    return;
                }

                var process = new Process();
                process.StartInfo.FileName = exePath;
                process.StartInfo.RedirectStandardOutput = true;
                process.StartInfo.RedirectStandardError = true;
                // Redirecting the streams requires UseShellExecute to be false; otherwise Start
                // throws, and that exception would land in the catch below.
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.CreateNoWindow = true;
                // Only stdout is decoded as UTF-8; stderr keeps the default encoding.
                process.StartInfo.StandardOutputEncoding = Encoding.UTF8;

                // These fire on background threads, once per line. A final call with null Data
                // marks the end of the stream, and AppendOutput drops it.
                process.OutputDataReceived += (sender, args) => AppendOutput(args.Data);
                process.ErrorDataReceived += (sender, args) => AppendOutput(args.Data);

                process.Start();
                // Asynchronous reading can only begin after Start. The handlers are attached
                // beforehand so that no early lines are lost.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();

                // WaitForExit blocks, so it runs on the thread pool. The parameterless overload
                // also waits for the redirected streams to drain, and the await resumes on the UI
                // thread.
                await Task.Run(() => process.WaitForExit());
            }
            catch (Exception ex)
            {
                AppendOutput("Error: " + ex.Message);
            }
        }

        /// <summary>
        /// Appends one line from any thread. Invoke runs the append on the UI thread and blocks the
        /// caller until it finishes, so lines from one stream keep their order. Null text is
        /// skipped, and so is a form with no window handle yet, where Invoke cannot run.
        /// </summary>
        private void AppendOutput(string text)
        {
            if (text != null && IsHandleCreated)
            {
                this.Invoke(new Action(() =>
                {
                    cmdOutputTextBox.AppendText(text + Environment.NewLine);
                }));
            }
        }

        /// <summary>
        /// Same hand-off as the earlier pages: hiding keeps this form alive, and closing Form4
        /// closes it, which cascades back to Form1.
        /// </summary>
        private void nextPageButton_Click(object sender, EventArgs e)
        {
            Form4 nextForm = new Form4();
            nextForm.FormClosed += (s, args) => this.Close();
            nextForm.Show();
            this.Hide();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
			this.Name = "Form3";
			this.Text = "XtracTorq";
			this.ResumeLayout(false);

		}
    }
}
