using System.Windows.Forms;

namespace ChatGPT.Forms
{
    /// <summary>
    /// The program's modal message window.
    /// </summary>
    public static class GPTMessage
    {
        public static void Start(string title, string text)
        {
            MessageBox.Show(text, title);
        }
    }
}
