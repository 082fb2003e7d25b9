/*
 * A window lists the saved request history in a WSLinksListBox and offers buttons to copy the
 * selected entry's MessageText to the clipboard, clear all history, or close. No code in this
 * class adds items; HistoryListBox is public so that it can be filled from elsewhere. Clearing
 * empties and saves History.Data before emptying the list, so stored and shown history stay
 * matched.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ChatGPT.WSControls;

namespace ChatGPT.Forms
{
    public class HistoryForm : Form
    {
        private Button Close;
        private Panel FirstPanel;
        private Button Clear;
        private Label HistoryRequestsLabel;
        private Button Copy;
        public WSLinksListBox HistoryListBox;
        private IContainer components = null;

        public HistoryForm()
        {
            InitializeComponent();
        }

        private void Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            History.Data.Clear();
            History.SaveHistory();

            HistoryListBox.Items.Clear();
            // Resetting the selection to -1 makes a later Copy take its "nothing selected" branch
            // instead of indexing the now empty Items.
            HistoryListBox.SelectedIndex = -1;
            HistoryListBox.Invalidate();
        }

        private void Copy_Click(object sender, EventArgs e)
        {
            // A SelectedIndex of -1 means no row is chosen, so this check guards the Items index
            // below.
            if (HistoryListBox.SelectedIndex >= 0)
            {
                GPTMessage.Start("GPT-Client", "Результат запрос скопирован в буфер обмена:\n" + HistoryListBox.Items[HistoryListBox.SelectedIndex].MessageText);
                Clipboard.SetText(HistoryListBox.Items[HistoryListBox.SelectedIndex].MessageText);
            }
            else GPTMessage.Start("GPT-Client", "Вы не выбрали запрос");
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
            Close = new Button();
            FirstPanel = new Panel();
            Clear = new Button();
            HistoryRequestsLabel = new Label();
            Copy = new Button();
            HistoryListBox = new WSLinksListBox();
            FirstPanel.SuspendLayout();
            SuspendLayout();

            Close.BackColor = Color.FromArgb(52, 53, 65);
            Close.Dock = DockStyle.Bottom;
            Close.FlatAppearance.BorderColor = Color.FromArgb(52, 53, 65);
            Close.FlatAppearance.BorderSize = 0;
            Close.FlatStyle = FlatStyle.Flat;
            Close.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Close.ForeColor = Color.White;
            Close.Location = new Point(0, 405);
            Close.Name = "Close";
            Close.Size = new Size(800, 45);
            Close.TabIndex = 5;
            Close.TabStop = false;
            Close.Text = "Закрыть";
            Close.UseVisualStyleBackColor = false;
            Close.Click += Close_Click;

            FirstPanel.BackColor = Color.Black;
            FirstPanel.Controls.Add(Clear);
            FirstPanel.Controls.Add(HistoryRequestsLabel);
            FirstPanel.Dock = DockStyle.Top;
            FirstPanel.Location = new Point(0, 0);
            FirstPanel.Name = "FirstPanel";
            FirstPanel.Size = new Size(800, 25);
            FirstPanel.TabIndex = 12;

            Clear.BackColor = Color.Black;
            Clear.Dock = DockStyle.Right;
            Clear.FlatAppearance.BorderColor = Color.Black;
            Clear.FlatAppearance.BorderSize = 0;
            Clear.FlatStyle = FlatStyle.Flat;
            Clear.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Clear.ForeColor = Color.White;
            Clear.Location = new Point(698, 0);
            Clear.Name = "Clear";
            Clear.Size = new Size(102, 25);
            Clear.TabIndex = 6;
            Clear.TabStop = false;
            Clear.Text = "Очистить";
            Clear.UseVisualStyleBackColor = false;
            Clear.Click += Clear_Click;

            HistoryRequestsLabel.Dock = DockStyle.Left;
            HistoryRequestsLabel.Font = new Font("Consolas", 12F);
            HistoryRequestsLabel.ForeColor = Color.White;
            HistoryRequestsLabel.Location = new Point(0, 0);
            HistoryRequestsLabel.Name = "HistoryRequestsLabel";
            HistoryRequestsLabel.Size = new Size(199, 25);
            HistoryRequestsLabel.TabIndex = 4;
            HistoryRequestsLabel.Text = "История запросов";
            HistoryRequestsLabel.TextAlign = ContentAlignment.MiddleLeft;

            Copy.BackColor = Color.FromArgb(52, 53, 65);
            Copy.Dock = DockStyle.Bottom;
            Copy.FlatAppearance.BorderColor = Color.FromArgb(52, 53, 65);
            Copy.FlatAppearance.BorderSize = 0;
            Copy.FlatStyle = FlatStyle.Flat;
            Copy.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Copy.ForeColor = Color.White;
            Copy.Location = new Point(0, 360);
            Copy.Name = "Copy";
            Copy.Size = new Size(800, 45);
            Copy.TabIndex = 13;
            Copy.TabStop = false;
            Copy.Text = "Копировать";
            Copy.UseVisualStyleBackColor = false;
            Copy.Click += Copy_Click;

            HistoryListBox.AutoScroll = true;
            HistoryListBox.AutoScrollMinSize = new Size(770, 0);
            HistoryListBox.BackColor = Color.FromArgb(68, 70, 84);
            HistoryListBox.Dock = DockStyle.Fill;
            HistoryListBox.Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            HistoryListBox.ForeColor = Color.White;
            HistoryListBox.Location = new Point(0, 25);
            HistoryListBox.Name = "HistoryListBox";
            HistoryListBox.SelectedIndex = -1;
            HistoryListBox.SelectedItem = null;
            HistoryListBox.Size = new Size(800, 335);
            HistoryListBox.TabIndex = 14;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(HistoryListBox);
            Controls.Add(Copy);
            Controls.Add(FirstPanel);
            Controls.Add(Close);
            Name = "HistoryForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GPT-Client";
            FirstPanel.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
