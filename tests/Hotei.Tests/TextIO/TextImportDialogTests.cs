/*
 * Opens the text-import dialog once for each input type and checks its layout at three client
 * sizes: the size it opens at, 1100×800, and its minimum size. At each size it checks that the two
 * grids and the three buttons lie inside the client area, that the file button sits just right of
 * the files grid, and that the preview grid ends above the OK button. Find locates each control by
 * name, and InForm converts its bounds into form client coordinates so any two controls can be
 * compared.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Hotei37;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Hotei.Tests.TextIO
{
    /// <summary>テキストファイルの読込のダイアログ（FormTextIO3）の並び</summary>
    public class TextImportDialogTests
    {
        /// <summary>
        /// Gives the configuration file a fresh temporary folder before any test runs, so this
        /// class's dialogs use a Config.xml that no other run uses.
        /// </summary>
        static TextImportDialogTests()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hotei_textio_dialog_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            ConfigManager.ConfigFilePath = Path.Combine(dir, "Config.xml");
        }

        /// <summary>
        /// Depth-first search that checks the root first and returns the first control with that
        /// name, or null when none matches.
        /// </summary>
        static Control Find(Control c, string name) =>
            c.Name == name ? c : c.Controls.Cast<Control>().Select(x => Find(x, name)).FirstOrDefault(x => x != null);

        static Rectangle InForm(Control c)
        {
            var r = c.Bounds;
            // Adds each parent's Location until the Form is reached. For example, a button at
            // (5,5) inside a panel at (10,20) gives (15,25).
            for (var p = c.Parent; !(p is Form); p = p.Parent) r.Offset(p.Location);
            return r;
        }

        /// <summary>
        /// どの種類の読込でも、開いた大きさ・広げた大きさ・最小の大きさで、参照ボタンは読込ファイルの表の右隣にあり、
        /// 表二つと 読込・キャンセル のボタンはダイアログの中にあり、ファイルの内容の表はボタンの帯に掛からない。
        /// </summary>
        [Fact]
        public void ButtonsAndGridsStayInsideTheDialog()
        {
            foreach (TextImportManager.InputType type in Enum.GetValues(typeof(TextImportManager.InputType)))
                using (var f = new FormTextIO3(type, NewDataSet.Create(false), new Hand.Fendevio.MahoujinCommon2.MessageManager(), null))
                {
                    f.Show();
                    // MinimumSize is an outer size, so the frame thickness (Size − ClientSize) is
                    // subtracted before it is set as ClientSize, giving the smallest window.
                    foreach (var size in new[] { f.ClientSize, new Size(1100, 800), f.MinimumSize - (f.Size - f.ClientSize) })
                    {
                        f.ClientSize = size;
                        // Lets pending layout and resize messages run so the bounds read below
                        // reflect the new size.
                        Application.DoEvents();
                        string at = type + " " + f.ClientSize + ": ";
                        Rectangle files = InForm(Find(f, "gridFiles")), button = InForm(Find(f, "buttonFile")), preview = InForm(Find(f, "gridPreview"));
                        foreach (var name in new[] { "gridFiles", "buttonFile", "gridMapping", "gridPreview", "buttonOK", "buttonCancel" })
                            Assert.True(f.ClientRectangle.Contains(InForm(Find(f, name))), at + name + " " + InForm(Find(f, name)));
                        // The file button must start at or right of the grid's right edge, at most
                        // 20 pixels away, with the same top.
                        Assert.True(button.Left >= files.Right && button.Left - files.Right <= 20 && button.Top == files.Top, at + "buttonFile " + button + " gridFiles " + files);
                        Assert.True(preview.Bottom <= InForm(Find(f, "buttonOK")).Top, at + "gridPreview " + preview);
                    }
                    f.Close();
                }
        }
    }
}
