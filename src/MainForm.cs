using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace MelmeVo
{
    /// <summary>
    /// Main window: pick lists of the agents, the customers and the notes of a data file, and a
    /// Print button that previews the two-page note, from where it goes to the printer.
    /// </summary>
    internal class MainForm : Form
    {
        private MelmeVoDataSet _data = new MelmeVoDataSet();
        private ComboBox _agents = new ComboBox();
        private ComboBox _customers = new ComboBox();
        private ComboBox _notes = new ComboBox();
        private PrintDocument _document = new PrintDocument();
        /// <summary>
        /// The page being printed, counted from 0 at each BeginPrint.
        /// </summary>
        private int _page;

        /// <summary>
        /// Loads the data file and fills the lists, each on its first entry; notes are shown by
        /// their first policy number.
        /// </summary>
        internal MainForm(string dataFile)
        {
            _data.ReadXml(dataFile);
            foreach (MelmeVoDataSet.AgentRow row in _data.Agent.Rows)
            {
                _agents.Items.Add(new AgentDisplay(row.Name, row.Company, row.ID));
            }
            foreach (MelmeVoDataSet.CustomerRow row in _data.Customer.Rows)
            {
                _customers.Items.Add(new CustomerDisplay(row.Company, row.Name, row.ID));
            }
            foreach (MelmeVoDataSet.PoliciesRow row in _data.Policies.Rows)
            {
                _notes.Items.Add(row);
            }
            _notes.DisplayMember = "PolicyNo1";

            Text = "MelmeVo";
            ClientSize = new Size(330, 150);
            AddList(_agents, "agents", 10);
            AddList(_customers, "customers", 40);
            AddList(_notes, "notes", 70);
            Button print = new Button();
            print.Text = "Print";
            print.Location = new Point(10, 110);
            print.Click += PrintClick;
            Controls.Add(print);

            _document.BeginPrint += BeginPrint;
            _document.PrintPage += PrintPage;
        }

        /// <summary>
        /// The two-page note of the picked entries.
        /// </summary>
        internal PrintDocument Document
        {
            get { return _document; }
        }

        /// <summary>
        /// Places a drop-down list at the given height and picks its first entry.
        /// </summary>
        private void AddList(ComboBox list, string name, int top)
        {
            list.Name = name;
            list.DropDownStyle = ComboBoxStyle.DropDownList;
            list.Location = new Point(10, top);
            list.Width = 310;
            Controls.Add(list);
            list.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows the note in a print preview, whose print button sends it to the printer.
        /// </summary>
        private void PrintClick(object sender, EventArgs e)
        {
            using (PrintPreviewDialog preview = new PrintPreviewDialog())
            {
                preview.Document = _document;
                // Mono's preview has a ToolBar whose print button (tag 0) does nothing; this hands
                // it on. .NET's preview has a ToolStrip instead, so nothing is added there.
                foreach (ToolBar toolBar in preview.Controls.OfType<ToolBar>())
                {
                    toolBar.ButtonClick += PreviewButtonClick;
                }
                preview.ShowDialog(this);
            }
        }

        /// <summary>
        /// Sends the note to the printer when the print button of Mono's preview is clicked.
        /// </summary>
        private void PreviewButtonClick(object sender, ToolBarButtonClickEventArgs e)
        {
            if (Equals(e.Button.Tag, 0))
            {
                // The preview left its own controller on the document, which prints no paper.
                _document.PrintController = new StandardPrintController();
                _document.Print();
            }
        }

        /// <summary>
        /// Starts the page count again for each print or preview.
        /// </summary>
        private void BeginPrint(object sender, PrintEventArgs e)
        {
            _page = 0;
        }

        /// <summary>
        /// Draws page 1 from the Agent and Customer rows of the picked entries' IDs and the picked
        /// note, then page 2.
        /// </summary>
        private void PrintPage(object sender, PrintPageEventArgs e)
        {
            if (_page == 0)
            {
                new FormPage1().GeneratePage(e.Graphics,
                    (MelmeVoDataSet.AgentRow)_data.Agent.Rows.Find(((AgentDisplay)_agents.SelectedItem).ID),
                    (MelmeVoDataSet.CustomerRow)_data.Customer.Rows.Find(((CustomerDisplay)_customers.SelectedItem).ID),
                    (MelmeVoDataSet.PoliciesRow)_notes.SelectedItem);
                e.HasMorePages = true;
            }
            else
            {
                new FormPage2().GeneratePage(e.Graphics);
            }
            _page++;
        }
    }
}
