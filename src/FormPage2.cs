/*
 * Draws the fixed text of page 2 of a finance agreement onto a caller-supplied Graphics.
 * GeneratePage draws the left column, then the right column, then a footer with a version line and
 * centered contact lines. Every string is a literal except the version number, so no agreement
 * data is drawn here. All three steps share one brush, one pen, two fonts and a single
 * StringFormat field, and each moves a RectangleF's Y down by fontHeight for one line or by a
 * multiple of it for a blank gap. Alignment on the shared StringFormat persists between draws, so
 * each step sets it before drawing instead of relying on the previous call.
 */
namespace MelmeVo
{
    using System.Drawing;

    /// <summary>
    /// Generates page 2 of the finance agreement.
    /// </summary>
    internal class FormPage2
    {
        /// <summary>
        /// The brush.
        /// </summary>
        private System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

        /// <summary>
        /// The normal font.
        /// </summary>
        private System.Drawing.Font normalFont = new System.Drawing.Font("Arial", 8);

        /// <summary>
        /// The small font.
        /// </summary>
        private System.Drawing.Font smallFont = new System.Drawing.Font("Arial", 6);

        /// <summary>
        /// The height of the font in pixels.
        /// </summary>
        private float fontHeight = 12.26f;

        /// <summary>
        /// The black pen.
        /// </summary>
        private System.Drawing.Pen blackPen = new System.Drawing.Pen(System.Drawing.Color.Black);

        /// <summary>
        /// The string format.
        /// </summary>
        private StringFormat sf = StringFormat.GenericTypographic;

        /// <summary>
        /// Generates the page.
        /// </summary>
        /// <param name="g">The graphics object to draw against.</param>
        internal void GeneratePage(Graphics g)
        {
            // The columns are drawn before the footer. GenerateLeftColumn sets Alignment itself on
            // entry, so the Center alignment left by an earlier GeneratePage call on this instance
            // does not carry into it.
            this.GenerateLeftColumn(g);
            this.GenerateRightColumn(g);

            // The footer box starts at x 50 and spans 750 units, so centered strings are centered
            // on x 425.
            float boxLeft = 50;
            // Written as 800 + 240, which is 1040. That is below the right column's signature row,
            // which sits at a fixed Y of 990.
            float boxTop = 800 + 240;
            float boxWidth = 750;
            float boxHeight = 100;

            RectangleF boxRect = new RectangleF(boxLeft, boxTop, boxWidth, boxHeight);
            sf.Alignment = StringAlignment.Near;
            // The version text is left-aligned at the box's left edge in the small 6-point font.
            // Its value comes from Utilities.AssemblyVersion, formatted as "Version {0}".
            g.DrawString(string.Format("Version {0}", Utilities.AssemblyVersion), this.smallFont, brush, boxRect, sf);
            sf.Alignment = StringAlignment.Center;
            // Y is set to an absolute 1037 rather than an offset from boxTop. The centered address
            // therefore sits 3 units above the version line, in the same horizontal band, and is
            // kept apart from it only by alignment.
            boxRect.Y = 1037;
            g.DrawString("WELRENIX-SAMPLE LENDING CO, PO BOX 1234, 100 EXAMPLE AVE N, SAMPLETOWN MN 00000", this.normalFont, brush, boxRect, sf);
            // One line step later: 1037 + 12.26 = 1049.26 for the phone and fax row.
            boxRect.Y += this.fontHeight;
            g.DrawString("PH (555) 010-0100, FAX (555) 010-0101, www.loanoffice.example", this.normalFont, brush, boxRect, sf);
        }

        /// <summary>
        /// Generates left side of page 2.
        /// </summary>
        /// <param name="g">The graphics object.</param>
        private void GenerateLeftColumn(Graphics g)
        {
            // After this, only Y changes, plus Width once. Height stays 1000, so the rectangle
            // always reaches far below the single line drawn into it.
            float boxLeft = 50;
            float boxTop = 50;
            float boxWidth = 350;
            float boxHeight = 1000;

            RectangleF boxRect = new RectangleF(boxLeft, boxTop, boxWidth, boxHeight);
            // Alignment must be set here because the StringFormat field is shared and may still be
            // Center from an earlier footer draw.
            sf.Alignment = StringAlignment.Near;
            g.DrawString("MAIL OR FAX THE SIGNED ORIGNINAL TO:", this.normalFont, brush, boxRect, sf);

            // Two line steps leave one blank line: Y goes from 50 to 50 + 2 × 12.26 = 74.52.
            boxRect.Y += this.fontHeight * 2f;
            sf.Alignment = StringAlignment.Near;
            g.DrawString("WELRENIX", this.normalFont, brush, boxRect, sf);
            // A second string drawn into the same rectangle with Far alignment is right-aligned to
            // x 400, so the name and phone share one row at opposite edges.
            sf.Alignment = StringAlignment.Far;
            g.DrawString("PHONE (555) 010-0100", this.normalFont, brush, boxRect, sf);

            // Each of these three rows pairs a Near-aligned address part with a Far-aligned
            // number, and Y moves only once per pair.
            boxRect.Y += this.fontHeight;
            sf.Alignment = StringAlignment.Near;
            g.DrawString("PO BOX 1234", this.normalFont, brush, boxRect, sf);
            sf.Alignment = StringAlignment.Far;
            g.DrawString("FAX (555) 010-0101", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight;
            sf.Alignment = StringAlignment.Near;
            g.DrawString("SAMPLETOWN MN 00000", this.normalFont, brush, boxRect, sf);
            sf.Alignment = StringAlignment.Far;
            g.DrawString("TOLL FREE (800) 555-0199", this.normalFont, brush, boxRect, sf);

            // Alignment goes back to Near for the rest of the column, because the last draw above
            // left it at Far.
            sf.Alignment = StringAlignment.Near;
            // From here the column widens to 380 (x 50 to 430) so the longer instruction lines
            // fit. Each string is broken by hand into one printed line, and text wider than this
            // would wrap onto the row the next step uses.
            boxRect.Width = 380;
            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("MAKE COPY(S) FOR (1) AGENCY FILE,  (2)  FOR INSURED  (WELRENIX will", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("provide a copy of this note to the insured along with the coupon book sent", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("to the insured.)", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("FOLLOW   INSTRUCTIONS  BELOW  IF  NOT  PREPARED   ON  YOUR COMPUTER:", this.normalFont, brush, boxRect, sf);

            // A triple step leaves two blank lines before the manual-preparation heading.
            boxRect.Y += this.fontHeight * 3f;
            g.DrawString("INSTRUCTIONS FOR MANUAL PREPARATION:", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            // Steps A to C are printed text only. Nothing in this class computes the amounts they
            // describe.
            g.DrawString("A.  MULTIPLY THE ANNUAL PREMIUM WITHOUT FEES, TAX, ETC,", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("x  75%  (70% ON WORKER’S COMP, POLICIES WITH FILINGS, AND", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("THOSE  REQUIRING  MORE  THAN  20  DAYS  NOTICE  TO CANCEL).", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("THIS IS THE AMOUNT FINANCED.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("B. MULTIPLY THE AMOUNT FINANCED A, BY 5% PLUS $20. THIS IS", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("THE FINANCE CHARGE.*", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("->CALL OUR OFFICE FOR QUOTES OVER $10,000.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("->LOWER DOWN PAYMENTS ARE AVAILABLE.", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("Call our office to customize or help fill out this agreement.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("C. ADD THE AMOUNT FINANCED AND THE FINANCE CHARGE TO-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("GETHER. THIS THE TOTAL OF THE PAYMENTS.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            // The asterisk ties this note to the one after THE FINANCE CHARGE in step B.
            g.DrawString("*APR, The Annual Percentage Rate is optional on commercial accounts.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("> The Number of Payments we suggest is \"8\" which has been preprinted.", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("If you prefer a different payment schedule or if the policy period is not one", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("year, call us for special instructions.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("> Divide the total of payments by the number of installments for the amount", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("of payment.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("> The first installment must begin not later than 30 days from the inception", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("date of the earliest policy listed.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            // This paragraph spans six printed lines, one literal each. Changing the wording means
            // re-breaking the lines by hand and keeping a single fontHeight step between them.
            g.DrawString("> Fill in the policy description block, etc, and list all fees such as inspection,", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("policy or agency fees, S/L tax, old balances, etc. on the appropriate line in", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("the \"Schedule of Policy(s)\" block. Agent assumes responsibility for inform-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("ing WELRENIX within 30 days of any change in premium. Do not wait for a billing", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("from the insurer on an endorsement. Estimate the premium, and we’ll ad-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("just it when the actual billing arrives. ", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("> The grand total minus the amount financed, A, equals the down payment.", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("Lower down payments are available under \"special considerations\".", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("CUSTOM FINANCING:", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("We can add endorsements, increased premium, and custom make financ-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("ing to your special situation. Call us first before ordering endorsements, do", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("not wait for the billing. If you order the endorsement without first informing", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("us, you will be responsible for the collection of the full endorsement amount.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("SPECIAL INSTRUCTIONS FOR ASSIGNED RISK POLICIES:", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("All assigned risk policies must be paid in full directly by WELRENIX, so you should", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("send the down payment payable to \"WELRENIX\" the same day you send our", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("check to the plan. If you need same day service, we can provide you with", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("pre-signed checks payable to the assigned risk plan. Make out our check", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("for the full annual premium and send our check to the plan along with the", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("application. Call us for a pre-authorized check/loan number and further", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("instructions.", this.normalFont, brush, boxRect, sf);
        }

        /// <summary>
        /// Generates the right column.
        /// </summary>
        /// <param name="g">The graphics object to draw against.</param>
        private void GenerateRightColumn(Graphics g)
        {
            // The right column starts at x 450. That is 50 units past the left column's first
            // right edge of 400 and 20 past its widened edge of 430.
            float boxLeft = 450;
            float boxTop = 50;
            float boxWidth = 350;
            float boxHeight = 1000;

            RectangleF boxRect = new RectangleF(boxLeft, boxTop, boxWidth, boxHeight);
            sf.Alignment = StringAlignment.Near;
            // Width is widened to 380 before the first draw, so this column's text area runs from
            // x 450 to 830 even though boxWidth is 350.
            boxRect.Width = 380;
            g.DrawString("HOW SHALL WE PAY YOU?", this.normalFont, brush, boxRect, sf);
            // Side length of the empty checkbox squares drawn beside each payment option.
            float boxSide = 10f;
            // Option labels are indented 15 units while the squares stay at boxLeft (x 450). A
            // 10-unit square therefore leaves a 5-unit gap before each label at x 465.
            boxRect.X += 15f;

            boxRect.Y += this.fontHeight * 2f;
            // The square is drawn at Y + 1, so it sits one unit below the top of the text line it
            // marks. Each option is followed by a two-line step.
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("PAY ON OR BEFORE:", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("PAY ASAP", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("PAY MGA OR BROKER (Specify):", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("ASSIGNED RISK (To be assigned)", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("DIRECT TO COMPANY", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("OUR AGENCY", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawRectangle(this.blackPen, boxLeft, boxRect.Y + 1, boxSide, boxSide);
            g.DrawString("OTHER (Specify)", this.normalFont, brush, boxRect, sf);

            // Removes the 15-unit indent so the paragraphs below line up with the heading at x 450
            // again.
            boxRect.X -= 15f;
            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("EXCEPT FOR ASSIGNED RISK POLICIES, AGENT MAY RETAIN OR", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("REMIT PART OR ALL OF THE DOWN PAYMENT. WE WILL PAY MGA,", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("YOUR AGY, ETC. PER YOUR INSTRUCTIONS:", this.normalFont, brush, boxRect, sf);

            // Five blank rules give space to write payment instructions. Each is 350 units long (x
            // 450 to 800), they are two line steps apart, and the first starts three line steps
            // below the paragraph.
            boxRect.Y += this.fontHeight * 3f;
            g.DrawLine(this.blackPen, new PointF(boxRect.X, boxRect.Y), new PointF(boxRect.X + 350, boxRect.Y));
            boxRect.Y += this.fontHeight * 2f;
            g.DrawLine(this.blackPen, new PointF(boxRect.X, boxRect.Y), new PointF(boxRect.X + 350, boxRect.Y));
            boxRect.Y += this.fontHeight * 2f;
            g.DrawLine(this.blackPen, new PointF(boxRect.X, boxRect.Y), new PointF(boxRect.X + 350, boxRect.Y));
            boxRect.Y += this.fontHeight * 2f;
            g.DrawLine(this.blackPen, new PointF(boxRect.X, boxRect.Y), new PointF(boxRect.X + 350, boxRect.Y));
            boxRect.Y += this.fontHeight * 2f;
            g.DrawLine(this.blackPen, new PointF(boxRect.X, boxRect.Y), new PointF(boxRect.X + 350, boxRect.Y));
            // After the last rule, Y moves two more steps so the agent's statement does not sit on
            // the line.
            boxRect.Y += this.fontHeight * 2f;

            g.DrawString("AGENT’S STATEMENT: This note shall be NON-RECOURSE to the agent", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("subject to the following:", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            // The numbered clauses follow the left column's pattern: one literal per printed line,
            // a single step within a clause and a double step between clauses.
            g.DrawString("1. DESCRIPTION AND DOWN PAYMENT: Each of the items listed in the", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("Schedule of Policy’s section is complete, and each policy has been validly", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("issued to the insured. A down payment of at least 25% of the annual pre-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("emium (30% on Work Comp, policies with filings, and those requiring more", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("than 20 days notice to cancel) has actually been collected and credited as", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("partial payment of each policy and the proceeds of the loan when received", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("will be applied along with the down payment by the insured in full payment ", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("of the premium.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("2. BONDS, FEES, COMMISSIONS, OLD BALANCES, FULLY EARNED", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("PREMIUM EXCEEDING 25%: These fully earned items must be collected", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("in addition to the normal down payment. (SEE SECTION 6 BELOW.)", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("3. ADDITIONAL PREMIUM ENDORSEMENTS; INCREASED PREMIUM:", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("The agent will inform WELRENIX in writing of any change in the policy(s) which", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("result in additional premium within 30 days of the effective issue date of", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("such change. The agent is responsible for the collection in full of any en-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("dorsement ordered by the agent WELRENIX is unable to finance because of", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("insufficient unearned premium collateral.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("4. RETURN PREMIUM ENDORSEMENTS: Any return premium which", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("results in a return of a portion of a premium which has been assigned to", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("WELRENIX by the insured must be paid to WELRENIX for credit to the insured’s account.", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("When the return premium is received, WELRENIX shall pro-rate down the remain-", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("ing installments. Return premium may not be sent back to the insured, or", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("may not be used to reduce sums due the agent by the insured, until the ", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("account with WELRENIX is paid in full. ", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            g.DrawString("5. CANCELLATIONS: WELRENIX must be copied in on all cancellations ordered", this.normalFont, brush, boxRect, sf);
            boxRect.Y += this.fontHeight;
            g.DrawString("by the agent to avoid return premiums being sent to the insured in error.", this.normalFont, brush, boxRect, sf);

            boxRect.Y += this.fontHeight * 2f;
            // No text follows clause 6's heading before the signature row.
            g.DrawString("6. SPECIAL CONSIDERATIONS; NOTWITHSTANDING, it is agreed:", this.normalFont, brush, boxRect, sf);

            // Y jumps to an absolute 990 instead of continuing from the text above, which fixes
            // the signature row no matter how many lines come before it. Clause text added here
            // that ran past 990 would be drawn over the signature line.
            boxRect.Y = 990;

            // The rule is drawn at the row's Y and the labels start at that same Y, so they print
            // just beneath the line.
            g.DrawLine(this.blackPen, new PointF(boxRect.X, boxRect.Y), new PointF(boxRect.X + 350, boxRect.Y));
            g.DrawString("(Signature)", this.normalFont, brush, boxRect, sf);
            // Shifting X by 300 puts "(Date)" at x 750, near the right end of the rule, which ends
            // at x 800.
            boxRect.X += 300;
            g.DrawString("(Date)", this.normalFont, brush, boxRect, sf);
        }
    }
}
