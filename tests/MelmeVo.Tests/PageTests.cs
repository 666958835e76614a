/*
 * Renders the printed pages onto 850 by 1100 white bitmaps and tests layout by counting dark
 * pixels in fixed rectangles: any ink means a field was drawn there, and zero means it was left
 * out. Load reads the embedded note into a new data set, and Page1 draws that set's first agent,
 * customer and note rows. Tests change those rows in place between drawings to steer one rule at a
 * time, so each test loads its own copy.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using Xunit;

namespace MelmeVo.Tests
{
    /// <summary>
    /// Draws the two pages onto bitmaps and looks for ink where the rules put it; page units are
    /// pixels here, so the places are the ones that FormPage1's comments give.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// One agent, one customer and a note with policies in slots 1, 2 and 5, slot 2 the earlier;
        /// of the special items only the S/L tax and the first other item are given.
        /// </summary>
        private const string Note = @"<MelmeVoDataSet>
  <Agent><ID>1</ID><Name>Jane Roe</Name><Company>Roe Agency</Company><Address1>1 Elm St</Address1><City>Anytown</City><State>MN</State><Zip>55000</Zip><Phone>(555) 555-0110</Phone><Fax>(   )    -</Fax></Agent>
  <Customer><ID>2</ID><Name>John Doe</Name><Company>Doe Farms</Company><Address1>9 Oak Rd</Address1><City>Anytown</City><State>MN</State><Zip>55001</Zip><Phone>(555) 555-0120</Phone><Fax>(555) 555-0121</Fax></Customer>
  <Policies><ID>3</ID><Financed>750</Financed><FinCharge>57.50</FinCharge><Payments>807.50</Payments><APR>12.5</APR><InstallmentNum>8</InstallmentNum><InstallmentAmt>100.94</InstallmentAmt><Classification>Commercial</Classification><Due>2026-02-01T00:00:00</Due><TotalSections>1030</TotalSections><Down>280</Down><SLTax>30</SLTax><Other1>15</Other1><Description1>Old balance</Description1>
    <PolicyNo1>B-2</PolicyNo1><Agent1>Best Mutual</Agent1><Premium1>600</Premium1><Coverage1>Auto</Coverage1><Inception1>2026-03-01T00:00:00</Inception1><Expiration1>2027-03-01T00:00:00</Expiration1><Term1>1</Term1>
    <PolicyNo2>A-1</PolicyNo2><Agent2>Acme Casualty</Agent2><Premium2>0</Premium2><Coverage2>GL</Coverage2><Inception2>2026-01-15T00:00:00</Inception2><Expiration2>2027-01-15T00:00:00</Expiration2><Term2>1</Term2>
    <PolicyNo5>W-7</PolicyNo5><Agent5>Work Comp Co</Agent5><Premium5>400</Premium5><Coverage5>WC</Coverage5><Inception5>2026-01-15T00:00:00</Inception5><Expiration5>2027-01-15T00:00:00</Expiration5><Term5>1</Term5></Policies>
</MelmeVoDataSet>";

        [Fact]
        public void Page1DrawsTheNoteFromTypedRows()
        {
            // With slot 2 the earlier policy, the first two rows hold slots 2 and 1, and slot 5
            // follows them.
            Bitmap page = Page1(Load());

            Assert.True(Ink(page, 65, 137, 130, 16) > 0, "amount financed");
            Assert.True(Ink(page, 50, 387, 750, 10) > 0, "second policy row");
            // The empty slots 3 and 4 must not stop slot 5 from printing.
            Assert.True(Ink(page, 50, 426, 750, 22) > 0, "slot 5 policy row");
            Assert.True(Ink(page, 50, 956, 380, 10) > 0, "customer name");
            // A large region on the right half near the bottom, so any part of the agent's details
            // counts.
            Assert.True(Ink(page, 450, 850, 350, 150) > 0, "agent block");
        }

        [Fact]
        public void Page2DrawsTheVersionFooter()
        {
            // Page 2 takes no data rows, only the graphics to draw on.
            Bitmap page = new Bitmap(850, 1100);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                new FormPage2().GeneratePage(g);
            }

            // The footer lies near the bottom left of the page.
            Assert.True(Ink(page, 50, 1040, 60, 9) > 0);
        }

        [Fact]
        public void Page1MarksOnlyTheSpecialItemsGiven()
        {
            Bitmap page = Page1(Load());

            // Box interiors: S/L TAX at 487.26, FULLY EARNED FEES one line lower, OTHER (1) at
            // four lines lower.
            Assert.True(Ink(page, 51, 489, 8, 8) > 0, "S/L tax marked");
            // No fully earned fees are given in the note, so this box interior must stay free of
            // ink.
            Assert.Equal(0, Ink(page, 51, 502, 8, 8));
            Assert.True(Ink(page, 51, 526, 8, 8) > 0, "other 1 marked");
            // The description of the first other item is printed to the right of its box.
            Assert.True(Ink(page, 255, 524, 100, 10) > 0, "other 1 description");
        }

        [Fact]
        public void Page1LeavesAnEmptyAprBlank()
        {
            MelmeVoDataSet data = Load();
            // The region runs from x 515 to 614 and y 137 to 152, and the note's APR of 12.5 must
            // put ink there.
            Assert.True(Ink(Page1(data), 515, 137, 100, 16) > 0);

            // DBNull and an empty string must both leave the APR area blank.
            data.Policies.Rows[0]["APR"] = DBNull.Value;
            Assert.Equal(0, Ink(Page1(data), 515, 137, 100, 16));
            data.Policies.Rows[0]["APR"] = "";
            Assert.Equal(0, Ink(Page1(data), 515, 137, 100, 16));
        }

        [Fact]
        public void Page1MarksCommercialOnlyForExactlyCommercial()
        {
            MelmeVoDataSet data = Load();
            Bitmap page = Page1(data);
            // With exactly "Commercial", the box at y 237 is marked and the one at y 225 is not.
            Assert.Equal(0, Ink(page, 651, 225, 8, 8));
            Assert.True(Ink(page, 651, 237, 8, 8) > 0);

            // Lowercase reverses the marks, so the comparison is case-sensitive and any other text
            // selects the upper box.
            data.Policies.Rows[0]["Classification"] = "commercial";
            page = Page1(data);
            Assert.True(Ink(page, 651, 225, 8, 8) > 0);
            Assert.Equal(0, Ink(page, 651, 237, 8, 8));
        }

        [Fact]
        public void PoliciesPrintInInceptionOrderWhateverTheirSlots()
        {
            MelmeVoDataSet data = Load();
            Bitmap lateFirst = Page1(data);
            // Swapping slots 1 and 2 must leave the policy rows between y 370 and 399 identical
            // pixel for pixel, so row order follows inception dates, not slots.
            SwapSlots(data, 1, 2);
            Bitmap earlyFirst = Page1(data);

            for (int y = 370; y < 400; y++)
            {
                for (int x = 50; x < 800; x++)
                {
                    Assert.Equal(earlyFirst.GetPixel(x, y), lateFirst.GetPixel(x, y));
                }
            }

            Policy late = new Policy("B-2", null, 1, null, new DateTime(2026, 3, 1), DateTime.MaxValue, 1);
            Policy early = new Policy("W-7", null, 1, null, new DateTime(2026, 1, 15), DateTime.MaxValue, 1);
            List<Policy> list = new List<Policy> { late, early };
            // List.Sort uses Policy's own ordering, which must put the earlier inception first.
            list.Sort();
            Assert.Same(early, list[0]);
        }

        [Fact]
        public void Page1LeavesABlankPhoneOut()
        {
            MelmeVoDataSet data = Load();
            // A phone mask with no digits counts as blank, so with both phone and fax blank the
            // customer's phone line stays empty.
            data.Customer.Rows[0]["Phone"] = "(   )    -";
            data.Customer.Rows[0]["Fax"] = "(   )    -";

            Assert.Equal(0, Ink(Page1(data), 50, 1005, 380, 10));
        }

        /// <summary>
        /// Reads the note above into a new data set.
        /// </summary>
        internal static MelmeVoDataSet Load()
        {
            MelmeVoDataSet data = new MelmeVoDataSet();
            // The typed data set brings its own schema, so each element is converted to its
            // column's type as it is read.
            data.ReadXml(new StringReader(Note));
            return data;
        }

        /// <summary>
        /// Draws page 1 of the data set's first agent, customer and note.
        /// </summary>
        internal static Bitmap Page1(MelmeVoDataSet data)
        {
            Bitmap page = new Bitmap(850, 1100);
            using (Graphics g = Graphics.FromImage(page))
            {
                g.Clear(Color.White);
                // Always the first row of each table, which with the note above is the only one.
                new FormPage1().GeneratePage(g, (MelmeVoDataSet.AgentRow)data.Agent.Rows[0],
                    (MelmeVoDataSet.CustomerRow)data.Customer.Rows[0], (MelmeVoDataSet.PoliciesRow)data.Policies.Rows[0]);
            }
            return page;
        }

        /// <summary>
        /// Counts the dark pixels in a region.
        /// </summary>
        internal static int Ink(Bitmap page, int left, int top, int width, int height)
        {
            int count = 0;
            for (int y = top; y < top + height; y++)
            {
                for (int x = left; x < left + width; x++)
                {
                    // Brightness below 0.5 counts as ink, so the white background never counts and
                    // faint grey anti-aliased edges may not. For example, Ink(page, 51, 489, 8, 8)
                    // tests 64 pixels, and every region must fit inside the bitmap or GetPixel
                    // throws.
                    if (page.GetPixel(x, y).GetBrightness() < 0.5f)
                    {
                        count++;
                    }
                }
            }
            return count;
        }

        /// <summary>
        /// Swaps the policies in two slots of the first note.
        /// </summary>
        private static void SwapSlots(MelmeVoDataSet data, int a, int b)
        {
            DataRow row = data.Policies.Rows[0];
            // Column names are a base name plus the slot number, for example "PolicyNo" and 1
            // giving "PolicyNo1".
            foreach (string column in new[] { "PolicyNo", "Agent", "Premium", "Coverage", "Inception", "Expiration", "Term" })
            {
                // The value is held before it is overwritten, and DBNull entries are swapped like
                // any other value.
                object value = row[column + a];
                row[column + a] = row[column + b];
                row[column + b] = value;
            }
        }
    }
}
