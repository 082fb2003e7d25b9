/*
 * A window edits prompt templates held in Templates.Data and mirrored row for row in
 * TemplatesListBox. Each add, delete or clear changes both and then calls Templates.SaveTemplates,
 * so the two lists keep matching indices. Use takes the selected template and stores the raw
 * template under "last_template" in Settings.Key. It then replaces "{text}" with the owning
 * MainForm's UserText, writes the result back into UserText, and closes the window.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChatGPT.Forms
{
    public class TemplatesForm : Form
    {
        /// <summary>
        /// This is the owner passed to the constructor; Use reads and overwrites its UserText.
        /// </summary>
        public MainForm Main;

        private Panel FirstPanel;
        private Button Clear;
        private Label TemplatesLabel;
        private Button Close;
        private Button Use;
        private Button Add;
        private Button Delete;
        private TextBox Template;
        public ListBox TemplatesListBox;
        private Button Keys;
        private IContainer components = null;

        public TemplatesForm(MainForm Main)
        {
            InitializeComponent();
            this.Main = Main;
        }

        private void Close_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            TemplatesListBox.Items.Clear();
            // Data is replaced with a new empty list before saving, so the saved set is empty.
            Templates.Data = new System.Collections.Generic.List<string>();
            Templates.SaveTemplates();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            if (TemplatesListBox.SelectedIndex >= 0)
            {
                // Templates.Data is removed first because removing the selected row from the list
                // box can change SelectedIndex.
                Templates.Data.RemoveAt(TemplatesListBox.SelectedIndex);
                TemplatesListBox.Items.RemoveAt(TemplatesListBox.SelectedIndex);
                Templates.SaveTemplates();
            }
            else GPTMessage.Start("GPT-Client", "Шаблон для удаления не выбран");
        }

        private void Add_Click(object sender, EventArgs e)
        {
            // Text that is only whitespace is rejected here, but the untrimmed text is what gets
            // stored.
            if (string.IsNullOrEmpty(Template.Text.Trim()))
            {
                GPTMessage.Start("GPT-Client", "Шаблон не может быть пустым");
                return;
            }

            // Contains is case-sensitive, so a template with "{Text}" fails this check.
            if (!Template.Text.Contains("{text}"))
            {
                GPTMessage.Start("GPT-Client", "Шаблон не содержит обязательного ключа {text}");
                return;
            }

            // The new template is appended to both lists, so a new row and its Data entry share
            // the same index.
            TemplatesListBox.Items.Add(Template.Text);
            Templates.Data.Add(Template.Text);
            Template.Clear();
            Templates.SaveTemplates();
        }

        private void Use_Click(object sender, EventArgs e)
        {
            if (TemplatesListBox.SelectedIndex >= 0)
            {
                string text = TemplatesListBox.SelectedItem.ToString();
                Settings.Key.SetValue("last_template", text);
                // Every occurrence is replaced: the template "Translate: {text}" with UserText
                // "hello" becomes "Translate: hello".
                text = text.Replace("{text}", Main.UserText.Text);
                Main.UserText.Text = text;
                base.Close();
            }
            else GPTMessage.Start("GPT-Client", "Шаблон для использования не выбран");
        }

        private void Keys_Click(object sender, EventArgs e)
        {
            GPTMessage.Start("GPT-Client", "{text} - заменяет ключ на пользовательское сообщение");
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
            FirstPanel = new Panel();
            Add = new Button();
            Delete = new Button();
            Clear = new Button();
            TemplatesLabel = new Label();
            Keys = new Button();
            Close = new Button();
            Use = new Button();
            TemplatesListBox = new ListBox();
            Template = new TextBox();
            FirstPanel.SuspendLayout();
            SuspendLayout();

            FirstPanel.BackColor = Color.Black;
            FirstPanel.Controls.Add(Add);
            FirstPanel.Controls.Add(Delete);
            FirstPanel.Controls.Add(Clear);
            FirstPanel.Controls.Add(TemplatesLabel);
            FirstPanel.Controls.Add(Keys);
            FirstPanel.Dock = DockStyle.Top;
            FirstPanel.Location = new Point(0, 0);
            FirstPanel.Name = "FirstPanel";
            FirstPanel.Size = new Size(800, 25);
            FirstPanel.TabIndex = 13;

            Add.BackColor = Color.Black;
            Add.Dock = DockStyle.Right;
            Add.FlatAppearance.BorderColor = Color.Black;
            Add.FlatAppearance.BorderSize = 0;
            Add.FlatStyle = FlatStyle.Flat;
            Add.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Add.ForeColor = Color.White;
            Add.Location = new Point(459, 0);
            Add.Name = "Add";
            Add.Size = new Size(91, 25);
            Add.TabIndex = 8;
            Add.TabStop = false;
            Add.Text = "Добавить";
            Add.UseVisualStyleBackColor = false;
            Add.Click += Add_Click;

            Delete.BackColor = Color.Black;
            Delete.Dock = DockStyle.Right;
            Delete.FlatAppearance.BorderColor = Color.Black;
            Delete.FlatAppearance.BorderSize = 0;
            Delete.FlatStyle = FlatStyle.Flat;
            Delete.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Delete.ForeColor = Color.White;
            Delete.Location = new Point(550, 0);
            Delete.Name = "Delete";
            Delete.Size = new Size(86, 25);
            Delete.TabIndex = 7;
            Delete.TabStop = false;
            Delete.Text = "Удалить";
            Delete.UseVisualStyleBackColor = false;
            Delete.Click += Delete_Click;

            Clear.BackColor = Color.Black;
            Clear.Dock = DockStyle.Right;
            Clear.FlatAppearance.BorderColor = Color.Black;
            Clear.FlatAppearance.BorderSize = 0;
            Clear.FlatStyle = FlatStyle.Flat;
            Clear.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Clear.ForeColor = Color.White;
            Clear.Location = new Point(636, 0);
            Clear.Name = "Clear";
            Clear.Size = new Size(96, 25);
            Clear.TabIndex = 6;
            Clear.TabStop = false;
            Clear.Text = "Очистить";
            Clear.UseVisualStyleBackColor = false;
            Clear.Click += Clear_Click;

            TemplatesLabel.Dock = DockStyle.Left;
            TemplatesLabel.Font = new Font("Consolas", 12F);
            TemplatesLabel.ForeColor = Color.White;
            TemplatesLabel.Location = new Point(0, 0);
            TemplatesLabel.Name = "TemplatesLabel";
            TemplatesLabel.Size = new Size(152, 25);
            TemplatesLabel.TabIndex = 4;
            TemplatesLabel.Text = "Шаблонные фразы";
            TemplatesLabel.TextAlign = ContentAlignment.MiddleLeft;

            Keys.BackColor = Color.Black;
            Keys.Dock = DockStyle.Right;
            Keys.FlatAppearance.BorderColor = Color.Black;
            Keys.FlatAppearance.BorderSize = 0;
            Keys.FlatStyle = FlatStyle.Flat;
            Keys.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Keys.ForeColor = Color.White;
            Keys.Location = new Point(732, 0);
            Keys.Name = "Keys";
            Keys.Size = new Size(68, 25);
            Keys.TabIndex = 9;
            Keys.TabStop = false;
            Keys.Text = "Ключи";
            Keys.UseVisualStyleBackColor = false;
            Keys.Click += Keys_Click;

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
            Close.TabIndex = 14;
            Close.TabStop = false;
            Close.Text = "Закрыть";
            Close.UseVisualStyleBackColor = false;
            Close.Click += Close_Click;

            Use.BackColor = Color.FromArgb(52, 53, 65);
            Use.Dock = DockStyle.Bottom;
            Use.FlatAppearance.BorderColor = Color.FromArgb(52, 53, 65);
            Use.FlatAppearance.BorderSize = 0;
            Use.FlatStyle = FlatStyle.Flat;
            Use.Font = new Font("Consolas", 12F, FontStyle.Regular, GraphicsUnit.Point, 204);
            Use.ForeColor = Color.White;
            Use.Location = new Point(0, 360);
            Use.Name = "Use";
            Use.Size = new Size(800, 45);
            Use.TabIndex = 15;
            Use.TabStop = false;
            Use.Text = "Использовать";
            Use.UseVisualStyleBackColor = false;
            Use.Click += Use_Click;

            TemplatesListBox.BackColor = Color.FromArgb(68, 70, 84);
            TemplatesListBox.BorderStyle = BorderStyle.None;
            TemplatesListBox.Dock = DockStyle.Fill;
            TemplatesListBox.Font = new Font("Consolas", 12F);
            TemplatesListBox.ForeColor = Color.White;
            TemplatesListBox.FormattingEnabled = true;
            TemplatesListBox.IntegralHeight = false;
            TemplatesListBox.ItemHeight = 19;
            TemplatesListBox.Location = new Point(0, 44);
            TemplatesListBox.Name = "TemplatesListBox";
            TemplatesListBox.Size = new Size(800, 316);
            TemplatesListBox.TabIndex = 16;

            Template.BackColor = Color.FromArgb(52, 53, 65);
            Template.BorderStyle = BorderStyle.None;
            Template.Dock = DockStyle.Top;
            Template.Font = new Font("Consolas", 12F);
            Template.ForeColor = Color.White;
            Template.Location = new Point(0, 25);
            Template.Name = "Template";
            Template.Size = new Size(800, 19);
            Template.TabIndex = 17;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(800, 450);
            Controls.Add(TemplatesListBox);
            Controls.Add(Use);
            Controls.Add(Close);
            Controls.Add(Template);
            Controls.Add(FirstPanel);
            Name = "TemplatesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "GPT-Client";
            FirstPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
