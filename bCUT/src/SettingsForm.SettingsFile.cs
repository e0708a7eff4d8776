/*
 * Exports four application settings collections to one XML file and imports them back, with a save
 * handler and a load handler on the form. Saving writes a bcut_settings root holding bcut, pdm,
 * server and manufacturing sections, each filled by WritePropertySettings: Font and Color values
 * become attribute-only elements, and every other value becomes an element named after its
 * property. Loading checks the root, hands each recognised section to ReadPropertySettings, which
 * assigns parsed values back by property name, and then calls LoadSettings and PrepareFontsTab.
 * The remaining handlers toggle or validate single controls.
 */
namespace CyteRel.bCUT
{
    public partial class SettingsForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Emits one element per property value in the collection, choosing the shape by the
        /// property type's short name only, so the namespace of the type plays no part in the
        /// match.
        /// </summary>
        private void WritePropertySettings(System.Xml.XmlWriter writer, System.Configuration.SettingsPropertyValueCollection val)
        {
            foreach (System.Configuration.SettingsPropertyValue item in val)
            {
                var typeName = item.Property.PropertyType.Name;
                switch (typeName)
                {
                    // Font is written as an attribute-only element whose element_name attribute
                    // carries the property name. The size uses float.ToString() under the current
                    // culture, and the four style flags are lowercased so ReadContentAsBoolean can
                    // read them back.
                    case nameof(System.Drawing.Font):
                        writer.WriteStartElement(nameof(System.Drawing.Font));
                        writer.WriteAttributeString("element_name", item.Name);
                        var font = item.PropertyValue as System.Drawing.Font;
                        writer.WriteAttributeString("FontName", font.FontFamily.Name);
                        writer.WriteAttributeString("FontSize", font.SizeInPoints.ToString());
                        writer.WriteAttributeString("FontBold", font.Bold.ToString().ToLower());
                        writer.WriteAttributeString("FontItal", font.Italic.ToString().ToLower());
                        writer.WriteAttributeString("FontUnder", font.Underline.ToString().ToLower());
                        writer.WriteAttributeString("FontStrik", font.Strikeout.ToString().ToLower());
                        writer.WriteEndElement();
                        break;
                    // A colour is stored as four byte components, so a named colour comes back
                    // from FromArgb as plain ARGB. For example, Color.Red is written as
                    // ColorR=255, ColorG=0, ColorB=0, ColorA=255.
                    case nameof(System.Drawing.Color):
                        writer.WriteStartElement(nameof(System.Drawing.Color));
                        writer.WriteAttributeString("element_name", item.Name);
                        var color = (System.Drawing.Color)item.PropertyValue;
                        writer.WriteAttributeString("ColorR", color.R.ToString());
                        writer.WriteAttributeString("ColorG", color.G.ToString());
                        writer.WriteAttributeString("ColorB", color.B.ToString());
                        writer.WriteAttributeString("ColorA", color.A.ToString());
                        writer.WriteEndElement();
                        break;
                    // The serialized boolean is lowercased to "true" or "false", the forms that
                    // XmlReader conversion accepts on load.
                    case nameof(System.Boolean):
                        writer.WriteElementString(item.Name, item.SerializedValue.ToString().ToLower());
                        break;
                    // Every other type is written as an element named after the property, with its
                    // serialized string as text content.
                    default:
                        writer.WriteElementString(item.Name, item.SerializedValue.ToString());
                        break;
                }
            }
        }

        private void OnSaveSettings(object sender, System.EventArgs e)
        {
            using var dialog = new System.Windows.Forms.SaveFileDialog();
            dialog.InitialDirectory = "c:\\\\";
            dialog.Filter = Properties.Strings.XmlOnlyDialogFilter;
            dialog.FileName = Properties.Strings.SaveSettingsDefaultName;
            dialog.AddExtension = true;
            // RestoreDirectory puts the process's current directory back after the dialog closes,
            // and OverwritePrompt asks before an existing file is replaced.
            dialog.RestoreDirectory = true;
            dialog.CreatePrompt = false;
            dialog.OverwritePrompt = true;
            dialog.SupportMultiDottedExtensions = true;
            dialog.Title = Properties.Strings.SaveSettingsPrompt;
            if (dialog.ShowDialog() is not System.Windows.Forms.DialogResult.OK)
                return;
            try
            {
                // The stream is disposed by the using block below, after the writer that wraps it.
                var stream = dialog.OpenFile();
                if (stream != null)
                {
                    using (stream)
                    {
                        var settings = new System.Xml.XmlWriterSettings();
                        settings.Indent = true;
                        // Indentation uses a single space per level.
                        settings.IndentChars = " ";
                        using (var writer = System.Xml.XmlWriter.Create(stream, settings))
                        {
                            // Writes an XML declaration marked standalone.
                            writer.WriteStartDocument(true);
                            // The braces below only group the four sections. Each section is
                            // closed before the next one opens, except manufacturing, which the
                            // first of the two WriteEndElement calls after the block closes,
                            // followed by the root. The section names must match the names that
                            // OnLoadSettings tests.
                            writer.WriteStartElement("bcut_settings");
                            {
                                writer.WriteStartElement("bcut");
                                WritePropertySettings(writer, Properties.Settings.Default.PropertyValues);
                                writer.WriteEndElement();
                                writer.WriteStartElement("pdm");
                                WritePropertySettings(writer, PDM.Properties.Settings.Default.PropertyValues);
                                writer.WriteEndElement();
                                writer.WriteStartElement("server");
                                WritePropertySettings(writer, Works.Server.Properties.ServerSettings.Default.PropertyValues);
                                writer.WriteEndElement();
                                writer.WriteStartElement("manufacturing");
                                WritePropertySettings(writer, Works.Manufacturing.Properties.Settings.Default.PropertyValues);
                            }
                            writer.WriteEndElement();
                            writer.WriteEndElement();

                            // Flushes and closes the writer explicitly before the using blocks
                            // dispose the writer and the stream.
                            writer.Flush();
                            writer.Close();
                        }
                    }
                }
            }
            catch (System.Exception err)
            {
                // A failure while opening or writing the file is reported with the FileWriteError
                // text followed by the exception message.
                System.Windows.Forms.MessageBox.Show(Properties.Strings.FileWriteError + err.Message);
                return;
            }
        }

        /// <summary>
        /// Expects the reader on a section's start element and consumes its descendants, setting
        /// matching properties in the collection. An empty collection returns without advancing, so
        /// the caller's loop then walks that section's children itself.
        /// </summary>
        private void ReadPropertySettings(System.Xml.XmlReader reader, System.Configuration.SettingsPropertyValueCollection val)
        {
            if (val.Count == 0)
                return;
            var depth = reader.Depth;
            // Stops as soon as Read leaves the subtree, that is on the section's end tag or a node
            // at the same or lower depth.
            while (reader.Read() && reader.Depth > depth)
            {
                if (reader.NodeType != System.Xml.XmlNodeType.Element)
                    continue;
                string nodeName = reader.Name;

                switch (nodeName)
                {
                    case nameof(System.Drawing.Font):
                        // Attributes are fetched by name, so their order in the file does not
                        // matter; the Font element has no content, so reading its attributes does
                        // not move the reader to another node.
                        reader.MoveToAttribute("element_name");
                        var fontPropName = reader.ReadContentAsString();
                        reader.MoveToAttribute("FontName");
                        var fontName = reader.ReadContentAsString();
                        reader.MoveToAttribute("FontSize");
                        var fontSizeStr = reader.ReadContentAsString();
                        var fontSize = (float)_parse.Parse(fontSizeStr);
                        var fontStyle = System.Drawing.FontStyle.Regular;
                        reader.MoveToAttribute("FontBold");
                        if (reader.ReadContentAsBoolean())
                            fontStyle |= System.Drawing.FontStyle.Bold;
                        reader.MoveToAttribute("FontItal");
                        if (reader.ReadContentAsBoolean())
                            fontStyle |= System.Drawing.FontStyle.Italic;
                        reader.MoveToAttribute("FontUnder");
                        if (reader.ReadContentAsBoolean())
                            fontStyle |= System.Drawing.FontStyle.Underline;
                        reader.MoveToAttribute("FontStrik");
                        if (reader.ReadContentAsBoolean())
                            fontStyle |= System.Drawing.FontStyle.Strikeout;
                        // The values are parsed even when the collection has no property of that
                        // name, but nothing is assigned when the indexer yields null.
                        if (val[fontPropName] is not null)
                        {
                            var readedFont = new System.Drawing.Font(fontName, fontSize, fontStyle);
                            val[fontPropName].PropertyValue = readedFont;
                        }
                        break;
                    case nameof(System.Drawing.Color):
                        reader.MoveToAttribute("element_name");
                        var colorPropName = reader.ReadContentAsString();
                        reader.MoveToAttribute("ColorR");
                        var colR = reader.ReadContentAsInt();
                        reader.MoveToAttribute("ColorG");
                        var colG = reader.ReadContentAsInt();
                        reader.MoveToAttribute("ColorB");
                        var colB = reader.ReadContentAsInt();
                        reader.MoveToAttribute("ColorA");
                        var colA = reader.ReadContentAsInt();
                        // FromArgb takes alpha first; any component outside 0 to 255 throws, which
                        // aborts the load through OnLoadSettings' catch.
                        var col = System.Drawing.Color.FromArgb(colA, colR, colG, colB);
                        if (val[colorPropName] is not null)
                        {
                            val[colorPropName].PropertyValue = col;
                        }
                        break;
                    default:
                        // In this branch the element name itself is the property name.
                        var propertyValue = val[nodeName];
                        if (propertyValue != null && propertyValue.Property != null)
                        {
                            if (propertyValue.Property.PropertyType.Name == nameof(System.Guid))
                            {
                                // A Guid is read as text, lowercased and parsed with the Guid
                                // constructor.
                                var guidString = reader.ReadElementContentAsString().ToLower();
                                propertyValue.PropertyValue = new System.Guid(guidString);
                            }
                            else
                            {
                                // The separator keeps only the first character of the lowercased
                                // text, so ";" gives ';' and "A" gives 'a'. Empty text falls back
                                // to '.'.
                                if (propertyValue.Property.Name == nameof(Properties.Settings.ExportExcelSeparator))
                                {
                                    var separator = reader.ReadElementContentAsString().ToLower();
                                    if (!string.IsNullOrEmpty(separator))
                                        propertyValue.PropertyValue = separator[0];
                                    else
                                        propertyValue.PropertyValue = '.';
                                }
                                else
                                {
                                    // Other types are converted to the property's CLR type with no
                                    // namespace resolver. A value that cannot be converted throws,
                                    // and properties assigned earlier in the file keep their new
                                    // values.
                                    propertyValue.PropertyValue = reader.ReadElementContentAs(propertyValue.Property.PropertyType, null);
                                }
                            }
                        }
                        else
                        {
                            // Consumes the content of an element with no matching property, so the
                            // reader moves past it without changing anything.
                            reader.ReadElementContentAsString();
                        }
                        break;
                }
            }
        }

        private void OnLoadSettings(object sender, System.EventArgs e)
        {
            using var dialog = new System.Windows.Forms.OpenFileDialog();
            dialog.InitialDirectory = "c:\\\\";
            dialog.Filter = Properties.Strings.XmlOnlyDialogFilter;
            dialog.RestoreDirectory = true;
            dialog.SupportMultiDottedExtensions = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;
            dialog.ValidateNames = true;
            dialog.Multiselect = false;
            dialog.Title = Properties.Strings.LoadSettingsPrompt;
            if (dialog.ShowDialog() is not System.Windows.Forms.DialogResult.OK)
                return;

            // Keeps the current cursor so the finally block restores it after success, an error,
            // or the early return when no stream is opened.
            var curs = Cursor;
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                var stream = dialog.OpenFile();
                if (stream is null)
                    return;
                using (stream)
                {
                    var settings = new System.Xml.XmlReaderSettings();
                    // CloseInput makes the reader close the stream when it is disposed; the outer
                    // using then disposes the same stream again.
                    settings.CloseInput = true;
                    using (var reader = System.Xml.XmlReader.Create(stream, settings))
                    {
                        // IsStartElement first skips the declaration and whitespace, then requires
                        // the root to be bcut_settings; any other root raises an XmlException that
                        // the catch below reports.
                        if (reader.IsStartElement("bcut_settings") is false)
                            throw new System.Xml.XmlException("NOLOC:Некорректное определение типа документа в исходном xml.");
                        reader.MoveToContent();
                        var docDepth = reader.Depth;
                        // Visits nodes until the reader leaves the root's subtree; elements that
                        // are not one of the four section names are passed over.
                        while (reader.Read() && reader.Depth > docDepth)
                        {
                            if (reader.NodeType != System.Xml.XmlNodeType.Element)
                                continue;
                            if (reader.Name == "bcut")
                                ReadPropertySettings(reader, CyteRel.bCUT.Properties.Settings.Default.PropertyValues);
                            if (reader.Name == "pdm")
                                ReadPropertySettings(reader, PDM.Properties.Settings.Default.PropertyValues);
                            if (reader.Name == "server")
                                ReadPropertySettings(reader, Works.Server.Properties.ServerSettings.Default.PropertyValues);
                            if (reader.Name == "manufacturing")
                                ReadPropertySettings(reader, Works.Manufacturing.Properties.Settings.Default.PropertyValues);
                        }
                        // Runs only after the whole document has been read, so a parse error never
                        // reaches these refresh calls.
                        LoadSettings();
                        PrepareFontsTab();
                    }
                }
            }
            catch (System.Exception err)
            {
                // The FileReadError text plus the exception message is shown. Settings assigned
                // before the failure stay in their collections.
                System.Windows.Forms.MessageBox.Show(Properties.Strings.FileReadError + err.Message);
                return;
            }
            finally
            {
                Cursor = curs;
            }
        }

        private void OnUnderlineEnabled(object sender, System.EventArgs e)
        {
            UnderlineEnabled();
        }

        private void OnAllowance(object sender, System.EventArgs e)
        {
            // The constant field is editable only while rbtConst is checked.
            edtConstant.Enabled = rbtConst.Checked;
        }

        private void OnConstantLeave(object sender, System.EventArgs e)
        {
            // A negative entry is replaced with _settings.ConstantValue formatted to one decimal,
            // for example 2.5 becomes "2.5" in a culture that uses a dot.
            if (_parse.Parse(edtConstant.Text.Trim()) < 0)
                edtConstant.Text = string.Format("{0:F1}", _settings.ConstantValue);
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when disposing is
            // false.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
    }
}
