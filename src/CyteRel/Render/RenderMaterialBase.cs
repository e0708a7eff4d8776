/*
 * Writes any render material as a render-material element tagged with its type's Guid, and
 * rebuilds one from such an element by mapping that Guid back to a concrete class. Subclasses
 * supply the inner content through WriteContent and ReadXml, and they build their equality on the
 * runtime type check made here.
 */
using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace CyteRel.Render
{
    public abstract class RenderMaterialBase : IRenderMaterial
    {
        public static string Node { get { return "render-material"; } }

        private Guid _appId;

        protected RenderMaterialBase() { _appId = Guid.Empty; }

        public virtual bool Equals(IRenderMaterial other)
        {
            if (other == null) return false;
            
            if (object.ReferenceEquals(other, this)) return true;

            // Different instances count as equal here whenever they share a concrete type;
            // subclasses then add their own field checks.
            return other.GetType().Equals(GetType());
        }

        public abstract object Clone();

        public abstract IPreviewable Preview { get; }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement(Node);

            // The class-id has to be written before WriteContent adds child elements, because an
            // XmlWriter accepts attributes only while the start tag is open.
            writer.WriteAttributeString("class-id", GetType().GUID.ToString());

            this.WriteContent(writer);

            writer.WriteEndElement();
        }

        protected abstract void WriteContent(XmlWriter writer);

        public static IRenderMaterial Load(XmlReader reader)
        {
            // The reader must already be on the render-material element. ReadXml is then called
            // with the reader left on the class-id attribute.
            if (reader.Name != Node)
                throw new XmlException("Invalid render material declaration in source xml.");

            if (!reader.MoveToAttribute("class-id"))
                throw new XmlException("Render material class id is undefined in source xml.");

            var classID = new Guid(reader.Value);

            IRenderMaterial mat = null;

            // A new material type needs a branch here that matches its Guid attribute; otherwise
            // its XML throws the unknown-class exception.
            if (classID == typeof(ImageFillMaterial).GUID)
                mat = new ImageFillMaterial();
            else if (classID == typeof(TexturedMaterial).GUID)
                mat = new TexturedMaterial();
            else if (classID == typeof(SolidFillMaterial).GUID)
                mat = new SolidFillMaterial();

            if (mat == null) throw new XmlException("Unknown render material class.");

            mat.ReadXml(reader);
            
            return mat;
        }

        public abstract void ReadXml(XmlReader reader);

        public XmlSchema GetSchema()
        {
            throw new Exception("The method or operation is not implemented.");
        }
    }
}
