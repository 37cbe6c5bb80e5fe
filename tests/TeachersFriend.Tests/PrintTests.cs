/*
 * Print tests for word cards and for the print calibration page. PrintCards prints a card folder
 * on portrait A4 to a preview controller, with fronts, backs and borders, and returns the page
 * images. DarkColumnsMM measures how far ink reaches across the top band of a page. The second
 * test enters measured distances on the calibration page and checks the offsets that PrintBias
 * derives, in portrait and landscape. It also checks that those offsets survive saving and
 * loading.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using TeachersFriend.Controls.wizPrintBias;
using TeachersFriend.WCardManager;
using Xunit;

namespace TeachersFriend.Tests
{
    public class PrintTests
    {
        /// <summary>
        /// Each card's back text is its front text in upper case. PreviewPrintController keeps the
        /// printed pages as images instead of sending them to a printer.
        /// </summary>
        static PreviewPageInfo[] PrintCards(PrintBias bias, params string[] fronts)
        {
            WCardFolder folder = new WCardFolder("Test");
            foreach (string s in fronts)
            {
                WCardItem c = new WCardItem(s);
                c.BackSideText = s.ToUpper();
                folder.AddItem(c);
            }
            WCardPrintDocument doc = new WCardPrintDocument();
            doc.Items2Print = folder;
            // The measured spans below fit two cards 60 mm wide side by side.
            doc.CardSize(60, 30);
            doc.FontSize = 12;
            doc.FrontsidePrint = true;
            doc.BacksidePrint = true;
            doc.FrontsideBorder = true;
            doc.BacksideBorder = true;
            doc.BorderWidth = 0.5f;
            doc.PrintBias = bias;
            // PaperSize takes hundredths of an inch, so 827 × 1169 is A4 at about 210 × 297 mm.
            doc.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169);
            doc.DefaultPageSettings.Landscape = false;
            PreviewPrintController pc = new PreviewPrintController();
            doc.PrintController = pc;
            doc.Print();
            return pc.GetPreviewPageInfo();
        }

        /// Leftmost and rightmost dark columns in the top band of a page, in millimetres.
        static double[] DarkColumnsMM(PreviewPageInfo p)
        {
            Bitmap b = new Bitmap(p.Image);
            int first = -1, last = -1;
            // Columns are scanned left to right, and only the top eighth of the page is searched.
            // The first dark pixel in a column records it and breaks to the next column, leaving
            // first and last at the outermost inked columns; both stay -1 if none is found. Dark
            // means brightness under 0.5 and not fully transparent.
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height / 8; y++)
                    if (b.GetPixel(x, y).GetBrightness() < 0.5 && b.GetPixel(x, y).A > 0)
                    {
                        if (first < 0) first = x;
                        last = x;
                        break;
                    }
            // Converts pixels to millimetres from the image's horizontal resolution: 25.4 mm per
            // inch divided by dots per inch.
            double mmPerPixel;
            using (Graphics g = Graphics.FromImage(p.Image))
                mmPerPixel = 25.4 / g.DpiX;
            return new[] { first * mmPerPixel, last * mmPerPixel };
        }

        [Fact]
        public void CardsLaidOutFrontThenMirroredBackAndShiftedByCalibration()
        {
            // Two cards give one front page and one back page.
            PreviewPageInfo[] pages = PrintCards(new PrintBias(), "one", "two");
            Assert.Equal(2, pages.Length);
            double[] front = DarkColumnsMM(pages[0]);
            double[] back = DarkColumnsMM(pages[1]);
            // two cards side by side from 15 mm; backs mirrored from the right edge
            Assert.InRange(front[0], 13, 17);
            Assert.InRange(front[1], 133, 137);
            Assert.InRange(back[1], 193, 197);
            Assert.InRange(back[0], 73, 77);

            PrintBias bias = new PrintBias();
            // With these offsets the front's left edge moves from 15 to about 20 mm, and the
            // back's right edge from 195 to about 199 mm.
            bias.DeltaLeft = 5;
            bias.DeltaRight = -4;
            pages = PrintCards(bias, "one", "two");
            Assert.InRange(DarkColumnsMM(pages[0])[0], 18, 22);
            Assert.InRange(DarkColumnsMM(pages[1])[1], 197, 201);
        }
    

        [Fact]
        public void MeasuredDistancesBecomeOffsetsThatSurviveSaveAndLoad()
        {
            PrintBias pb = new PrintBias();
            ctl_wizPrintBiasEnter page = new ctl_wizPrintBiasEnter(pb);
            // UpdateUIData(false) fills the controls from the PrintBias, and true reads them back.
            // With no offsets, the left field shows the 20 mm at which the frame is printed.
            page.UpdateUIData(false);
            Assert.Equal(20, UiDriver.Get<System.Windows.Forms.NumericUpDown>(page, "nudLeft").Value);
            UiDriver.Get<System.Windows.Forms.NumericUpDown>(page, "nudLeft").Value = 23;
            UiDriver.Get<System.Windows.Forms.NumericUpDown>(page, "nudRight").Value = 17;
            UiDriver.Get<System.Windows.Forms.NumericUpDown>(page, "nudTop").Value = 18;
            UiDriver.Get<System.Windows.Forms.NumericUpDown>(page, "nudBottom").Value = 22;
            page.UpdateUIData(true);

            PageSettings ps = new PageSettings();
            ps.PaperSize = new PaperSize("A4", 827, 1169);
            ps.Landscape = false;
            // PageSettings gives the conversions the paper size and orientation; the back-side
            // mapping depends on the page width.
            pb.PageSettings = ps;
            // the frame printed at 20 mm landed at 23 mm from the left and 18 mm from the top
            Assert.Equal(17, pb.Point2RealFrontSidePoint(20));
            Assert.Equal(22, pb.Point2RealFrontSidePointTop(20));
            Assert.Equal(210 - 3 - 60, pb.Point2RealBackSidePoint(60));
            // turned: the bottom offset is the far edge, and backs stay mirrored
            ps.Landscape = true;
            pb.PageSettings = ps;
            // In landscape the width is about 296 mm, and the bottom offset of −2 applies: 296 + 2
            // − 60 = 238.
            Assert.Equal(296 + 2 - 60, pb.Point2RealBackSidePoint(60));
            ps.Landscape = false;
            pb.PageSettings = ps;

            string file = System.IO.Path.GetTempFileName();
            pb.Save(file);
            PrintBias loaded = new PrintBias();
            loaded.Load(file);
            // Each saved delta is 20 minus the measured distance. Left 23 gives −3, right 17 gives
            // 3, top 18 gives 2 and bottom 22 gives −2.
            Assert.Equal(new[] { -3, 3, 2, -2 }, new[] { loaded.DeltaLeft, loaded.DeltaRight, loaded.DeltaTop, loaded.DeltaBottom });
            ctl_wizPrintBiasEnter again = new ctl_wizPrintBiasEnter(loaded);
            again.UpdateUIData(false);
            // The page loaded from file shows 20 − (−3) = 23 again in the left field.
            Assert.Equal(23, UiDriver.Get<System.Windows.Forms.NumericUpDown>(again, "nudLeft").Value);
        }
    }
}
