/*
 * Builds a window that searches files under a folder with a regular expression and can rewrite the
 * matches in place. Each button press moves the four box texts to the front of their history lists
 * in the settings object and saves it. It then calls Search, which returns one result per file,
 * and lists each file's error and matched lines. Search needs no form, so the tests call it
 * directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DorveVia
{
    public class MainForm : Form
    {
        /// <summary>
        /// Holds the history lists behind the four combo boxes; Remember rewrites them and Run
        /// saves them.
        /// </summary>
        private CAppSettings m_settings = new CAppSettings();
        private ComboBox m_path, m_filter, m_pattern, m_replacement;
        private ListBox m_results = new ListBox();

        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }

        public MainForm()
        {
            Text = "DorveVia";
            ClientSize = new System.Drawing.Size(580, 470);
            m_path = Box("Folder", 10);
            m_filter = Box("Files", 40);
            m_pattern = Box("Pattern", 70);
            m_replacement = Box("Replace with", 100);
            // Search passes null so matches are only listed; Replace passes the box text as a
            // regex substitution.
            Place(new Button(), "Search", 90, 130, 80).Click += delegate { Run(null); };
            Place(new Button(), "Replace", 180, 130, 80).Click += delegate { Run(m_replacement.Text); };
            Place(m_results, null, 10, 160, 560).Height = 300;
            Remember(false);
        }

        /// <summary>
        /// Returns the control typed as itself so callers can chain Click or Height onto it.
        /// </summary>
        private T Place<T>(T control, String text, int x, int y, int width) where T : Control
        {
            control.Text = text;
            control.SetBounds(x, y, width, 23);
            Controls.Add(control);
            return control;
        }

        private ComboBox Box(String label, int y)
        {
            Place(new Label(), label, 10, y + 3, 80);
            return Place(new ComboBox(), null, 90, y, 480);
        }

        private void Remember(bool add)
        {
            m_settings.SearchPaths = Remember(m_path, m_settings.SearchPaths, add);
            m_settings.SearchFilters = Remember(m_filter, m_settings.SearchFilters, add);
            m_settings.SearchPatterns = Remember(m_pattern, m_settings.SearchPatterns, add);
            m_settings.ReplacementStrings = Remember(m_replacement, m_settings.ReplacementStrings, add);
        }

        /// <summary>
        /// Moves the box text to the front, removing its earlier copy, so list [b, a] with text a
        /// gives [a, b]; a null list starts empty.
        /// </summary>
        private static List<String> Remember(ComboBox box, List<String> list, bool add)
        {
            list = list ?? new List<String>();
            if (add)
            {
                list.Remove(box.Text);
                list.Insert(0, box.Text);
            }
            box.DataSource = list.ToArray();
            return list;
        }

        private void Run(String replacement)
        {
            Remember(true);
            m_settings.Save();
            m_results.Items.Clear();
            // Exceptions escaping Search, such as a bad pattern or folder, end the run in a
            // message box; per-file failures arrive in Error instead.
            try
            {
                foreach (SearchResult result in Search(m_path.Text, m_filter.Text, m_pattern.Text, replacement))
                {
                    if (result.Error != null)
                        m_results.Items.Add(result.FilePath + ": " + result.Error.Message);
                    foreach (String line in result.Lines)
                        m_results.Items.Add(result.FilePath + ": " + line);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Finds the matching lines; replaces the matches unless replacement is null.
        /// </summary>
        public static List<SearchResult> Search(String path, String filter, String pattern, String replacement)
        {
            Regex regex = new Regex(pattern);
            List<SearchResult> results = new List<SearchResult>();
            foreach (String file in Directory.GetFiles(path, filter, SearchOption.AllDirectories))
            {
                SearchResult result = new SearchResult { FilePath = file };
                // Added before reading, so a file that fails still appears with its Error set.
                results.Add(result);
                try
                {
                    // Splitting on '\n' leaves any '\r' on each piece, so CRLF endings survive a
                    // rewrite.
                    String[] lines = File.ReadAllText(file).Split('\n');
                    for (int i = 0; i < lines.Length; i++)
                    {
                        String line = lines[i].TrimEnd('\r');
                        // Skips the empty piece after a trailing newline, while empty lines
                        // elsewhere are still tested.
                        if ((line.Length > 0 || i < lines.Length - 1) && regex.IsMatch(line))
                        {
                            result.Lines.Add(line);
                            // Without a replacement, $0 leaves the match unchanged; the trimmed
                            // '\r' is appended again, so "one cat\r" with (c)at and $1ow becomes
                            // "one cow\r".
                            lines[i] = regex.Replace(line, replacement ?? "$0") + lines[i].Substring(line.Length);
                        }
                    }
                    // Rewrites only when replacing and something matched; joining on '\n' restores
                    // the split.
                    if (replacement != null && result.Lines.Count > 0)
                        File.WriteAllText(file, String.Join("\n", lines));
                }
                catch (Exception e)
                {
                    result.Error = e;
                }
            }
            return results;
        }
    }
}
