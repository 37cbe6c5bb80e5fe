/*
 * Keeps the folder passed at construction. PrintIt creates a PrintDocument, hooks it to
 * MyPrintPage, and prints it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace TeachersFriend.WCardManager
{
    /// <summary>
    /// Driver for printing
    /// </summary>
    public class WCardPrinter
    {
        private WCardFolder m_oItems2Print;
        private Font printFont;

        public WCardPrinter(WCardFolder oItems2Print)
        {
            this.m_oItems2Print = oItems2Print;
        }

        private void PrintIt()
        {
            printFont = new Font("Arial", 18);

            

            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler(this.MyPrintPage);

            // Printing runs first. After that, the same document is handed to a preview dialog,
            // which raises PrintPage again to render it. Show opens the preview without blocking
            // the caller.
            pd.Print();

            PrintPreviewDialog oPreview = new PrintPreviewDialog();
            oPreview.Document = pd;
            oPreview.Show();

        }

        private void MyPrintPage(System.Object sender,
            PrintPageEventArgs ev)
        {
        }

    }




}
