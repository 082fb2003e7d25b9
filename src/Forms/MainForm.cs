/*
 * Shows the main window: a black strip across the top holding two flat buttons, and a multiline
 * text box filling the rest. Each button builds a new modal window and fills its list from the
 * shared static Templates.Data or History.Data at that moment. It then blocks in ShowDialog and
 * disposes the window once it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChatGPT.WSControls;

namespace ChatGPT.Forms
{
    /// <summary>
    /// Main window: the message box and the buttons that open the Templates and History windows.
    /// </summary>
    public class MainForm : Form
    {
        private Panel FirstPanel;
        private Button TemplatesButton;
        private Button HistoryButton;
        /// <summary>
        /// Public, unlike the other controls, so code outside the form can read and set the message
        /// text.
        /// </summary>
        public TextBox UserText;
        private IContainer components = null;

        public MainForm()
        {
            InitializeComponent();
        }

        private void TemplatesButton_Click(object sender, EventArgs e)
        {
            using (TemplatesForm form = new TemplatesForm(this))
            {
                // The list is filled before ShowDialog, so it is complete when the window first
                // appears.
                form.TemplatesListBox.Items.AddRange(Templates.Data.ToArray());
                form.ShowDialog();
            }
        }

        private void HistoryButton_Click(object sender, EventArgs e)
        {
            using (HistoryForm form = new HistoryForm())
            {
                // Rows are added one at a time; each insert raises Added, which grows the box's
                // scroll height by one row.
                foreach (WSLinkItem item in History.Data) form.HistoryListBox.Items.Add(item);
                form.ShowDialog();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking runs from the last-added control backwards, so FirstPanel takes the top edge and
        /// UserText fills what is left. In the panel, HistoryButton takes the far right with
        /// TemplatesButton beside it.
        /// </summary>
        private void InitializeComponent()
        {
            FirstPanel = new Panel();
            TemplatesButton = new Button();
            HistoryButton = new Button();
            UserText = new TextBox();
            FirstPanel.SuspendLayout();
            SuspendLayout();

            FirstPanel.BackColor = Color.Black;
            FirstPanel.Controls.Add(TemplatesButton);
            FirstPanel.Controls.Add(HistoryButton);
            FirstPanel.Dock = DockStyle.Top;
            FirstPanel.Location = new Point(0, 0);
            FirstPanel.Name = "FirstPanel";
            FirstPanel.Size = new Size(800, 25);
            FirstPanel.TabIndex = 1;

            TemplatesButton.BackColor = Color.Black;
            TemplatesButton.Dock = DockStyle.Right;
            TemplatesButton.FlatAppearance.BorderColor = Color.Black;
            TemplatesButton.FlatAppearance.BorderSize = 0;
            TemplatesButton.FlatStyle = FlatStyle.Flat;
            TemplatesButton.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            TemplatesButton.ForeColor = Color.White;
            TemplatesButton.Location = new Point(600, 0);
            TemplatesButton.Name = "TemplatesButton";
            TemplatesButton.Size = new Size(90, 25);
            TemplatesButton.TabIndex = 2;
            TemplatesButton.TabStop = false;
            TemplatesButton.Text = "Шаблоны";
            TemplatesButton.UseVisualStyleBackColor = false;
            TemplatesButton.Click += TemplatesButton_Click;

            HistoryButton.BackColor = Color.Black;
            HistoryButton.Dock = DockStyle.Right;
            HistoryButton.FlatAppearance.BorderColor = Color.Black;
            HistoryButton.FlatAppearance.BorderSize = 0;
            HistoryButton.FlatStyle = FlatStyle.Flat;
            HistoryButton.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            HistoryButton.ForeColor = Color.White;
            HistoryButton.Location = new Point(690, 0);
            HistoryButton.Name = "HistoryButton";
            HistoryButton.Size = new Size(110, 25);
            HistoryButton.TabIndex = 3;
            HistoryButton.TabStop = false;
            HistoryButton.Text = "История";
            HistoryButton.UseVisualStyleBackColor = false;
            HistoryButton.Click += HistoryButton_Click;

            UserText.BackColor = Color.FromArgb(68, 70, 84);
            UserText.BorderStyle = BorderStyle.None;
            UserText.Dock = DockStyle.Fill;
            UserText.Font = new Font("Consolas", 12F);
            UserText.ForeColor = Color.White;
            UserText.Location = new Point(0, 25);
            UserText.Multiline = true;
            UserText.Name = "UserText";
            UserText.ScrollBars = ScrollBars.Vertical;
            UserText.Size = new Size(800, 425);
            UserText.TabIndex = 4;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(UserText);
            Controls.Add(FirstPanel);
            Name = "MainForm";
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GPT-Client";
            FirstPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
