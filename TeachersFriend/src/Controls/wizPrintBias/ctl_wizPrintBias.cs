/*
 * Three printer-calibration wizard pages and the collection that builds them.
 * PropPageCollectionPrintBias creates one PrintBias, passes that same object to the first-print,
 * enter and final pages, and saves it when the wizard finishes. The first page prints a plain
 * rectangle set FrameDistanceMM in from the page edges, and it asks the user before moving on if
 * no test page was sent. The final page prints the same rectangle, but takes its top-left corner
 * from PrintBias so the stored values can be checked on paper. Both print handlers draw in
 * millimetres, converting the paper size from hundredths of an inch first.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;

using TeachersFriend.Controls;
using TeachersFriend.WCardManager;

namespace TeachersFriend.Controls.wizPrintBias
{
	/// <summary>
	/// Zusammenfassung für ctl_wizPrintBiasFinal.
	/// </summary>
	public class ctl_wizPrintBiasFinal : ctl_wizBasePage
	{
        #region UserInterface

        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Button btnPrintBiasPage;

        #endregion
		
        /// <summary>
        /// Must come from the PrintBias constructor before the print button is used, because
        /// BiasPrintPage writes to and reads from it.
        /// </summary>
        protected PrintBias m_PrintBias;
        
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Designer constructor; m_PrintBias stays null on this path.
        /// </summary>
        public ctl_wizPrintBiasFinal()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        public ctl_wizPrintBiasFinal(PrintBias pb)
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
            // Keeps the collection's shared object, the same one the other pages receive and
            // FinalValidate saves.
            m_PrintBias = pb;
		}

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnPrintBiasPage = new System.Windows.Forms.Button();
            this.frmInfo.SuspendLayout();
            this.frmInfo.Controls.Add(this.btnPrintBiasPage);
            this.frmInfo.Controls.Add(this.txtInfo);
            this.frmInfo.Name = "frmInfo";
            this.frmInfo.Text = "Testseite drucken";
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Location = new System.Drawing.Point(16, 32);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(408, 128);
            this.txtInfo.TabIndex = 20;
            this.txtInfo.TabStop = false;
            this.txtInfo.Text = "Ihre gemessenen Abstände wurden übernommen. Zur Kontrolle können Sie jetzt eine " +
                "korrigierte Testseite drucken.\r\n\r\nDazu betätigen Sie die Schaltfläche \r\n\t\"Testseite zur" +
                " Druckereinstellung jetzt drucken\"\r\n\r\nAuf der korrigierten Testseite sollten alle " +
                "Rahmenabstände zum Blattrand 20 mm betragen.\r\n\r\nMit 'Fertigstellen' werden die " +
                "Werte gespeichert.";
            // 
            // btnPrintBiasPage
            // 
            this.btnPrintBiasPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintBiasPage.Location = new System.Drawing.Point(192, 240);
            this.btnPrintBiasPage.Name = "btnPrintBiasPage";
            this.btnPrintBiasPage.Size = new System.Drawing.Size(248, 24);
            this.btnPrintBiasPage.TabIndex = 1;
            this.btnPrintBiasPage.Text = "Testseite zur Druckereinstellung jetzt drucken";
            this.btnPrintBiasPage.Click += new System.EventHandler(this.btnPrintBiasPage_Click);
            // 
            // ctl_wizPrintBiasFirstPrint
            // 
            this.Name = "ctl_wizPrintBiasFirstPrint";
            this.Enter += new System.EventHandler(this.ctl_wizPrintBiasFinal_Enter);
            this.frmInfo.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// This page has no input, so it never blocks navigation.
        /// </summary>
        public override bool PageDataValid()
        {
            return true;
        }

        /// <summary>
        /// No control on this page holds data, so there is nothing to copy in either direction.
        /// </summary>
        public override void UpdateUIData(bool bSaveAndValidate)
        {
            ;
        }

        /// <summary>
        /// Finishing is allowed whether or not the corrected page was printed.
        /// </summary>
        public override bool PageFinalValidate()
        {
            return true;
        }

        private void ctl_wizPrintBiasFinal_Enter(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The PrintPage handler never sets HasMorePages, so each click prints exactly one page;
        /// the confirmation box is shown once Print returns.
        /// </summary>
        private void btnPrintBiasPage_Click(object sender, System.EventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler (this.BiasPrintPage);
            pd.Print();
            pd.Dispose();
            String strInfo = "Die korregierte Testseite wurde zum Drucker gesandt.\n\r"
                +"Die Abstände zum Rand sollten jetzt alle exakt 20 mm betragen\n\r";
            MessageBox.Show(strInfo,"Testseite",MessageBoxButtons.OK,MessageBoxIcon.Information);

        }


        private void BiasPrintPage (object sender, PrintPageEventArgs ev)
        {
            // From here on, every integer coordinate is a millimetre value. PaperSize reports
            // hundredths of an inch, so 827 for A4 becomes about 210 mm through
            // HundredthsOfInch2MM.
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;
            int   nWidth  = PrintBias.HundredthsOfInch2MM(ev.PageSettings.PaperSize.Width);
            int   nHeight = PrintBias.HundredthsOfInch2MM(ev.PageSettings.PaperSize.Height);
            int   nRight  = PrintBias.HundredthsOfInch2MM(ev.PageBounds.Right);
            int   nleft   = PrintBias.HundredthsOfInch2MM(ev.PageBounds.Left);
            Pen   p       = new Pen(Color.Black, 0.5f);
            // Set before the two Point2Real calls on the following line, so PrintBias holds this
            // job's page settings when they run.
            m_PrintBias.PageSettings = ev.PageSettings;
            Rectangle r = new Rectangle();
            // Unlike the first print, the corner is not the raw FrameDistanceMM but comes from
            // PrintBias for both x and y. The size is computed the same way as on the first print.
            r.Location = new Point ( m_PrintBias.Point2RealFrontSidePoint(ctl_wizPrintBiasEnter.FrameDistanceMM),m_PrintBias.Point2RealFrontSidePointTop(ctl_wizPrintBiasEnter.FrameDistanceMM));
            // Subtracting twice the distance leaves a 20 mm gap on the far sides too: with a 210 mm
            // width, the frame is 170 mm wide and ends at 190 mm.
            r.Size     = new Size (nWidth - 2*ctl_wizPrintBiasEnter.FrameDistanceMM,nHeight - 2*ctl_wizPrintBiasEnter.FrameDistanceMM);
            ev.Graphics.DrawRectangle(p,r);
            // The size 18 is in points, because this Font constructor does not follow the
            // millimetre PageUnit set on the Graphics.
            Font drawFont = new Font("Arial",18.0f);
            StringFormat sf = new StringFormat();
            sf.Alignment     = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            String strInfo = "Dies ist ein Abgleichdruck zur optimalen Druckanpassung\n\r"
                + "von TeachersMate an Ihren Drucker.\n\r"
                + "\n\r"
                + "Bitte messen Sie die Abstände des Rahmens zum jeweiligen Seitenrand\n\r"
                + "und tragen diese Werte in Millimeter in den Druckeinstellungsdialog ein";
            // The centred StringFormat places the text in the middle of the rectangle, both
            // horizontally and vertically.
            PrintBias.DrawStringMM((PrintDocument)sender,ev.Graphics,strInfo,drawFont,r,sf);
            // The pen, font and format are created for each page and released here.
            p.Dispose();
            drawFont.Dispose();
            sf.Dispose();
        }

	}

	/// <summary>
	/// Zusammenfassung für ctl_wizPrintBiasFirstPrint.
	/// </summary>
    public class ctl_wizPrintBiasFirstPrint : ctl_wizBasePage
	{
        #region UserInterface
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Button btnPrintBiasPage;
        #endregion
		
        /// <summary>
        /// The same shared PrintBias as on the final page. This page only stores it and does not
        /// use it when printing.
        /// </summary>
        protected PrintBias m_PrintBias;
        
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Becomes true only at the end of a completed print click; PageFinalValidate reads it to
        /// decide whether to ask the user.
        /// </summary>
        protected bool m_bTestPrinted = false;

        public ctl_wizPrintBiasFirstPrint()
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
        }

        public ctl_wizPrintBiasFirstPrint(PrintBias pb)
        {
            // Dieser Aufruf ist für den Windows Form-Designer erforderlich.
            InitializeComponent();
            m_PrintBias = pb;
		}

        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.btnPrintBiasPage = new System.Windows.Forms.Button();
            this.frmInfo.SuspendLayout();
            this.frmInfo.Controls.Add(this.btnPrintBiasPage);
            this.frmInfo.Controls.Add(this.txtInfo);
            this.frmInfo.Name = "frmInfo";
            this.frmInfo.Text = "Testseite drucken";
            // 
            // txtInfo
            // 
            this.txtInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
                | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfo.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfo.Location = new System.Drawing.Point(16, 32);
            this.txtInfo.Multiline = true;
            this.txtInfo.Name = "txtInfo";
            this.txtInfo.ReadOnly = true;
            this.txtInfo.Size = new System.Drawing.Size(408, 128);
            this.txtInfo.TabIndex = 20;
            this.txtInfo.TabStop = false;
            this.txtInfo.Text = "Um Ihren Drucker exakt einstellen zu können, muss eine Testseite gedruckt werden" +
                ".\r\n\r\nZum Drucken der Testseite betätigen Sie die Schaltfläche \r\n\t\"Testseite zur" +
                " Druckereinstellung jetzt drucken\"\r\n\r\nNachdem die Testseite gedruckt ist, müsse" +
                "n sie die jeweiligen Rahmenabstände \r\nzum Blattrand eingeben.\r\n\r\nDies geschieh" +
                "t auf der nächsten Seite dieses Assistenten.";
            // 
            // btnPrintBiasPage
            // 
            this.btnPrintBiasPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrintBiasPage.Location = new System.Drawing.Point(192, 240);
            this.btnPrintBiasPage.Name = "btnPrintBiasPage";
            this.btnPrintBiasPage.Size = new System.Drawing.Size(248, 24);
            this.btnPrintBiasPage.TabIndex = 1;
            this.btnPrintBiasPage.Text = "Testseite zur Druckereinstellung jetzt drucken";
            this.btnPrintBiasPage.Click += new System.EventHandler(this.btnPrintBiasPage_Click);
            // 
            // ctl_wizPrintBiasFirstPrint
            // 
            this.Name = "ctl_wizPrintBiasFirstPrint";
            this.Enter += new System.EventHandler(this.ctl_wizPrintBiasFirstPrint_Enter);
            this.frmInfo.ResumeLayout(false);

        }
		#endregion

        public override bool PageDataValid()
        {
            return true;
        }

        public override void UpdateUIData(bool bSaveAndValidate)
        {
            ;
        }

        /// <summary>
        /// Cases: already printed gives true at once. Not printed, then Yes prints and returns
        /// true, No returns true without printing, and Cancel returns false, so the wizard stays on
        /// this page.
        /// </summary>
        public override bool PageFinalValidate()
        {
            if (m_bTestPrinted)
            {
                return true;
            }
            else
            {
                string strInfo = "Sie haben noch keine Testseite gedruckt.\n\r"
                    + "Diese wird zur Eingabe der Informationen auf der nächsten Seite benötigt.\n\r\n\r"
                    + "Soll die Testseite jetzt gedruckt werden?";
                DialogResult dlgResult = MessageBox.Show(strInfo,"Testseite",MessageBoxButtons.YesNoCancel , MessageBoxIcon.Warning);
                if (dlgResult == DialogResult.Cancel)
                {
                    return false;
                }
                else if (dlgResult == DialogResult.Yes)
                {
                    // Passing nulls works because the handler reads neither argument. It also sets
                    // m_bTestPrinted, so the question is not asked again.
                    btnPrintBiasPage_Click (null,null);
                }
                return true;
            }
        }

        private void ctl_wizPrintBiasFirstPrint_Enter(object sender, System.EventArgs e)
        {

        }

        private void btnPrintBiasPage_Click(object sender, System.EventArgs e)
        {
            PrintDocument pd = new PrintDocument();
            pd.PrintPage += new PrintPageEventHandler (this.BiasPrintPage);
            pd.Print();
            pd.Dispose();
            String strInfo = "Die Testseite wurde zum Drucker gesandt.\n\r"
                + "Zur Eingabe der Kalibrierungswerte wechseln Sie auf die nächste\n\r"
                +"Seite über die 'WEITER'-Schaltfläche.";
            MessageBox.Show(strInfo,"Testseite",MessageBoxButtons.OK,MessageBoxIcon.Information);
            // Set last, so if Print throws, the flag stays false and the question is asked again.
            m_bTestPrinted = true;
        }


        private void BiasPrintPage (object sender, PrintPageEventArgs ev)
        {
            ev.Graphics.PageUnit = GraphicsUnit.Millimeter;
            int   nWidth  = PrintBias.HundredthsOfInch2MM(ev.PageSettings.PaperSize.Width);
            int   nHeight = PrintBias.HundredthsOfInch2MM(ev.PageSettings.PaperSize.Height);
            int   nRight  = PrintBias.HundredthsOfInch2MM(ev.PageBounds.Right);
            int   nleft   = PrintBias.HundredthsOfInch2MM(ev.PageBounds.Left);
            Pen   p       = new Pen(Color.Black, 0.5f);
            Rectangle r = new Rectangle();
            // The corner is the raw distance from the page origin with no PrintBias applied. This
            // is the uncorrected frame the user measures for the next page.
            r.Location = new Point (ctl_wizPrintBiasEnter.FrameDistanceMM,ctl_wizPrintBiasEnter.FrameDistanceMM);
            r.Size     = new Size (nWidth - 2*ctl_wizPrintBiasEnter.FrameDistanceMM,nHeight - 2*ctl_wizPrintBiasEnter.FrameDistanceMM);
            ev.Graphics.DrawRectangle(p,r);
            Font drawFont = new Font("Arial",18.0f);
            StringFormat sf = new StringFormat();
            sf.Alignment     = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;

            String strInfo = "Dies ist ein Abgleichdruck zur optimalen Druckanpassung\n\r"
                + "von TeachersMate an Ihren Drucker.\n\r"
                + "\n\r"
                + "Bitte messen Sie die Abstände des Rahmens zum jeweiligen Seitenrand\n\r"
                + "und tragen diese Werte in Millimeter in den Druckeinstellungsdialog ein";
            // The text sits centred inside the frame, the same as on the final page.
            PrintBias.DrawStringMM((PrintDocument)sender,ev.Graphics,strInfo,drawFont,r,sf);
            p.Dispose();
            drawFont.Dispose();
            sf.Dispose();
        }
	}

    /// <summary>
    /// The wizard definition: a welcome header, three pages added as first print, enter and final,
    /// and a PrintBias they all share.
    /// </summary>
    public class PropPageCollectionPrintBias : PropertyCollection
    {
        public PrintBias PrintBias 
        {
            get 
            {
                return m_PrintBias;
            }
        }

        /// <summary>
        /// Created once together with the collection; each page constructor gets this reference, so
        /// what one page sets, the others and FinalValidate see.
        /// </summary>
        protected PrintBias m_PrintBias = new PrintBias();

        public PropPageCollectionPrintBias()
        {
            // Header
            SetWelcomeInfo("Drucker einrichten" ,
                "Dieser Assistent unterstützt Sie bei der Einrichtung Ihres Druckers.\r\n" +
                "Eine korrekte Einrichtung ist notwendig, um beim Ausdruck von zweiseitigen\r\n" +
                "Dokumenten eine Deckungsgleichheit zwischen Vorder- und Hinterseite \r\n" +
                "garantieren zu können." + "\r\n"
                );

            // Testseite drucken
            ctl_wizBasePage ctlPage = new ctl_wizPrintBiasFirstPrint(m_PrintBias);
            PropPageAdd(ctlPage);

            // Alle Abstände manuell einstellen
            ctlPage = new ctl_wizPrintBiasEnter(m_PrintBias);
            PropPageAdd(ctlPage);

            // Übernehmen...
            ctlPage = new ctl_wizPrintBiasFinal (m_PrintBias);
            PropPageAdd(ctlPage);
        }

        protected override string GetWizzardHeaderString()
        {
            // Header text for the wizard pages, distinct from the welcome title.
            return "Abgleichdruck durchführen";
        } 

        /// <summary>
        /// Finishing is always accepted; the shared PrintBias is saved with whatever the pages
        /// stored in it.
        /// </summary>
        public override void FinalValidate(FinalValidateEventArgs fvea)
        {
            fvea.FinalValid = true;
            m_PrintBias.Save();
        }
    }
}
