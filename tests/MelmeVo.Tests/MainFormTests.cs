/*
 * Opens the main window on the data file that sits beside the test assembly and checks which
 * entries its three pick lists start on. It then prints through a preview controller twice and
 * counts the pages. The same file is also loaded into the typed data set to see how elements
 * missing from the XML come through.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace MelmeVo.Tests
{
    /// <summary>
    /// The start: the main window on the data file that ships beside the program, and its printing.
    /// </summary>
    public class MainFormTests
    {
        /// <summary>
        /// The path rests on the app domain's base directory, so the data file must be copied to
        /// the build output.
        /// </summary>
        private static readonly string DataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MelmeVo.xml");

        [Fact]
        public void MainWindowPrintsTheTwoPageNoteOfThePickedEntries()
        {
            using (MainForm form = new MainForm(DataFile))
            {
                Assert.Equal("Roe Insurance Agency - Jane Roe", form.Controls["agents"].Text);
                Assert.Equal("Doe Farms", form.Controls["customers"].Text);
                Assert.Equal("FP-1001", form.Controls["notes"].Text);

                // Twice, as the preview and then its print button do: each run has both pages.
                for (int run = 0; run < 2; run++)
                {
                    // A new controller for each run, because GetPreviewPageInfo reports only the
                    // pages of the run that controller recorded.
                    PreviewPrintController controller = new PreviewPrintController();
                    form.Document.PrintController = controller;
                    form.Document.Print();
                    // Two pages on the second run as well means the document starts again from the
                    // first page on every Print call.
                    Assert.Equal(2, controller.GetPreviewPageInfo().Length);
                }
            }
        }

        [Fact]
        public void DataFileLoadsIntoTypedRowsWithOptionalValuesLeftOut()
        {
            MelmeVoDataSet data = new MelmeVoDataSet();
            data.ReadXml(DataFile);

            MelmeVoDataSet.PoliciesRow note = (MelmeVoDataSet.PoliciesRow)data.Policies.Rows[0];
            Assert.Equal(750.00m, note.Financed);
            Assert.Equal(new DateTime(2027, 1, 1), note.Inception1);
            // A missing APR element reads as null through the typed property, while the other two
            // absent values are checked as null columns.
            Assert.Null(note.APR);
            Assert.True(note.IsNull("SLTax"));
            Assert.True(note.IsNull("Inception2"));
            // Rows.Find needs a primary key on the Agent table, and here it looks up ID 1.
            Assert.Equal("Roe Insurance Agency", ((MelmeVoDataSet.AgentRow)data.Agent.Rows.Find(1)).Company);
        }
    }
}
