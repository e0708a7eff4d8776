/*
 * Abstract base for technological documents that only forwards its constructors to Document. The
 * copy constructor reuses the source's name and ID, so a copy keeps the same identity rather than
 * receiving a new one.
 */
using System;
using System.Windows.Forms;
using CyteRel.Works.Assets;
using CyteRel.Works.Core;
using CyteRel.Works.Manufacturing.CAM;
using CyteRel.Works.Core.Measures;
using CyteRel.PDM;
using CyteRel.Render;

namespace CyteRel.Works.Manufacturing
{
    public abstract class TechnologicalDocument : Document
    {
        protected TechnologicalDocument()
            : base()
        {
        }
        protected TechnologicalDocument(Guid id)
            : base(id)
        {
        }

        protected TechnologicalDocument(string name, Guid id)
            : base(name, id)
        {
        }

        protected TechnologicalDocument(TechnologicalDocument copy)
            : base(copy.Name, copy.ID)
        {
        }
    }
}
