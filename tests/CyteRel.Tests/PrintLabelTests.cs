/*
 * Tests drive the printlabel program through reflection, so each one runs in a new temporary
 * folder that is also the current directory. The static number fields of PrintingLabel are reset
 * first, so numbers parsed by one Main call do not carry into another test. A test calls Main with
 * a /N= argument and reads the parsed numbers back from static fields. A new PrintingLabel then
 * reads a labels XML written in place, and its private image fields show which label images were
 * picked. The last test pages a text list through the private print handler.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Xml;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>printlabel: reads a labels XML and picks the images of the numbers asked.</summary>
    [Collection("printlabel")]
    public class PrintLabelTests : IDisposable
    {
        /// <summary>
        /// Holds the PrintingLabel type, so GetField and GetMethod can reach its non-public static
        /// and instance members.
        /// </summary>
        private static readonly Type Program = typeof(printlabel.PrintingLabel);
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so every test instance gets a folder
        /// of its own.
        /// </summary>
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "printlabel-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initializers run before the constructor body, so this is the directory from before
        /// SetCurrentDirectory moves into the test folder.
        /// </summary>
        private readonly string _cwd = Directory.GetCurrentDirectory();

        public PrintLabelTests()
        {
            Directory.CreateDirectory(_folder);
            // Makes relative names such as "labels.xml" in File.WriteAllText land in the test
            // folder.
            Directory.SetCurrentDirectory(_folder);
            // These fields are static and keep their values between tests, so each one is set to a
            // boxed int 0; SetValue throws if a field is not an int.
            foreach (string name in new[] { "_detailNumber", "_detailNumber1", "_scrapNumber", "_quantity" })
                Program.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        }

        public void Dispose()
        {
            // The process leaves the folder before it is deleted recursively.
            Directory.SetCurrentDirectory(_cwd);
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Makes a PNG that is width by 3 pixels. The decoded image's Width then tells which label
        /// element was picked.
        /// </summary>
        private static string Image(int width)
        {
            using (Bitmap bitmap = new Bitmap(width, 3))
            using (MemoryStream ms = new MemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                byte[] bytes = ms.ToArray();
                // BitConverter gives pairs such as "0A-FF", and Replace makes "0AFF", two hex
                // digits per byte; byte-length is the count of bytes, not of hex characters.
                return String.Format("<image byte-length=\"{0}\">{1}</image>", bytes.Length, BitConverter.ToString(bytes).Replace("-", ""));
            }
        }

        private static object Field(object label, string name)
        {
            // Both Instance and Static are asked for, so the same helper reads static fields when
            // label is null.
            return Program.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(label);
        }

        private static void Main(params string[] args)
        {
            // args is wrapped in an object array, so the whole string array becomes Main's one
            // parameter instead of being spread.
            Program.GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        [Fact]
        public void MainReadsTheImagesOfTheNumbersAsked()
        {
            // Labels 1, 2 and 3 get widths 11, 12 and 13, and scrap label 2 gets width 22, so
            // every width names its element.
            File.WriteAllText("labels.xml", "<?xml version=\"1.0\"?><labels>"
                + "<Label><number>1</number>" + Image(11) + "</Label>"
                + "<Label><number>2</number>" + Image(12) + "</Label>"
                + "<Label><number>3</number>" + Image(13) + "</Label>"
                + "<Scrap-Label><number>2</number>" + Image(22) + "</Scrap-Label></labels>");

            // /N=<detail>,<qty>,<second>: detail 3 twice and detail 1 once (without /J nothing is printed).
            Main("/N=3,2,1");
            Assert.Equal(3, Field(null, "_detailNumber"));
            Assert.Equal(2, Field(null, "_quantity"));
            Assert.Equal(1, Field(null, "_detailNumber1"));

            printlabel.PrintingLabel label = new printlabel.PrintingLabel();
            label.ReadXml(Path.Combine(_folder, "labels.xml"));
            // Detail 3 picks the width-13 image, second number 1 picks the width-11 image, and
            // with no negative number no scrap image is set.
            Assert.Equal(13, ((Image)Field(label, "_image")).Width);
            Assert.Equal(11, ((Image)Field(label, "_image1")).Width);
            Assert.Null(Field(label, "_imageScrap"));

            // ",-n" asks for the scrap label n; a second number equal to the first adds a copy.
            Main("/N=2,1,-2");
            label = new printlabel.PrintingLabel();
            label.ReadXml(Path.Combine(_folder, "labels.xml"));
            Assert.Equal(12, ((Image)Field(label, "_image")).Width);
            Assert.Equal(22, ((Image)Field(label, "_imageScrap")).Width);
            Main("/N=4,1,4");
            // With "/N=4,1,4" the second number equals the detail, so the quantity goes from 1 to
            // 2 and _detailNumber1 stays 0.
            Assert.Equal(2, Field(null, "_quantity"));
            Assert.Equal(0, Field(null, "_detailNumber1"));
        }

        [Fact]
        public void AnImageWithoutByteLengthIsRefused()
        {
            // The image element has no byte-length attribute, and ReadXml refuses it with an
            // XmlException.
            File.WriteAllText("bad.xml", "<?xml version=\"1.0\"?><labels><Label><number>5</number><image>00</image></Label></labels>");
            Main("/N=5,1");
            Assert.Throws<XmlException>(() => new printlabel.PrintingLabel().ReadXml(Path.Combine(_folder, "bad.xml")));
        }

        [Fact]
        public void A_text_list_longer_than_a_page_goes_on_over_the_next_pages_and_ends()
        {
            printlabel.PrintingLabel label = new printlabel.PrintingLabel();
            label.str.AddRange(new[] { "one", "two", "three", "four", "five" });
            Font font = new Font("Arial", 10);
            // The handler gets its font through the private printFont field, which is set here
            // directly.
            Program.GetField("printFont", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(label, font);
            MethodInfo print = Program.GetMethod("pd_PrintText", BindingFlags.NonPublic | BindingFlags.Instance);
            using (Bitmap page = new Bitmap(200, 200))
            using (Graphics graphics = Graphics.FromImage(page))
            {
                // two lines fit on a page, so five lines take three pages
                Rectangle margins = new Rectangle(0, 0, 200, (int)(font.GetHeight(graphics) * 2));
                int pages = 0;
                System.Drawing.Printing.PrintPageEventArgs args;
                do
                {
                    // The same rectangle serves as margin and page bounds, and its height is two
                    // font lines.
                    args = new System.Drawing.Printing.PrintPageEventArgs(graphics, margins, margins, null);
                    // The sender is null; only the event args are used here.
                    print.Invoke(label, new object[] { null, args });
                    pages++;
                } while (args.HasMorePages && pages < 10);
                Assert.Equal(3, pages);
            }
        }
    }
}
