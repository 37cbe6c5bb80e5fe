using System;
using System.Text;
using System.Drawing.Printing;
using System.Drawing;

namespace TeachersFriend.WCardManager
{
    /// <summary>
    /// Per-printer margin offsets in millimetres, serialized to XML next to the executable; only
    /// the four Delta values survive a save and load.
    /// </summary>
    public class PrintBias
    {
        // Ränder des Druckes, und zwar am Drucker, wie er sein soll
        // (eg absolut)
        public int DeltaTop
        {
            set { m_DeltaTop = value; }
            get { return m_DeltaTop; }
        }

        public int DeltaBottom
        {
            set { m_DeltaBottom = value; }
            get { return m_DeltaBottom; }
        }

        public int DeltaRight
        {
            set { m_DeltaRight = value; }
            get { return m_DeltaRight; }
        }

        public int DeltaLeft
        {
            set { m_DeltaLeft = value; }
            get { return m_DeltaLeft; }
        }

        public void AddBiasLeft(int iDelta)
        {
            m_DeltaLeft+=iDelta;
        }
        public void AddBiasRight(int iDelta)
        {
            m_DeltaRight += iDelta;
        }

        private int m_DeltaTop=0;
        private int m_DeltaBottom=0;
        private int m_DeltaRight=0;
        private int m_DeltaLeft=0;


        private PageSettings m_PageSetting;

        // 19 cm
        private int m_iPaperWidthMM = 190;
        // 20 cm
        private int m_iPaperHeightMM = 200;

        [System.Xml.Serialization.XmlIgnore]
        public PageSettings PageSettings
        {
            set
            {
                this.m_PageSetting = value;
                // In landscape the paper's height becomes the drawing width, so width and height
                // are swapped before conversion.
                if (value.Landscape)
                {
                    m_iPaperWidthMM = HundredthsOfInch2MM(value.PaperSize.Height);
                    m_iPaperHeightMM = HundredthsOfInch2MM(value.PaperSize.Width);
                    return;
                }
                m_iPaperHeightMM = HundredthsOfInch2MM(value.PaperSize.Height);
                m_iPaperWidthMM = HundredthsOfInch2MM(value.PaperSize.Width);
            }
        }


        [System.Xml.Serialization.XmlIgnore]
        public int UserDrawingWidthMM
        {
            get
            {
                // mit gedrehten Koordinaten liegt der BIAS dann auch verdreht im rechteck


                // auch wieder selbe Regel 
                // denn Margins sind von vornherein schon
                // absolute -- Bias aber relativ
                // selbe Regel wie in Documentproperties (vor lauter muss und muss net)
                if (!m_PageSetting.Landscape)
                {
                    // Portrait width shrinks by the left and right offsets; in landscape the top
                    // and bottom offsets lie along the drawing width instead.
                    return m_iPaperWidthMM - m_DeltaLeft - m_DeltaRight;
                }
                // hier aber unterschied wegen Gruppierung durch for i, for k in print
                return m_iPaperWidthMM - m_DeltaTop - m_DeltaBottom;
                
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public int UserDrawingHeightMM
        {

            get
            {
                // Height is the full paper height with no offsets subtracted.
                return m_iPaperHeightMM;
            }
        }


        // von im BIAS (für GRavur) zentrierten Punkt
        // in Absolut
        // In ORIENTATION
        public int Point2RealBackSidePoint(int iVirtualDistanceFromLeft)
        {

            // ganz normal vom rechten Rand weg rechnen -- Documentproperties
            if (!m_PageSetting.Landscape)
            {
                // Back sides are mirrored: the position counts back from the right edge, so a card
                // at virtual 0 to 60 on 190 mm paper with right offset 5 lands ending at 185.
                return m_iPaperWidthMM - m_DeltaRight - iVirtualDistanceFromLeft;  
            }

            // gedreht -- Von unten rechnen -- d.h. iDelta als X-Bias übergeben
            // (aha, ich schwachi)
            // Mirrored as in portrait, with the bottom offset as the far edge.
            return m_iPaperWidthMM - m_DeltaBottom - iVirtualDistanceFromLeft;
            
        }

        // Vorderseite -- einfach nur absolut zählen
        public int Point2RealFrontSidePoint(int iVirtualDistanceFromLeft)
        {
            if (!m_PageSetting.Landscape)
            {
                return iVirtualDistanceFromLeft + m_DeltaLeft;
            }

            // In landscape the top offset shifts the horizontal position, because the page axes
            // are turned.
            return iVirtualDistanceFromLeft + m_DeltaTop;
        }


        public int Point2RealFrontSidePointTop(int iVirtualDistanceFromTop)
        {
            if (!m_PageSetting.Landscape)
            {
                return iVirtualDistanceFromTop + m_DeltaTop;
            }

            // In landscape the left offset applies to the vertical position.
            return iVirtualDistanceFromTop + m_DeltaLeft;

        }

        public PrintBias()
        {
            
        }

        public PrintBias(PrintBias oCopyFrom)
        {
            this.m_DeltaRight=oCopyFrom.DeltaRight;
            this.m_DeltaLeft = oCopyFrom.DeltaLeft;
            this.m_DeltaTop = oCopyFrom.DeltaTop;
            this.m_DeltaBottom = oCopyFrom.DeltaBottom;
        }

        public static int HundredthsOfInch2MM(int iHundredthsOfInch)
        {
            // Rechnet 1/100 Zoll in MM um
            int iHundredth10MM = PrinterUnitConvert.Convert(iHundredthsOfInch * 10,PrinterUnit.ThousandthsOfAnInch,PrinterUnit.TenthsOfAMillimeter);
            // Converts via thousandths of an inch for precision, then integer-divides tenths of a
            // millimetre, truncating: 100 hundredths (25.4 mm) gives 25.
            return iHundredth10MM / 10;
        }

        /// <summary>
        /// Draws a text into a rectangle given in millimetres. Mono's libgdiplus lays out text in
        /// the device's own unit whatever the page unit (pixels on a preview, points on a
        /// printer): the text goes there, then the page unit is millimetres again.
        /// </summary>
        public static void DrawStringMM(PrintDocument oDoc, Graphics g, string sText, Font oFont, RectangleF rMM, StringFormat sf)
        {
            bool bPreview = oDoc.PrintController.IsPreview;
            g.PageUnit = bPreview ? GraphicsUnit.Pixel : GraphicsUnit.Point;
            float fX = (bPreview ? g.DpiX : 72f) / 25.4f, fY = (bPreview ? g.DpiY : 72f) / 25.4f;
            g.DrawString(sText, oFont, Brushes.Black, new RectangleF(rMM.X * fX, rMM.Y * fY, rMM.Width * fX, rMM.Height * fY), sf);
            g.PageUnit = GraphicsUnit.Millimeter;
        }


        // Xml mit Serialisierung

        public string GetFileName()
        {
            string sFilename = System.Windows.Forms.Application.StartupPath;
            sFilename += "\\PrintBias.xml";
            return sFilename;
        }
        public void Save()
        {
            this.Save(this.GetFileName());
        }
        public void Load()
        {
            this.Load(this.GetFileName());
        }
        public void Save(string sFileName)
        {
            System.Xml.Serialization.XmlSerializer oXSW = new System.Xml.Serialization.XmlSerializer(typeof(PrintBias));
            // The writer is not closed if serialization throws.
            System.IO.TextWriter oTW = new System.IO.StreamWriter(sFileName);
            oXSW.Serialize(oTW, this);
            oTW.Close();
        }

        public void Load(string sFileName)
        {
            try
            {
                System.Xml.Serialization.XmlSerializer xmlSer = new System.Xml.Serialization.XmlSerializer(typeof(PrintBias));
                System.IO.FileStream fileS = new System.IO.FileStream(sFileName, System.IO.FileMode.Open);

                System.Xml.XmlTextReader xmlReader = new System.Xml.XmlTextReader(fileS);
                // DTD processing is prohibited on the settings file.
                xmlReader.DtdProcessing = System.Xml.DtdProcessing.Prohibit;

                PrintBias oCloned = new PrintBias();

                
                // Achtung -- wenn ein Property readonly ist,
                // dann wird geklemmt

                oCloned = (PrintBias)xmlSer.Deserialize(xmlReader);

                // Copying fields into this instance keeps existing references to it valid; a
                // deserialized replacement would not.
                this.m_DeltaLeft=oCloned.m_DeltaLeft;
                this.m_DeltaRight = oCloned.m_DeltaRight;
                this.m_DeltaTop = oCloned.m_DeltaTop;
                this.m_DeltaBottom = oCloned.m_DeltaBottom;

                
                // Any failure, including a missing file, is swallowed and leaves the current
                // offsets unchanged; the stream stays open if deserialization throws.
                fileS.Close();
            }
            catch (Exception ex)
            {
                // not must
                System.String s = ex.Message;
            }
        }




    }




    /// <summary>
    /// Ein zentrales Druckobjekt, das einen WorldCardFolder druckt
    /// </summary>
    public class WCardPrintDocument : PrintDocument
    {
        private WCardFolder m_oItems2Print;
        public WCardFolder Items2Print
        {
            set { m_oItems2Print = value; }
        }

        private Font printFont;

        private Rectangle m_oCardSize;

        // den wievielten der Wörter wir
        // gerade drucken
        private int m_iCurrentItem;

        // Gerade Vorderseite oder Rückseite am Drucken
        private bool m_bFrontSidePrinting;

        // Backside drucken?
        private bool m_bPrintBackside;
        
        // Frontside drucken?
        private bool m_bPrintFrontside;

        // Kleiner interner Versatz wegen
        // Druckerfabrkikat
        private PrintBias m_oPrintBias;

        // Rechtecksrand drucken?
        private bool m_bFrontsideBorder;
        private bool m_bBacksideBorder;

        // mm
        public bool BacksidePrint
        {
            set { this.m_bPrintBackside = value; }
        }
        public void CardSize(int iWidthMM,int iHeightMM)
        {
            m_oCardSize.Width = iWidthMM;
            m_oCardSize.Height = iHeightMM;
        }

        public void CardSize(Rectangle oRec)
        {
            this.m_oCardSize.Width = oRec.Width;
            this.m_oCardSize.Height = oRec.Height;
        }
        public bool FrontsidePrint
        {
            set { this.m_bPrintFrontside = value; }
        }

        public PrintBias PrintBias
        {
            set { m_oPrintBias = new PrintBias(value); }
        }

        public bool FrontsideBorder 
        {
            set { this.m_bFrontsideBorder = value; }
        }
        public bool BacksideBorder
        {
            set { this.m_bBacksideBorder = value; }
        }


        private float m_iBorderWidth;
        public float BorderWidth
        {
            set { m_iBorderWidth = value; }
        }

        private int m_iFontSize;

        public int FontSize
        {
            set { this.m_iFontSize = value; }
        }



        // 1 mm zum Rand
        private float m_iBiasLeft;
        public float BiasLeft
        {
            set { this.m_iBiasLeft = value; }
        }
        // Startet mit GEnreieren eines Driuckkvroganges
        // VOR dem ersten Druck wird gestartet
        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Every print job restarts at the first card, on the front side unless front printing
            // is off.
            this.m_iCurrentItem = 0;
            // erst Vorderseite drucken, Rückseite dann danach
            this.m_bFrontSidePrinting = this.m_bPrintFrontside;
            printFont = new Font("Arial", this.m_iFontSize);
        }


        // 1/100 Zoll
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // In MM drucken -- sehr viel einfacher, wenn man keine
            // Zeichenvorgaben hat
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // These margin values are computed but the layout below uses the bias object instead.
            int iLeft = PrintBias.HundredthsOfInch2MM(e.MarginBounds.Left);
            int iRight = PrintBias.HundredthsOfInch2MM(e.PageSettings.PaperSize.Width - e.MarginBounds.Right);
            int iWidth = PrintBias.HundredthsOfInch2MM(e.MarginBounds.Width);

            int iHeight = PrintBias.HundredthsOfInch2MM(e.MarginBounds.Height);


            int iLMarginBias = PrintBias.HundredthsOfInch2MM(e.PageSettings.Margins.Left);
            int iRTBias = PrintBias.HundredthsOfInch2MM(e.PageSettings.Margins.Right);

            Pen borderPen = new Pen(Color.Black, this.m_iBorderWidth);

            
            // Extra große Ränder wg Bias     
            PrintBias oPrintBiased = new PrintBias(m_oPrintBias);
           
            // The setter needs a PageSettings with a PaperSize, and it must be set before any
            // width or point method, which read it for orientation.
            oPrintBiased.PageSettings = this.DefaultPageSettings;

            // An extra 15 mm is added on top of the stored left and right offsets for every page.
            oPrintBiased.AddBiasLeft(15);
            oPrintBiased.AddBiasRight(15);


            // Koordinaten (mit Margin schon mal schwarzer Pfeffer

            // gedreht IM Querformat
            int iCardCountHorizontal = oPrintBiased.UserDrawingWidthMM / m_oCardSize.Width;
            // Integer division drops partial cards: 190 mm usable width with 60 mm cards gives 3
            // columns.
            int iCardCountVertical = oPrintBiased.UserDrawingHeightMM / m_oCardSize.Height;

            int iCardCounterHorizontal = 0;
            int iCardCounterVertical = 0;


            /** Zeile = Vertikal **/
            /** Spalte = UNWICHTIG alles geht vertikal **/

            // Wir drucken von oben nach unten,
            // Spalten von links nach rechts

            // schedules all the words
            int iWordCount = m_oItems2Print.m_lstWordCards.Count;
            // Fills row by row, left to right, and stops as soon as all cards are placed;
            // m_iCurrentItem carries over between pages.
            for (iCardCounterVertical = 0; iCardCounterVertical < iCardCountVertical && (this.m_iCurrentItem < iWordCount); iCardCounterVertical++)
            {
                for (iCardCounterHorizontal = 0; iCardCounterHorizontal < (iCardCountHorizontal) && (this.m_iCurrentItem < iWordCount); iCardCounterHorizontal++)
                {
                    // einfach absolut in 190 oder 200 gemessen

                    // Virtuelle...???
                    int iVirtualX = iCardCounterHorizontal * this.m_oCardSize.Width;
                    int iVirtualY = iCardCounterVertical * this.m_oCardSize.Height;

                    // reale im Papier...

                    // Vorderseite und Rückseite
                    
                    // Addieren von Margin und Bias
                    // Bei Documentproperties ist es anders
                    // (vom Rand schönen Wert addieren)
                    // Aber hier müssen wir jetzt den Bias vom
                    // relativen Drucker-Rand einbauen
                    // Der relativ gedruckte Anfang -- absolut gedruckten Rand.
                    int iDeltaX = 0;
                    // Back sides pass the card's right edge so the mirrored position gives the
                    // card's left edge.
                    if (m_bFrontSidePrinting)
                        iDeltaX = oPrintBiased.Point2RealFrontSidePoint(iVirtualX);
                    else
                        iDeltaX = oPrintBiased.Point2RealBackSidePoint(iVirtualX + this.m_oCardSize.Width);

                    // Vertical position uses no offset, so top and bottom margins do not shift
                    // rows.
                    int iDeltaY = iVirtualY;


                    // And print word

                    // Beide kamen als Positiv_Absolute-zählende Nummern raus,
                    // weil so alle Drucker die gleiche Probleme machen und eine Linienart im Drucker
                    // wünschen.
                    
                    // Wenn Begrenzungslinien am Druck sind,
                    // drucken wir sie am Anfang (jedesmal eine Wortkarte "Zeichnen")
                    if (m_bFrontSidePrinting && m_bFrontsideBorder || !m_bFrontSidePrinting && m_bBacksideBorder )
                    {
                        e.Graphics.DrawRectangle(borderPen, iDeltaX, iDeltaY, this.m_oCardSize.Width, this.m_oCardSize.Height);
                    }

                    // Draw String zentriert in Customrect

                    // Auf das Drucken hin optimiert
                    // Zentriert, dass wir diese Breite in der Output-Einrichtung wieder adaptieren können
                    RectangleF rectZentriert=new RectangleF(iDeltaX,iDeltaY,this.m_oCardSize.Width,this.m_oCardSize.Height);

                    StringFormat sfZentrierterText=new StringFormat();
                    sfZentrierterText.Alignment=StringAlignment.Center;
                    sfZentrierterText.LineAlignment=StringAlignment.Center;

                    // The folder must hold WCardItem objects; a different type in the list throws
                    // here.
                    WCardItem oCard2Print = (WCardItem)m_oItems2Print.m_lstWordCards[this.m_iCurrentItem];
                    string sText2Print = (m_bFrontSidePrinting) ? oCard2Print.FrontSideText : oCard2Print.BackSideText;

                    PrintBias.DrawStringMM(this, e.Graphics, sText2Print, printFont, rectZentriert, sfZentrierterText);
                    m_iCurrentItem++;

                }
            }
            borderPen.Dispose();

            // wenn noch Angaben zu drucken sind, aber das
            // Blatt voll ist, rufen wir nochmal auf -- :)
            // Standardkonvention lt. Guidelines (nach oben)
            if (m_iCurrentItem < iWordCount)
            {
                // More cards than fit on a page: request another page of the same side.
                e.HasMorePages = true;
                return;
            }


            // Wenn wir noch nicht die Rückseite gedruckt haben,
            // sondern nur die Vorderseite.
            if (this.m_bFrontSidePrinting )
            {
                // After the last front page, rewind to the first card so back sides are printed in
                // the same order.
                this.m_bFrontSidePrinting = false;
                // Alles von vorn drucken
                this.m_iCurrentItem = 0;
                // gibt's Rückseite?
               e.HasMorePages = this.m_bPrintBackside;
                return;
            }

            // Back sides are finished, or front printing was off, so the job ends.
            e.HasMorePages = false;
            return;
        }



    }

}
