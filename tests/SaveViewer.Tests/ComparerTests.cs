/*
 * Checks the line comparer window. The comparer helper fills both file boxes, and a click on
 * Compare opens either a result window or a message box. whenShown captures that window from the
 * running message loop, records what it shows and closes it before the asserts.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SaveViewer.Tests
{
    public class ComparerTests : ViewerTest
    {
        private Window_Comparer comparer(string fileA, string fileB)
        {
            // The window gets the test folder and is shown before its text boxes are filled.
            Window_Comparer window = new Window_Comparer(dir);
            window.Show();
            get<TextBox>(window, "tb_FileA").Text = fileA;
            get<TextBox>(window, "tb_FileB").Text = fileB;
            return window;
        }

        [Fact]
        public void compare_shows_both_files_side_by_side_with_the_differences_marked()
        {
            string a = Path.Combine(dir, "a.txt"), b = Path.Combine(dir, "b.txt");
            File.WriteAllLines(a, new[] { "one", "two", "three", "gone", "four" });
            File.WriteAllLines(b, new[] { "one", "TWO", "three", "four", "five" });
            Window_Comparer window = comparer(a, b);
            List<string> shown = null;
            // The handler reads the grid and then closes the window, so a modal result returns
            // control to the click.
            whenShown(f => f is Window_Comparer_Result, result =>
            {
                DataGridView grid = ((Window_Result)result).getDataGridView();
                // Each row becomes its cells joined by spaces plus the row colour name; an empty
                // side leaves two spaces.
                shown = rows(grid).Select((cells, i) => string.Join(" ", cells) + " " + grid.Rows[i].DefaultCellStyle.BackColor.Name).ToList();
                result.Close();
            });

            get<Button>(window, "b_Compare").PerformClick();

            Assert.Equal(new[]
            {
                "1 one 1 one White", "2 two 2 TWO Khaki", "3 three 3 three White",
                "4 gone   LightSalmon", "5 four 4 four White", "  5 five PaleGreen"
            }, shown);
        }

        [Fact]
        public void compare_without_a_valid_file_a_says_so_and_shows_no_result()
        {
            File.WriteAllText(Path.Combine(dir, "b.txt"), "b");
            // A single space as file A must fail validation before anything is compared.
            Window_Comparer window = comparer(" ", Path.Combine(dir, "b.txt"));
            string message = null;
            bool resultShown = false;
            // The message box is matched by its form type name and its text read from the private
            // msgbox_text field.
            whenShown(f => f.GetType().Name == "MessageBoxForm", box =>
            {
                message = box.Text + ": " + get<string>(box, "msgbox_text");
                box.Close();
            });
            whenShown(f => f is Window_Comparer_Result, result => resultShown = true);

            get<Button>(window, "b_Compare").PerformClick();
            // Gives both timers a chance to tick before checking that no result appeared.
            pump();

            Assert.Equal("Invalid File: File_A file name is invalid.", message);
            Assert.False(resultShown);
        }
    }
}
