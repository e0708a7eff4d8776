/*
 * Writes one XML file of label images for one sawing operation: a "labels" root holding a Label
 * element for each detail set of the schedule, then a Scrap-Label element for each offcut in every
 * ticket of every ticket group. Each image comes from a template file named in the settings,
 * filled with the item and the operation, drawn at the server's label DPI, saved as PNG and
 * written as BinHex with its byte count. When a template is unset, missing or fails to load, that
 * whole kind of element is left out, so the file may hold only the empty root.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Xml;
using CyteRel.WinApp.Label;
using CyteRel.Works.Manufacturing;
using CyteRel.Works.Workflow;
using Label = CyteRel.WinApp.Label.Label;

namespace CyteRel.bCUT
{
    /// <summary>
    /// Writes the label images of one sawing operation beside its CAM programs, for the label
    /// printing program of the saw (printlabel): a Label element per detail and a Scrap-Label
    /// element per offcut of the maps, each with its number and a PNG image as BinHex.
    /// </summary>
    internal class LabelImageFile
    {
        public void CreateLabelFile(string path, uint operation, IManufacturingTask task)
        {
            ISawing sawing = (ISawing)task.GetOperation<ISawing>(operation).Operation;
            Label detailTemplate = LoadTemplate(Properties.Settings.Default.LabelTemplateDetailFile);
            Label scrapTemplate = LoadTemplate(Properties.Settings.Default.LabelTemplateScrapFile);
            // The task number is padded to four digits and the operation index is written
            // one-based, so task 37, operation 0 gives "0037.1.labels.xml"; an existing file of
            // that name is overwritten.
            string file = Path.Combine(path, string.Format("{0:D4}.{1}.labels.xml", task.Number, operation + 1));

            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(file, settings))
            {
                writer.WriteStartDocument();
                writer.WriteStartElement("labels");
                if (detailTemplate != null)
                {
                    var sets = sawing.DetailSchedule.Details;
                    // The schedule is walked through its enumerator, and each label takes its
                    // number from the detail template's DetailNumber.
                    while (sets.MoveNext())
                        WriteLabel(writer, "Label", sets.Current.Template.DetailNumber, Draw(detailTemplate, sets.Current.Template, sawing));
                }
                if (scrapTemplate != null)
                {
                    // Offcuts are numbered from 1 through all maps of the operation.
                    uint number = 0;
                    ISawingInfoDoc info = sawing.InfoDocument;
                    for (uint group = 0; group < info.TicketGroupsCount; group++)
                    {
                        // The ticket count is read again for each group, so groups with no tickets
                        // add nothing.
                        for (uint ticket = 0; ticket < info.TicketsInGroup(group); ticket++)
                        {
                            foreach (Scrap scrap in info.GetGroupTicket(group, ticket).Scraps)
                                WriteLabel(writer, "Scrap-Label", ++number, Draw(scrapTemplate, scrap, sawing));
                        }
                    }
                }
                writer.WriteEndElement();
                writer.WriteEndDocument();
            }
        }

        private static Label LoadTemplate(string file)
        {
            // A null here tells CreateLabelFile to skip every label of that kind.
            if (string.IsNullOrEmpty(file) || !File.Exists(file))
                return null;
            Label template = new Label();
            return template.LoadXml(file) ? template : null;
        }

        private static Bitmap Draw(Label template, ILabel item, ISawing operation)
        {
            // Each item is drawn on a new Label built from the template.
            Label label = new Label(template);
            label.FillLabel(item, (IOperationLabel)operation, -1, 1, 0);
            label.outDPI = Works.Server.Properties.ServerSettings.Default.LabelImageDPI;
            return label.DrawLable();
        }

        private static void WriteLabel(XmlWriter writer, string element, uint number, Bitmap image)
        {
            byte[] bytes;
            using (MemoryStream stream = new MemoryStream())
            {
                // The PNG is saved to memory first so that its length is known before the image
                // element starts, since the byte-length attribute must be written ahead of the
                // content.
                image.Save(stream, ImageFormat.Png);
                bytes = stream.ToArray();
            }
            writer.WriteStartElement(element);
            writer.WriteElementString("number", number.ToString());
            writer.WriteStartElement("image");
            // The attribute holds the raw PNG size, while BinHex writes two hex digits per byte,
            // so a 1000-byte image gives 2000 characters of text.
            writer.WriteAttributeString("byte-length", bytes.Length.ToString());
            writer.WriteBinHex(bytes, 0, bytes.Length);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }
    }
}
