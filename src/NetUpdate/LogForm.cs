/*
 * Shows a DorlevelXML's Descriptions in a read-only grid and, on a click in the link column,
 * passes that row's non-empty Link to Process.Start.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace NetUpdate
{
    public partial class LogForm : Form
    {
        /// <summary>
        /// Lists the change notes in xml, one row a note.
        /// </summary>
        public LogForm(MainForm.DorlevelXML xml)
        {
            InitializeComponent();
            // Set before DataSource, so only the four designer columns appear, filled by their
            // DataPropertyName.
            dgDescriptions.AutoGenerateColumns = false;
            dgDescriptions.DataSource = xml.Descriptions;
        }

        private void dgDescriptions_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which has no bound item.
            if (e.RowIndex >= 0 && e.ColumnIndex == colLink.Index)
            {
                string link = (dgDescriptions.Rows[e.RowIndex].DataBoundItem as MainForm.DorlevelXMLDescription).Link;
                if (!String.IsNullOrEmpty(link))
                    Process.Start(link);
            }
        }
    }
}
