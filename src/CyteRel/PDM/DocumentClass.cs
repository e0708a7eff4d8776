/*
 * Wraps a single Name value, which is supplied once through the constructor.
 */
using CyteRel.Works.Core;

namespace CyteRel.PDM
{
    internal class DocumentClass
    {
        private Name _name;

        public DocumentClass(Name name)
        {
            _name = name;
        }
    }

}
