/*
 * Prints label images picked by command-line arguments. Main turns /J= into an XML path under the
 * current directory, and /N= into a label number, a copy count and either a second label number or
 * a dash-prefixed scrap-label number, all kept in static fields. ReadXml must run next so that the
 * matching Label and Scrap-Label entries have their BinHex images decoded into bitmaps. Printing
 * then sends one image per page through pd_PrintPage, which uses up the counters. Test and
 * pd_PrintText separately print the str lines, split across pages by the margins.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Xml;

namespace printlabel
{
	class PrintingLabel
	{

		static string dir;
		private StreamReader streamToPrint;
		/// <summary>
		/// Label number whose image is printed _quantity times.
		/// </summary>
		static int _detailNumber;
		/// <summary>
		/// Optional second label number, printed once; zero means none.
		/// </summary>
		static int _detailNumber1; 
		/// <summary>
		/// Scrap-label number, printed once after the labels; zero means none.
		/// </summary>
		static int _scrapNumber;
		/// <summary>
		/// Remaining copies of _image; pd_PrintPage decrements it once per page.
		/// </summary>
		static int _quantity;
		private Image _image;
		private Image _image1;
		private Image _imageScrap;
		
		/// <summary>
		/// Scans the file in one pass. Each matching number element picks a slot through lab (2
		/// goes to _image1, 3 to _imageScrap, otherwise _image), and the next image element is
		/// decoded into that slot.
		/// </summary>
		public void ReadXml(string filePath)
		{
			XmlReader reader = XmlReader.Create(filePath);
			int lab = 0;

			// skip first node (xml declaretion)
			reader.Read();

			while (reader.Read())
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					if (reader.Name == "Label")
					{
						lab = 1;
					}
					else if (reader.Name == "Scrap-Label")
					{
						lab = 3;
					}
					else if (reader.Name == "number")
					{
						int number = reader.ReadElementContentAsInt();
						// Numbers that match none of the requested labels leave that label's image
						// unread.
						if (lab == 1 && number != _detailNumber && number != _detailNumber1) continue;
						if (lab == 3 && number != _scrapNumber) continue;
						// A Label whose number is only the second label number fills _image1
						// instead of _image.
						if (lab == 1 && number == _detailNumber1 && number != _detailNumber)
						{
							lab = 2;
						}

						// find the image that belongs to this label; ReadElementContentAsInt may
						// already stand on it when no whitespace follows the number
						while ((reader.NodeType == XmlNodeType.Element && reader.Name == "image") || reader.Read())
						{
							if (reader.NodeType == XmlNodeType.Element && reader.Name == "image")
							{
								int byteLength = 0;
								// byte-length gives the decoded size in bytes; without it the
								// whole read stops with an XmlException.
								if (reader.MoveToAttribute("byte-length"))
								{
									byteLength = reader.ReadContentAsInt();
								}
								else
								{
									throw new XmlException("Invalid image declaration in the source xml.");
								}

								byte[] byteArray = new byte[byteLength];

								// Moves the reader from the attribute back to the image element so
								// its content can be decoded.
								reader.MoveToContent();
								reader.ReadElementContentAsBinHex(byteArray, 0, byteArray.Length);

								// A Bitmap reads from its stream for as long as it lives, so the
								// stream is left open for the image.
								MemoryStream ms = new MemoryStream(byteArray);
								{
									if (lab == 2)
									{
										_image1 = new Bitmap(ms);
									}
									else if (lab == 3)
									{
										_imageScrap = new Bitmap(ms);
									}
									else
									{
										_image = new Bitmap(ms);
									}

								}
								byteArray = null;
								// Clearing lab and breaking takes only the first image after the
								// number; the outer loop then looks for the next label.
								lab = 0;
								break;
							}
						}
					}
				}
			}


		}

		/// <summary>
		/// Each call draws one image at the top-left in a fixed order: all _quantity copies of
		/// _image, then _image1 once, then _imageScrap once. With _quantity 3 and both a second
		/// label and a scrap label set, five pages print.
		/// </summary>
		void pd_PrintPage(object sender, PrintPageEventArgs ev)
		{
			int yOffset = 0;
			if(_quantity > 0)
			{
				ev.Graphics.DrawImage(_image, new Point(0, yOffset));
				_quantity--;
			}
			else if (_detailNumber1 > 0)
			{
				ev.Graphics.DrawImage(_image1, new Point(0, yOffset));
				_detailNumber1 = 0;
			}
			else if(_scrapNumber > 0 )
			{
				ev.Graphics.DrawImage(_imageScrap, new Point(0, yOffset));
				_scrapNumber = 0;
			}

			// Printing goes on while any counter is still set; afterwards the counters stay used
			// up.
			ev.HasMorePages = _quantity > 0 || _detailNumber1 > 0 || _scrapNumber > 0;
		}


		public void Printing(string filePath)
		{
			try
			{
				PrintDocument pd = new PrintDocument();
				pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
				// Any exception from printing ends the call without being reported.
				pd.Print();
			}
			catch (Exception)
			{
			}
		}


        private Font printFont;
        public List<string> str = new List<string>();
        // The first line of str that the next page prints.
        private int textLine;


        /// <summary>
        /// Prints lines of str from textLine until the page is full. With a margin height of 1000
        /// and a font height of 16, linesPerPage is 62.5, so count runs from 0 through 62 and 63
        /// lines fit.
        /// </summary>
        void pd_PrintText(object sender, PrintPageEventArgs ev)
        {
            float linesPerPage = 0;
            float yPos = 0;

            int count = 0;

            float leftMargin = ev.MarginBounds.Left;

            float topMargin = ev.MarginBounds.Top;

            string line = null;
            linesPerPage = ev.MarginBounds.Height/
                              printFont.GetHeight(ev.Graphics);
            

            // Print each line. 
            int j = textLine;
            while (count < linesPerPage && j < str.Count)
            {
                line = str[j];
                yPos = topMargin + (count * printFont.GetHeight(ev.Graphics));
                // Draw the text.
                ev.Graphics.DrawString(line, printFont, Brushes.Black,
                   leftMargin, yPos, new StringFormat());
                count++;
                j++;
            }

            // Lines that do not fit are carried to the next page; after the last page the next
            // print starts again at the first line.
            textLine = j;
            // Reaching the end of str clears line, so HasMorePages becomes false; an empty str
            // prints one blank page.
            if(j == str.Count)
		{
			line = null;
			textLine = 0;
		}
            // If more lines exist, print another page.
            if (line != null)
            {
                ev.HasMorePages = true;
            }
            else
                ev.HasMorePages = false;
        }

		public void Test()
		{
			try
			{
		        // printFont must be set before Print, since pd_PrintText reads its height.
		        printFont = new System.Drawing.Font("Arial", 10);
				PrintDocument pd = new PrintDocument();
				pd.PrintPage += new PrintPageEventHandler(pd_PrintText);
				pd.Print();
			}
			catch (Exception)
			{
			}
		}
		static void Main(string[] args)
		{
			PrintingLabel pl = new PrintingLabel();

			string path = string.Empty;
			dir =  System.IO.Directory.GetCurrentDirectory();

			for (int i = 0; i < args.Length; i++)
			{

				string s = args[i];

				// Only switches made of '/', a letter and '=' are read; other arguments are
				// ignored.
				if (s[0] == '/' && s.Length > 2)
				{
					if (s[1] == 'J' && s[2] == '=')
					{
						// The file name is joined to the current directory with a backslash.
						path = dir + "\\" + s.Substring(3);
					}

					else if (s[1] == 'N' && s[2] == '=')
					{
						// With /N=12,3,-7, NumberId is "12", Number is "3" and NumberScrap is "7",
						// so label 12 prints three times and scrap label 7 once; /N=12,3,5 makes 5
						// the second label instead.
						int NumIdLen = s.IndexOf(',');
						string NumberId = s.Substring(3,NumIdLen-3) ;
						string NumberS = s.Substring(NumIdLen + 1);
						int NumSLen = NumberS.IndexOf(',');
						 string Number = null;
						 string NumberScrap = null;
						 string NumberId1 = null;

						 if (NumSLen == -1)
						 {
							 Number = s.Substring(NumIdLen + 1);
						 }
						 else
						 {
						 Number = s.Substring(NumIdLen + 1,NumSLen);
						 NumberS = s.Substring(NumIdLen + 1 + NumSLen + 1);
						 if (NumberS[0] == '-')
						 {
							 NumberScrap = NumberS.Substring(1);
						 }
						 else
						 {
							 NumberId1 = NumberS.Substring(0);
						 }
						 }

						 if (NumberId.Length > 0)
						 {
							 _detailNumber = int.Parse(NumberId);
						 }
						 if (Number.Length > 0)
						 {
							 _quantity = int.Parse(Number);
						 }
						 if (NumberScrap != null)
						 {
							 _scrapNumber = int.Parse(NumberScrap);
						 }

						 if (NumberId1 != null)
						 {
							_detailNumber1 = int.Parse(NumberId1);
						 }
						 // A second label equal to the first becomes one extra copy: /N=12,3,12
						 // gives _quantity 4 and no second label.
						 if (_detailNumber1 != 0 && _detailNumber1 == _detailNumber)
						 {
							_detailNumber1 = 0;
							_quantity++;
						 }

					}
				}
			}
			// Without /J nothing is read or printed.
			if (path == string.Empty) return;
			// Images must be loaded before Printing, because pd_PrintPage draws them.
			pl.ReadXml(path);
			string PrinterFilePath = path.ToLower();
			PrinterFilePath.Replace(".xml", ".txt");
			pl.Printing(PrinterFilePath);
		}
	}
}
