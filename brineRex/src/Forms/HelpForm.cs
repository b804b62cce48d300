using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brineRex.Forms
{
    /// <summary>
    /// Shows a shader's help page: the text of its HTML file, without the markup.
    /// </summary>
    public class HelpForm : Form
    {
        public HelpForm(string htmlFile)
        {
            Text = Path.GetFileNameWithoutExtension(htmlFile);
            ClientSize = new Size(600, 500);
            string html = File.ReadAllText(htmlFile);
            string text = Regex.Replace(Regex.Replace(html, @"<(br|/p|/h\d|/li|/tr)[^>]*>", "\r\n", RegexOptions.IgnoreCase), "<[^>]*>", "");
            Controls.Add(new TextBox() { Name = "txtHelp", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, Text = System.Net.WebUtility.HtmlDecode(text).Trim() });
        }
    }
}
