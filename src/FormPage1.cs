/*
 * Draws the first page of a premium finance note onto a GDI+ Graphics surface, using one agent
 * row, one customer row and one policies row. GeneratePage calls the three section methods from
 * top to bottom, then draws the title, the authorization labels and the footer, and finally writes
 * a small debug file if a fixed directory exists. Every string and line is placed at absolute page
 * coordinates, and rows advance by the fixed fontHeight rather than by measured text. The brush,
 * pen, fonts and one StringFormat are fields shared by all methods, so each section sets the
 * alignment it needs before it draws. Section 2 gets its policy rows from two helpers that turn
 * numbered column groups of the policies row into sorted Policy lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Xml.Linq;

namespace MelmeVo
{
    /// <summary>
    /// Class to handle printing to the page
    /// </summary>
    internal class FormPage1
    {
        /// <summary>
        /// One black brush and one black pen draw every string, rule, checkbox and X-mark on the
        /// page.
        /// </summary>
        private SolidBrush brush = new SolidBrush( Color.Black );
        private Font largeFont = new Font( "Arial", 12 );
        private Font normalFont = new Font( "Arial", 8 );
        private Font smallFont = new Font( "Arial", 6 );
        /// <summary>
        /// This is the fixed line step for every row, whichever font drew it, so a largeFont amount
        /// row moves down the same 12.26 as a normalFont row. Changing it shifts every relative row
        /// in all sections. The rows placed at absolute Y values, such as 425, 475, 600 and 1037,
        /// do not move.
        /// </summary>
        private float fontHeight = 12.26F;
        private Pen blackPen = new System.Drawing.Pen( System.Drawing.Color.Black );
        /// <summary>
        /// One StringFormat instance is shared by all methods, and its Alignment is changed in
        /// place. The alignment left by one draw carries into the next until it is reset, so each
        /// section sets Near or Center at its start.
        /// </summary>
        private StringFormat sf = StringFormat.GenericTypographic;

        /// <summary>
        /// Generates each page to be printed
        /// </summary>
        internal void GeneratePage( Graphics g, MelmeVoDataSet.AgentRow agentRow,
                                                MelmeVoDataSet.CustomerRow customerRow,
                                                MelmeVoDataSet.PoliciesRow policyRow)
        {
            // The sections are drawn before the page title. The title and the authorization labels
            // use Y 50 and 62.26, above section 1, which starts at Y 75. Section 3 leaves sf Near,
            // and the alignment is set again below before any header text is drawn.
            GenerateSection1( g, policyRow );
            GenerateSection2( g, policyRow );
            GenerateSection3( g, customerRow, agentRow );

            // The frame for page-level text is 750 wide from X 50, so the centered title and
            // footer are centered around X 425.
            float x = 50;
            float y = 50;
            float width = 750f;
            float height = 1000f;

            // RECTANGLE
            RectangleF rect = new RectangleF( x, y, width, height );
            // STRING FORMAT
            sf.Alignment = StringAlignment.Center;
            g.DrawString( "PREMIUM FINANCE NOTE", largeFont, brush, rect, sf );
            sf.Alignment = StringAlignment.Near;                      // draw top aligned text into the rectangle
            // Only X moves here. The rectangle keeps its 750 width, so both labels start at X 570,
            // one line apart at Y 50 and 62.26.
            rect.X = 570;
            g.DrawString( "CHECK OR LOAN", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "AUTHORIZATION #", normalFont, brush, rect, sf );

            sf.Alignment = StringAlignment.Center;
            // X goes back to 50 so the footer is centered on the same frame as the title.
            rect.X = x;
            // The footer is placed near the bottom of the 1000-high frame (50 + 1000 = 1050 is the
            // frame bottom); its second line is one fontHeight lower at 1049.26.
            rect.Y = 1037;
            g.DrawString("WELRENIX-PREMIUM ACCEPTANCE CO, PO BOX 1000, 100 MAIN ST N, ANYTOWN MN 55000",
                            normalFont, brush, rect, sf);

            rect.Y += fontHeight;
            g.DrawString("PH (555) 555-0100, FAX (555) 555-0101, www.lender.example",
                            normalFont, brush, rect, sf);

            // This runs once for each generated page. See WriteDebugInfo for when it writes
            // anything.
            WriteDebugInfo();
        }

        /// <summary>
        /// Writes debug info to an output file, if the debug directory exists
        /// </summary>
        private void WriteDebugInfo()
        {
            // Nothing is written unless the fixed directory already exists. This method never
            // creates it.
            if ( Directory.Exists( "C:\\WELRENIXTemp" ) )
            {
                // The StreamWriter opens the file without append, so each call replaces the
                // earlier content. After several pages, only the last call's info remains.
                TextWriter tw = new StreamWriter( "C:\\WELRENIXTemp\\output.txt" );

                tw.WriteLine("WELRENIX Financial Debug Info");
                tw.WriteLine("Font Height:  " + fontHeight);
               
                tw.Close();
            }
        }

        /// <summary>
        /// Prints Section 1
        /// </summary>
        private void GenerateSection1( Graphics g, MelmeVoDataSet.PoliciesRow policyRow )
        {
            // Section 1 draws the disclosure boxes, the amounts, the lender address, the loan
            // classification checkboxes and the payment schedule. These values are read through
            // typed row accessors with no DBNull check, so a null column makes the accessor throw
            // before anything is drawn.
            decimal financed = policyRow.Financed;
            decimal fincharge = policyRow.FinCharge;
            decimal payments = policyRow.Payments;
            decimal? APR = null;

            // APR is stored as text. Null or empty leaves APR unset, and its amount cell stays
            // blank. Any other text goes through decimal.Parse with the current culture, so
            // non-numeric text throws FormatException. For example, "7.5" parses to 7.5 and is
            // printed below as 7.50%.
            if (!string.IsNullOrEmpty(policyRow.APR))
            {
                APR = decimal.Parse(policyRow.APR);
            }

            int installmentNum = policyRow.InstallmentNum;
            decimal installmentAmt = policyRow.InstallmentAmt;
            string classification = policyRow.Classification;
            DateTime due = policyRow.Due;

            // This is the size of both classification checkboxes. The X-mark diagonals below span
            // the same 10 units.
            float checkboxWidth = 10;
            float checkboxHeight = 10;

            // Section 1 starts at Y 75, just under the title and authorization labels that
            // GeneratePage draws.
            float x = 50;
            float y = 75;
            float width = 750f;
            float height = 1000f;

            RectangleF rect = new RectangleF( x, y, width, height );
            sf.Alignment = StringAlignment.Near;                      // draw top aligned text into the rectangle
            // BOXES
            // Top Boxes
            g.DrawLine( blackPen, new PointF( rect.X, rect.Y ), new PointF( rect.X + width, rect.Y ) );
            // The top row of boxes is a rule at Y 75 from X 50 to 800, with verticals 100 units
            // down at X 50, 200, 350 and 500. This gives three closed columns 150 wide and an open
            // APR column from X 500.
            g.DrawLine( blackPen, new PointF( rect.X, rect.Y ), new PointF( rect.X, rect.Y + 100 ) );
            g.DrawLine( blackPen, new PointF( rect.X + 150, rect.Y ), new PointF( rect.X + 150, rect.Y + 100 ) );
            g.DrawLine( blackPen, new PointF( rect.X + 300, rect.Y ), new PointF( rect.X + 300, rect.Y + 100 ) );
            g.DrawLine( blackPen, new PointF( rect.X + 450, rect.Y ), new PointF( rect.X + 450, rect.Y + 100 ) );

            // From here rect.Y is 87.26. The bottom rule lands at 337.26, and its verticals rise
            // to 237.26 to frame the payment schedule.
            rect.Y += fontHeight;
            // Bottom Boxes            
            g.DrawLine( blackPen, new PointF( rect.X, rect.Y + 250 ), new PointF( rect.X + width, rect.Y + 250 ) );
            g.DrawLine( blackPen, new PointF( rect.X, rect.Y + 250 ), new PointF( rect.X, rect.Y + 150 ) );
            g.DrawLine( blackPen, new PointF( rect.X + 150, rect.Y + 250 ), new PointF( rect.X + 150, rect.Y + 150 ) );
            g.DrawLine( blackPen, new PointF( rect.X + 300, rect.Y + 250 ), new PointF( rect.X + 300, rect.Y + 150 ) );
            g.DrawLine( blackPen, new PointF( rect.X + 450, rect.Y + 250 ), new PointF( rect.X + 450, rect.Y + 150 ) );

            // COLUMN HEADERS
            rect.X = 55;
            // Header text starts 5 units right of each vertical rule, at X 55, 205, 355 and 505.
            // Each row resets X to 55 and steps by the 150-wide column.
            g.DrawString( "A. AMOUNT FINANCED", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "B. FINANCE CHARGE", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "C. TOTAL OF PAYMENTS", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "APR", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            rect.X = 55;
            g.DrawString( "The amountof credit", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "The dollar amount", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "Amount paid after", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "The cost of your", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            rect.X = 55;
            g.DrawString( "provided to you or", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "the credit will cost you.", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "making all payments.", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "credit as a yearly rate.", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            rect.X = 55;
            rect.X += 150;
            // The asterisk markers line up under the finance charge and APR columns and refer to
            // the two footnote lines drawn above the payment schedule.
            g.DrawString( "**", normalFont, brush, rect, sf );
            // These two steps skip the total-of-payments column and land at X 505, under APR.
            rect.X += 150;
            rect.X += 150;
            g.DrawString( "*       **", normalFont, brush, rect, sf );
            rect.Y += fontHeight;


            // The amounts are drawn on the row at Y 124.04 in largeFont, 10 units further in than
            // the headers: X 65, 215, 365 and 515. The "C" format uses the current culture's
            // currency symbol and separators.
            rect.X = 65;
            g.DrawString( financed.ToString( "C" ), largeFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( fincharge.ToString( "C" ), largeFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( payments.ToString( "C" ), largeFont, brush, rect, sf );
            rect.X += 150;
            // With no APR, the fourth cell stays empty. N2 always prints two decimals, so 12
            // becomes 12.00%.
            if ( APR.HasValue )
            {
                g.DrawString( APR.Value.ToString( "N2" ) + "%", largeFont, brush, rect, sf );
            }

            // TOP RIGHT ADDRESS
            sf.Alignment = StringAlignment.Far;
            // Far alignment right-justifies each address line against X 805 (X 55 plus width 750).
            // The seven lines run from Y 87.26 (y plus one line) down to 160.82.
            rect.X = 55;
            rect.Width = width;
            rect.Y = y + fontHeight;
            g.DrawString( "WELRENIX-PREMIUM ACCEPTANCE CO", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "PO BOX 1000", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "100 MAIN ST N", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "ANYTOWN, MN 55000", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "PHONE (555)555-0100", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "FAX (555)555-0101", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "TOLL FREE (800)555-0102", normalFont, brush, rect, sf );

            sf.Alignment = StringAlignment.Near;                      // draw top aligned text into the rectangle
            // Four lines below the last address line puts the classification label at Y 209.86.
            // The two options follow at 222.12 and 234.38, indented to X 665 so the checkboxes fit
            // at X 650.
            rect.Y += fontHeight * 4;
            rect.X = 650;
            g.DrawString( "LOAN CLASSIFICATION:", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            rect.X += 15;
            g.DrawString( "Personal/Consumer", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "Commercial/Agricultural", normalFont, brush, rect, sf );

            // Commercial Box
            rect.X = 650;
            // rect.Y is still on the Commercial line (234.38), so that box is drawn first. The +1
            // drops each box one unit below the line's top, and the X-mark uses the same offset.
            g.DrawRectangle( blackPen, rect.X, rect.Y + 1, checkboxWidth, checkboxHeight );
            // Personal Box
            rect.Y -= fontHeight;
            // One line back up places the Personal box at 222.12.
            g.DrawRectangle( blackPen, rect.X, rect.Y + 1, checkboxWidth, checkboxHeight );
            // X-Mark
            float markY = rect.Y;
            if ( classification.Equals( "Commercial" ) )
            {
                markY += fontHeight;
            }
            // The two diagonals join opposite corners of the 10 by 10 box, from X 650 to 660 and
            // from markY+1 to markY+11, drawing an X inside it.
            g.DrawLine( blackPen, new PointF( rect.X, markY + 1 ), new PointF( rect.X + 10, markY + 11 ) );
            g.DrawLine( blackPen, new PointF( rect.X, markY + 11 ), new PointF( rect.X + 10, markY + 1 ) );

            // Moves up two lines from the personal box, so the footnotes start one line above the
            // classification label whichever box was marked.
            rect.Y -= (fontHeight * 2);
            rect.X = x;
            // Specifics
            g.DrawString( "*APR does not include a non-refundable application/filing fee in the amount of $20 plus 1% of the amount financed.", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "**Includes the application/filing fee.  (Annual Percentage Rate must be entered if Personal/Consumer is checked.", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            // The footnotes land at Y 197.60 and 209.86, and this heading at 222.12. rect.Width is
            // still 750 from the address block, so these lines start at X 50.
            g.DrawString( "YOUR PAYMENT SCHEDULE WILL BE", normalFont, brush, rect, sf );
            // The schedule headers sit two lines lower, at Y 246.64, in the same 150-wide columns.
            // The step to X 505 is overwritten by the reset below, so nothing is drawn there.
            rect.Y += ( fontHeight * 2 );
            rect.X = 55;
            g.DrawString( "NUMBER OF", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "AMOUNT OF", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "FIRST INSTALLMENT DUE", normalFont, brush, rect, sf );
            rect.X += 150;
            rect.Y += fontHeight;
            rect.X = 55;
            g.DrawString( "INSTALLMENTS", normalFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( "INSTALLMENTS", normalFont, brush, rect, sf );

            // The values go two lines under the second header row, at Y 283.42, offset to X 65,
            // 215 and 365. The count is a plain integer, and the due date uses the current
            // culture's short date pattern.
            rect.Y += ( fontHeight * 2 );
            rect.X = 65;
            g.DrawString( installmentNum.ToString(), largeFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( installmentAmt.ToString( "C" ), largeFont, brush, rect, sf );
            rect.X += 150;
            g.DrawString( due.ToShortDateString(), largeFont, brush, rect, sf );


            // Moving back up two lines and right to X 525 starts the installment terms beside the
            // schedule. Their rows are at 258.90, 271.16, 295.68 and 307.94, level with the
            // INSTALLMENTS header row.
            rect.Y -= ( fontHeight * 2 );
            rect.X += 160;
            g.DrawString( "SUCCEEDING MONTHLY INSTALLMENTS are due on", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "the same day of each secceding month until paid in full.", normalFont, brush, rect, sf );
            rect.Y += ( fontHeight * 2 );
            g.DrawString( "LATE FEE:  If a payment is ten or more days late, a 5%", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "collection/delinquency charge will be added.", normalFont, brush, rect, sf );

        }
        
        /// <summary>
        /// Prints Section 2
        /// </summary>
        private void GenerateSection2(Graphics g, MelmeVoDataSet.PoliciesRow policyRow )
        {
            // Section 2 draws the schedule of policies, the special items with checkboxes, and the
            // totals. Both policy lists are built before any drawing, so an unparsable term in any
            // included slot throws before this section draws anything.
            List<Policy> sec1Policies                   = FillSection1Policies( policyRow );
            List<Policy> sec2Policies                   = FillSection2Policies( policyRow );
            decimal totalSections                       = policyRow.TotalSections;
            decimal down                                = policyRow.Down;
            decimal? slTax = null;
            // The `is` operator binds tighter than `==`, so each test reads as (value is DBNull)
            // == false. Each optional amount or description is read only when its column is
            // non-null, because the typed accessor would throw on a null column. A null here later
            // means the checkbox stays unmarked and no amount is printed.
            if ( policyRow[ "SLTax" ] is System.DBNull == false )
            {
                slTax = policyRow.SLTax;
            }
            decimal? fees = null;
            if ( policyRow[ "Fees" ] is System.DBNull == false )
            {
                fees = policyRow.Fees;
            }
            decimal? stampFees = null;
            if ( policyRow[ "StampFees" ] is System.DBNull == false )
            {
                stampFees = policyRow.StampFees;
            }
            decimal? other1 = null;
            if ( policyRow[ "Other1" ] is System.DBNull == false )
            {
                other1 = policyRow.Other1;
            }
            decimal? other2 = null;
            if ( policyRow[ "Other2" ] is System.DBNull == false )
            {
                other2 = policyRow.Other2;
            }
            decimal? other3 = null;
            if ( policyRow[ "Other3" ] is System.DBNull == false )
            {
                other3 = policyRow.Other3;
            }
            string desc1 = null;
            if ( policyRow[ "Description1" ] is System.DBNull == false )
            {
                desc1 = policyRow.Description1;
            }
            string desc2 = null;
            if ( policyRow[ "Description2" ] is System.DBNull == false )
            {
                desc2 = policyRow.Description2;
            }
            string desc3 = null;
            if ( policyRow[ "Description3" ] is System.DBNull == false )
            {
                desc3 = policyRow.Description3;
            }

            float checkboxWidth = 10;
            float checkboxHeight = 10;

            float x = 50;
            // Section 2 starts at Y 325, and its centered title is drawn one line lower, at
            // 337.26, across X 50 to 800.
            float y = 325;
            float width = 750f;
            float height = 300f;

            RectangleF rect = new RectangleF(x, y, width, height);
            sf.Alignment = StringAlignment.Center;
            rect.Y += fontHeight;
            g.DrawString("SCHEDULE OF POLICY(S), TAX, FEES (LIST OLDEST POLICY FIRST)", normalFont, brush, rect, sf);

            sf.Alignment = StringAlignment.Near;
            rect.Y += fontHeight;
            g.DrawString("POLICY NO.", normalFont, brush, rect, sf);
            // The policy table columns start at X 50, 125, 400, 470, 590, 665 and 740. Both row
            // loops below repeat these same offsets, so a column change has to be made in all
            // three places.
            rect.X += 75;
            g.DrawString("INSURANCE COMPANY/GENERAL AGENT/OTHER", normalFont, brush, rect, sf);
            rect.X += 275;
            g.DrawString("PREMIUM", normalFont, brush, rect, sf);
            rect.X += 70;
            g.DrawString("COVERAGE", normalFont, brush, rect, sf);
            rect.X += 120;
            g.DrawString("INCEPTION", normalFont, brush, rect, sf);
            rect.X += 75;
            g.DrawString("EXPIRATION", normalFont, brush, rect, sf);
            rect.X += 75;
            g.DrawString("TERM/YR", normalFont, brush, rect, sf);

            rect.X = x;
            rect.Y += fontHeight;
            // The Section #1 heading is at Y 361.78. Each policy row advances a line before
            // drawing, so the first row is at 374.04.
            g.DrawString("Section #1 - Policy(s) which require less than 20 days to cancel:", normalFont, brush, rect, sf);
            // SECTION 1 POLICIES
            foreach ( Policy p in sec1Policies )
            {
                rect.Y += fontHeight;
                g.DrawString(p.PolicyNumber, normalFont, brush, rect, sf);
                rect.X += 75;
                g.DrawString(p.Agent, normalFont, brush, rect, sf);
                rect.X += 275;
                g.DrawString(p.Premium.ToString("C"), normalFont, brush, rect, sf);
                rect.X += 70;
                g.DrawString(p.Coverage, normalFont, brush, rect, sf);
                rect.X += 120;
                g.DrawString(p.Inception.ToShortDateString(), normalFont, brush, rect, sf);
                rect.X += 75;
                g.DrawString(p.Expiration.ToShortDateString(), normalFont, brush, rect, sf);
                rect.X += 75;
                g.DrawString(p.Term.ToString(), normalFont, brush, rect, sf);
                // X goes back to 50 after each row, so the next row starts in the policy number
                // column.
                rect.X = x;

            }

            // An absolute Y, not a relative step, keeps this heading at 425 however many section 1
            // rows were drawn, including none.
            rect.Y = 425;
            g.DrawString("Section #2 - Policy(s) which require more than 20 days to cancel (e.g. Worker's Comp., Truckers with Filings, etc.):", normalFont, brush, rect, sf);
            // SECTION 2 POLICIES
            foreach (Policy p in sec2Policies)
            {
                // Slots 5 to 7 give at most three rows, at 437.26, 449.52 and 461.78, all above
                // the fixed 475 of the next heading.
                rect.Y += fontHeight;
                g.DrawString(p.PolicyNumber, normalFont, brush, rect, sf);
                rect.X += 75;
                g.DrawString(p.Agent, normalFont, brush, rect, sf);
                rect.X += 275;
                g.DrawString(p.Premium.ToString("C"), normalFont, brush, rect, sf);
                rect.X += 70;
                g.DrawString(p.Coverage, normalFont, brush, rect, sf);
                rect.X += 120;
                g.DrawString(p.Inception.ToShortDateString(), normalFont, brush, rect, sf);
                rect.X += 75;
                g.DrawString(p.Expiration.ToShortDateString(), normalFont, brush, rect, sf);
                rect.X += 75;
                g.DrawString(p.Term.ToString(), normalFont, brush, rect, sf);
                rect.X = x;

            }

            // The special items heading is also placed at an absolute Y, so it does not depend on
            // the section 2 row count.
            rect.Y = 475;
            g.DrawString("Section #3 - Any special items (e.g. Taxes, fees, miniumum fully earned premiums, old balances, etc.):", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            // X moves to 70, which leaves X 50 to 60 for the checkboxes. Amounts are drawn 125
            // further right, at X 195, and descriptions at X 255.
            rect.X += 20;

            // SLTax
            if (slTax.HasValue)
            {
                // Any present value, zero included, draws an X over the checkbox and prints the
                // amount. The X offset is undone right away so the label keeps X 70.
                g.DrawLine(blackPen, new PointF(x, rect.Y + 1), new PointF(x + 10, rect.Y + 11));
                g.DrawLine(blackPen, new PointF(x, rect.Y + 11), new PointF(x + 10, rect.Y + 1));
                rect.X += 125;
                g.DrawString(slTax.Value.ToString("C"), normalFont, brush, rect, sf);
                rect.X -= 125;
            }
            // The box and label are drawn whether or not a value exists. Each of the six
            // special-item rows therefore always shows, one line apart from 487.26 to 548.56.
            g.DrawRectangle(blackPen, x, rect.Y + 1, checkboxWidth, checkboxHeight);
            g.DrawString("S/L TAX", normalFont, brush, rect, sf);
            rect.Y += fontHeight;

            // Fees
            if (fees.HasValue)
            {
                g.DrawLine(blackPen, new PointF(x, rect.Y + 1), new PointF(x + 10, rect.Y + 11));
                g.DrawLine(blackPen, new PointF(x, rect.Y + 11), new PointF(x + 10, rect.Y + 1));
                rect.X += 125;
                g.DrawString(fees.Value.ToString("C"), normalFont, brush, rect, sf);
                rect.X -= 125;
            }
            g.DrawRectangle(blackPen, x, rect.Y + 1, checkboxWidth, checkboxHeight);
            g.DrawString("FULLY EARNED FEES", normalFont, brush, rect, sf);
            rect.Y += fontHeight;

            // Stamp Fees
            if (stampFees.HasValue)
            {
                g.DrawLine(blackPen, new PointF(x, rect.Y + 1), new PointF(x + 10, rect.Y + 11));
                g.DrawLine(blackPen, new PointF(x, rect.Y + 11), new PointF(x + 10, rect.Y + 1));
                rect.X += 125;
                g.DrawString(stampFees.Value.ToString("C"), normalFont, brush, rect, sf);
                rect.X -= 125;
            }
            g.DrawRectangle(blackPen, x, rect.Y + 1, checkboxWidth, checkboxHeight);
            g.DrawString("STAMPING FEE", normalFont, brush, rect, sf);
            rect.Y += fontHeight;

            // Other1
            if (other1.HasValue)
            {
                g.DrawLine(blackPen, new PointF(x, rect.Y + 1), new PointF(x + 10, rect.Y + 11));
                g.DrawLine(blackPen, new PointF(x, rect.Y + 11), new PointF(x + 10, rect.Y + 1));
                rect.X += 125;
                if (other1.HasValue)
                {
                    g.DrawString(other1.Value.ToString("C"), normalFont, brush, rect, sf);
                }
                // The description goes 60 further right, at X 255. Subtracting 185 (125 plus 60)
                // returns X to 70 for the label. A description is printed only inside this block,
                // so one without an amount is never shown.
                rect.X += 60;
                g.DrawString(desc1, normalFont, brush, rect, sf);
                rect.X -= 185;
            }
            g.DrawRectangle(blackPen, x, rect.Y + 1, checkboxWidth, checkboxHeight);
            g.DrawString("OTHER (Describe)", normalFont, brush, rect, sf);
            rect.Y += fontHeight;

            if (other2.HasValue)
            {
                g.DrawLine(blackPen, new PointF(x, rect.Y + 1), new PointF(x + 10, rect.Y + 11));
                g.DrawLine(blackPen, new PointF(x, rect.Y + 11), new PointF(x + 10, rect.Y + 1));
                rect.X += 125;
                if (other2.HasValue)
                {
                    g.DrawString(other2.Value.ToString("C"), normalFont, brush, rect, sf);
                }
                rect.X += 60;
                g.DrawString(desc2, normalFont, brush, rect, sf);
                rect.X -= 185;
            }
            g.DrawRectangle(blackPen, x, rect.Y + 1, checkboxWidth, checkboxHeight);
            g.DrawString("OTHER (Describe)", normalFont, brush, rect, sf);
            rect.Y += fontHeight;

            if (other3.HasValue)
            {
                g.DrawLine(blackPen, new PointF(x, rect.Y + 1), new PointF(x + 10, rect.Y + 11));
                g.DrawLine(blackPen, new PointF(x, rect.Y + 11), new PointF(x + 10, rect.Y + 1));
                rect.X += 125;
                if (other3.HasValue)
                {
                    g.DrawString(other3.Value.ToString("C"), normalFont, brush, rect, sf);
                }
                rect.X += 60;
                g.DrawString(desc3, normalFont, brush, rect, sf);
                rect.X -= 185;
            }
            g.DrawRectangle(blackPen, x, rect.Y + 1, checkboxWidth, checkboxHeight);
            g.DrawString("OTHER (Describe)", normalFont, brush, rect, sf);
            // A two-line gap brings the totals block to Y 573.08.
            rect.Y += fontHeight * 2;


            rect.X = 450;
            // The down-payment formula label spans two lines at X 450, at 573.08 and 585.34. The
            // grand total and the down-payment amount share the second line, at X 300 and X 700.
            g.DrawString("DOWN PAYMENT: (25% X SECT. 1 + 30% X", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            rect.X = x;
            g.DrawString("GRAND TOTAL OF PREMIUMS, FEES, ETC", normalFont, brush, rect, sf);
            rect.X += 250;
            // Both totals are printed as stored on the row. Nothing here adds up the policy, tax
            // or fee amounts.
            g.DrawString(totalSections.ToString("C"), normalFont, brush, rect, sf);

            rect.X = 450;
            g.DrawString("SECT. 2 + 33% SECT. 3 + SECT. 4)", normalFont, brush, rect, sf);
            rect.X += 250;
            g.DrawString(down.ToString("C"), normalFont, brush, rect, sf);
        }

        /// <summary>
        /// Fills and returns the section 1 policies, sorted
        /// </summary>
        private List<Policy> FillSection1Policies( MelmeVoDataSet.PoliciesRow policyRow )
        {
            // Slots 1 to 4 of the policies row feed the section 1 table. A slot is included only
            // when its Inception column is non-null, so a slot with data but no inception date is
            // left out.
            List<Policy> list = new List<Policy>();
            Policy p;

            if ( policyRow[ "Inception1" ] is System.DBNull == false )
            {
                // The other columns of an included slot are read through typed accessors, which
                // throw on a null column. Term is text parsed by int.Parse, so an empty or
                // non-numeric term throws FormatException.
                p = new Policy( policyRow.PolicyNo1,
                           policyRow.Agent1,
                           policyRow.Premium1,
                           policyRow.Coverage1,
                           policyRow.Inception1,
                           policyRow.Expiration1,
                           int.Parse( policyRow.Term1 ) );
                list.Add( p );
            }

            if ( policyRow[ "Inception2" ] is System.DBNull == false )
            {
                p = new Policy( policyRow.PolicyNo2,
                           policyRow.Agent2,
                           policyRow.Premium2,
                           policyRow.Coverage2,
                           policyRow.Inception2,
                           policyRow.Expiration2,
                           int.Parse( policyRow.Term2 ) );
                list.Add( p );
            }

            if ( policyRow[ "Inception3" ] is System.DBNull == false )
            {
                p = new Policy( policyRow.PolicyNo3,
                           policyRow.Agent3,
                           policyRow.Premium3,
                           policyRow.Coverage3,
                           policyRow.Inception3,
                           policyRow.Expiration3,
                           int.Parse( policyRow.Term3 ) );
                list.Add( p );
            }

            if ( policyRow[ "Inception4" ] is System.DBNull == false )
            {
                p = new Policy( policyRow.PolicyNo4,
                           policyRow.Agent4,
                           policyRow.Premium4,
                           policyRow.Coverage4,
                           policyRow.Inception4,
                           policyRow.Expiration4,
                           int.Parse( policyRow.Term4 ) );
                list.Add( p );
            }

            // Sort uses Policy's default comparison, so the row order on the page is whatever that
            // comparison defines, not the slot order.
            list.Sort();
            return list;
        }
        /// <summary>
        /// This follows the FillSection1Policies pattern for slots 5 to 7, which feed the section 2
        /// rows. It returns an empty list when no slot has an Inception value, and the loop then
        /// draws no rows.
        /// </summary>
        private List<Policy> FillSection2Policies( MelmeVoDataSet.PoliciesRow policyRow )
        {
            List<Policy> list = new List<Policy>();
            Policy p;

            if ( policyRow[ "Inception5" ] is System.DBNull == false )
            {
                p = new Policy( policyRow.PolicyNo5,
                           policyRow.Agent5,
                           policyRow.Premium5,
                           policyRow.Coverage5,
                           policyRow.Inception5,
                           policyRow.Expiration5,
                           int.Parse( policyRow.Term5 ) );
                list.Add( p );
            }

            if ( policyRow[ "Inception6" ] is System.DBNull == false )
            {
                p = new Policy( policyRow.PolicyNo6,
                           policyRow.Agent6,
                           policyRow.Premium6,
                           policyRow.Coverage6,
                           policyRow.Inception6,
                           policyRow.Expiration6,
                           int.Parse( policyRow.Term6 ) );
                list.Add( p );
            }

            if ( policyRow[ "Inception7" ] is System.DBNull == false )
            {
                p = new Policy( policyRow.PolicyNo7,
                           policyRow.Agent7,
                           policyRow.Premium7,
                           policyRow.Coverage7,
                           policyRow.Inception7,
                           policyRow.Expiration7,
                           int.Parse( policyRow.Term7 ) );
                list.Add( p );
            }

            list.Sort();
            return list;
        }

        /// <summary>
        /// Prints Section 3
        /// </summary>
        private void GenerateSection3( Graphics g, MelmeVoDataSet.CustomerRow cr, MelmeVoDataSet.AgentRow ar )
        {
            // Section 3 draws the numbered agreement clauses in two columns, then the insured and
            // agent signature lines and their contact blocks. Every agent and customer field is
            // read first through typed accessors, so a null column throws before anything is
            // drawn.
            string a_name       = ar.Name;
            string a_company    = ar.Company;
            string a_address    = ar.Address1;
            string a_city       = ar.City;
            string a_state      = ar.State;
            string a_zip        = ar.Zip;
            string a_phone      = ar.Phone;
            string a_fax        = ar.Fax;

            string c_name       = cr.Name;
            string c_company    = cr.Company;
            string c_address    = cr.Address1;
            string c_city       = cr.City;
            string c_state      = cr.State;
            string c_zip        = cr.Zip;
            string c_phone      = cr.Phone;
            string c_fax        = cr.Fax;

            float x = 50;
            // There are two text columns from Y 600, the left at X 50 and the right at X 450. A
            // rule across X 50 to 800 marks the top of the section.
            float y = 600;
            float width = 800;
            float height = 300;
            RectangleF rect = new RectangleF(x, y, width, height);
            sf.Alignment = StringAlignment.Near;                      // draw top aligned text into the rectangle
            g.DrawLine( blackPen, new PointF( x, y ), new PointF( 800, y ) );
            g.DrawString( "INSURED AGREEMENT WITH WELRENIX PREMIUM ACCEPTANCE COMPANY:", normalFont, brush, rect, sf );
            // The clause text is pre-broken into fixed lines. Each line advances one fontHeight
            // and clauses are separated by two, so clauses 1, 2 and 3 start at 624.52, 710.34 and
            // 808.42.
            rect.Y += fontHeight * 2;
            g.DrawString( "1. I, the borrower, hereby promise to pay you, WELRENIX the lender, the amounts", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "shown in accordance with the payment schedule above and assign to you as", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "security  for this loan any  premium which  may become payable under the", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "policy(s).  If the unearned premium is not sufficient to liquidate this loan, or", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "if any insurer listed files for insolvency or ceases to do business in this state,", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "I understand I must still pay you any remaining balance due.", normalFont, brush, rect, sf );
            rect.Y += ( fontHeight * 2 );
            g.DrawString( "2. If I default, I hereby appoint WELRENIX as attorney in fact with full authority to", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "cancel any policy listed, to receive all sums assigned, and authorize you to", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "execute and deliver on my behalf all documents, forms, receipts and notices", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "relating to any of the above policies.  If I pay you after the cancellation date", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "shown on the ''TEN DAY NOTICE OF INTENT TO CANCEL'' I understand", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "that you have no duty to request that the cancellation be rescinded, and the", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "authority for the policy to be reinstated is at the discretion of the insurer.", normalFont, brush, rect, sf );
            rect.Y += (fontHeight * 2);
            g.DrawString( "3. The finance charge shown shall commence to accrue as of the earliest", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "effective policy inception to the date of my scheduled payments. If I prepay", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "the full amount  due  you  will  refund me part of the  finance  charge. In the", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "event of cancellation, the unearned finance charge will be computed as of", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "the date of cancellation and I will pay you interest from that date until the", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "account is paid in full.", normalFont, brush, rect, sf );

            // Four lines below the last clause line puts the insured signature X at 918.76. This
            // is the same Y as the agent's X in the right column, so the two signature rows line
            // up.
            rect.Y += fontHeight * 4;
            g.DrawString( "X", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            // The rule and the INSURED/DBA label share Y 931.02. The rule runs 350 units, and the
            // date label sits at X 350 at its right end.
            g.DrawLine( blackPen, new PointF( rect.X, rect.Y ), new PointF( rect.X + 350, rect.Y ) );
            g.DrawString( "INSURED/DBA", normalFont, brush, rect, sf );
            rect.X += 300;
            g.DrawString("(Date)", normalFont, brush, rect, sf);

            rect.X = x;
            rect.Y += fontHeight;
            g.DrawString( "ADDRESS/PH:", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            // The name, company and address each take a line whether or not they have text. The
            // city line is therefore always at 992.32 and the phone line at 1004.58.
            g.DrawString( c_name, normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( c_company, normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( c_address, normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            // The city, state and zip line is drawn only when city has non-whitespace text, even
            // if state or zip are filled. Its line is reserved either way.
            if ( !string.IsNullOrWhiteSpace( c_city ) )
            {
                g.DrawString( string.Format( "{0}, {1} {2}", c_city, c_state, c_zip ), normalFont, brush, rect, sf );
            }
            rect.Y += fontHeight;
            // A phone exactly equal to this literal is not printed, while any other value, null or
            // empty included, is. Printing the phone moves X 150 so the fax sits beside it.
            // Without a phone, the fax takes its place at the left.
            if ( c_phone != "(   )    -" )
            {
                g.DrawString( string.Format( "Phone {0}", c_phone ), normalFont, brush, rect, sf );
                rect.X += 150;
            }
            if ( c_fax != "(   )    -" )
            {
                g.DrawString( string.Format( "Fax {0}", c_fax ), normalFont, brush, rect, sf );
            }

            // The right column restarts at the section's top, Y 600 and X 450, so it runs beside
            // the left column rather than below it.
            rect.Y = y;
            rect.X = 450;
            g.DrawString( "4. Any partial pre-payment or return of unearned premium shall not post-", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString("pone  or defer  the due date of any  subsequent installment.   I will either", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("continue my  regular monthly installments until the account is fully paid at", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("which time I will  receive a refund  of part of the finance charge,  or else", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("you may pro-rate  the amount of the remaining installments.  If additional", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("premium is required because of endorsement, or if the premium shown is", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("tentative because it was based upon an application or binder, I will either", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("pay  the additional premium in full or you  will re-compute this loan agree-", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("ment based upon the  additional premium and  I will pay you an additional", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("down payment if required within ten days. If I do neither, I hereby request", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("and authorize you to cancel the policy.", normalFont, brush, rect, sf);
            // Clause 5 runs from 747.12 to 845.20. One more line puts the separating rule and the
            // agent's statement at 857.46.
            rect.Y += fontHeight * 2;

            g.DrawString("5. I agree that on any payment  received ten or more days after the due", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("date  I will be charged a late fee of 5% of the installment amount.   In the", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("event of cancellation or the  reinstatement of any  policy listed  I will pay", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("you  $10,  and for an unpaid check  $30  as a processing fee.   I will also", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("replace the unpaid check with  guaranteed funds.  In the event of default,", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("and if you  pursue on my behalf a claim  against the insurer for unearned", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("premium you may deduct from the recovery any expenses you incur such", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("as  time and travel for court  appearances and filings,  postage,  copying,", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            g.DrawString("court costs and attorney fees.", normalFont, brush, rect, sf);
            rect.Y += fontHeight;
            // This rule spans only the right column, X 450 to 800, and separates the agent's
            // statement from clause 5.
            g.DrawLine( blackPen, new PointF( 450, rect.Y ), new PointF( 800, rect.Y ) );
            g.DrawString( "AGENT'S STATEMENT: This note shall be NON-RECOURSE to the agent", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "subject to the extent of conditions and exeptions listed under agent's", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( "statement on Page 2.", normalFont, brush, rect, sf );
            // Three lines down gives 918.76, matching the insured signature X on the left.
            rect.Y += fontHeight * 3;
            g.DrawString( "X", normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawLine( blackPen, new PointF( rect.X, rect.Y ), new PointF( rect.X + 350, rect.Y ) );
            g.DrawString( "AGENT ADDRESS/PH:", normalFont, brush, rect, sf );
            rect.X += 300;
            g.DrawString( "(Date)", normalFont, brush, rect, sf );
            // X goes back to 450 after the date label at X 750, so the agent's lines run from
            // 943.28 to 1004.58, level with the customer's block.
            rect.X = 450;
            rect.Y += fontHeight;
            g.DrawString( a_name, normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( a_company, normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            g.DrawString( a_address, normalFont, brush, rect, sf );
            rect.Y += fontHeight;
            // The same rules as the customer block apply: the city line needs non-whitespace city
            // text, and phone and fax are tested against the same literal. The fax moves to X 600
            // when a phone is printed.
            if ( !string.IsNullOrWhiteSpace( a_city ) )
            {
                g.DrawString( string.Format( "{0}, {1} {2}", a_city, a_state, a_zip ), normalFont, brush, rect, sf );
            }
            rect.Y += fontHeight;
            if ( a_phone != "(   )    -" )
            {
                g.DrawString( string.Format( "Phone {0}", a_phone ), normalFont, brush, rect, sf );
                rect.X += 150;
            }
            if ( a_fax != "(   )    -" )
            {
                g.DrawString( string.Format( "Fax {0}", a_fax ), normalFont, brush, rect, sf );
            }
        }
    }
}
