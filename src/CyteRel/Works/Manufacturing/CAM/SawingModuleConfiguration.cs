/*
 * Stores which CAM program generator a sawing module uses and the folder its programs go to, and
 * persists both as XML. The generator is kept only as a Guid. Generator and every is... flag
 * resolve it through the server's module manager on each read, and all of them return null or
 * false while the Guid is empty. SetProgramFolder makes sure the folder exists on disk, while
 * ReadXml only records the path it finds. WriteXml emits a "cam-module" element that ReadXml
 * accepts, so a written configuration reads back with the same generator id and folder path.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CyteRel.Works.Manufacturing.CAM
{
    internal class SawingModuleConfiguration : IModuleConfiguration, IXmlSerializable
    {
        /// <summary>
        /// Guid.Empty means no generator has been chosen. It is the value of a new instance, and
        /// every property below tests for it before asking the module manager.
        /// </summary>
        public Guid _generatorId;
        public DirectoryInfo _programFolder;
        public double _cutBlade = 0.0;

        public SawingModuleConfiguration()
        {
        }

        /// <summary>
        /// Copies the generator id and the folder reference, so the DirectoryInfo object ends up
        /// shared with the source rather than duplicated.
        /// </summary>
        public SawingModuleConfiguration(SawingModuleConfiguration copy)
        {
            _generatorId = copy._generatorId;
            _programFolder = copy._programFolder;
        }

        /// <summary>
        /// Resolves the id on every read, so a change to GeneratorID is seen at once. While the id
        /// is empty it yields null without a lookup.
        /// </summary>
        public ICAMProgramGenerator Generator
        {
            get
            {
                if (_generatorId == Guid.Empty) return null;
                return CyteRel.Works.Server.CAM.ModuleManager.GetRegisteredCAMModule(_generatorId);
            }
        }

        /// <summary>
        /// This flag and each is... flag below follow one pattern: false for an empty id, otherwise
        /// the answer of the module manager's matching test for the same id, with nothing cached.
        /// </summary>
        public bool isAltendorf
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else return CyteRel.Works.Server.CAM.ModuleManager.isAltendorf(_generatorId);
            }
        }

        public bool isMaestroPattern
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else return CyteRel.Works.Server.CAM.ModuleManager.isMaestro(_generatorId);
            }
        }

        public bool isGiben
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isGiben(_generatorId);
            }
        }

        public bool isKappa550
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isKappa550(_generatorId);
            }
        }

        public bool isArtCam
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isArtCam(_generatorId);
            }
        }

        public bool isNanxing
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isNanxing(_generatorId);
            }
        }

        public bool isSyntec
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isSyntec(_generatorId);
            }
        }

        public bool isWoodtec
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isWoodtec(_generatorId);
            }
        }

        public bool isNanxingPhiliCAM
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isNanxingPhiliCAM(_generatorId);
            }
        }

        /// <summary>
        /// The manager method called here is isExcitechCAM, not isExcitech.
        /// </summary>
        public bool isExcitech
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else return CyteRel.Works.Server.CAM.ModuleManager.isExcitechCAM(_generatorId);
            }
        }

        public bool isKDT_SAW
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isKDT_SAW(_generatorId);
            }
        }

        public bool isKDT_LNC
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isKDT_LNC(_generatorId);
            }
        }


        public bool isTPA
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else return CyteRel.Works.Server.CAM.ModuleManager.isTPA(_generatorId);
            }
        }

        public bool isNC
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else return CyteRel.Works.Server.CAM.ModuleManager.isNC(_generatorId);
            }
        }

        public bool isHOLD_SAW
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isHOLD_SAW(_generatorId);
            }
        }

        public bool isBaoyuan
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isBaoyuan(_generatorId);
            }
        }


        public bool isBeaver
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else return CyteRel.Works.Server.CAM.ModuleManager.isBeaver(_generatorId);
            }
        }

        public bool isHoldLnc
        {
            get
            {
                if (_generatorId == Guid.Empty) return false;
                else
                    return CyteRel.Works.Server.CAM.ModuleManager.isHoldLnc(_generatorId);
            }
        }
        /// <summary>
        /// Rejects both null and "" with ArgumentNullException. An existing folder is used as it
        /// is, and a missing one is created, together with any missing parent folders.
        /// </summary>
        public void SetProgramFolder(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException("path");
            }
            _programFolder = new DirectoryInfo(path);

            if (!_programFolder.Exists)
            {
                _programFolder.Create();
                // DirectoryInfo caches its state, so Refresh is needed for Exists and the other
                // properties to reflect the folder just created.
                _programFolder.Refresh();
            }
        }

        /// <summary>
        /// Null until SetProgramFolder or ReadXml assigns it.
        /// </summary>
        public DirectoryInfo ProgramFolder
        {
            get { return _programFolder; }
        }

        public Guid GeneratorID
        {
            get { return _generatorId; }
            set { _generatorId = value; }
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Reads a cam-module element. The generator-id attribute is mandatory and sets
        /// GeneratorID. After that, any program-path element beneath it, at any nesting level, sets
        /// the folder, and other child elements are passed over.
        /// </summary>
        public virtual void ReadXml(XmlReader reader)
        {
            // Skips the XML declaration, comments and whitespace so the name check sees the first
            // element.
            reader.MoveToContent();
            if (reader.Name != "cam-module")
            {
                throw new XmlException("Invalid node while reading cam module.");
            }

            if (!reader.MoveToAttribute("generator-id"))
            {
                throw new XmlException("Can not find generator-id attribute in xml node.");
            }

            // The Guid constructor throws FormatException if the attribute text is not a Guid.
            GeneratorID = new Guid(reader.ReadContentAsString());

            // The reader is on the attribute here, whose depth is one more than the element's.
            // Example: cam-module at depth 0 records 1. Configuration is at 1 and program-path at
            // 2, so the loop visits them, then stops on the cam-module end tag at depth 0 and
            // leaves it as the current node.
            int depth = reader.Depth;
            reader.Read();

            while (depth <= reader.Depth)
            {
                if (reader.NodeType == XmlNodeType.Element)
                {
                    if (reader.Name == "program-path")
                    {
                        // The path is stored as read; unlike SetProgramFolder, no folder is
                        // created here.
                        _programFolder = new DirectoryInfo(reader.ReadElementContentAsString());
                    }
                }
                reader.Read();
            }
        }

        /// <summary>
        /// Writes cam-module with the id in the default Guid format, which ReadXml's Guid
        /// constructor parses back, and a configuration child that holds program-path.
        /// </summary>
        public virtual void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("cam-module");
            {
                writer.WriteAttributeString("generator-id", GeneratorID.ToString());
                writer.WriteStartElement("configuration");

                // With no folder set, configuration is written empty, and reading it back leaves
                // the folder unchanged.
                if (_programFolder != null)
                {
                    writer.WriteElementString("program-path", _programFolder.FullName);
                }

                writer.WriteEndElement();
            }
            writer.WriteEndElement();
        }

        public virtual XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

    }
}
