/*
 * Base for the geometry objects: it keeps an index passed by each subclass constructor and a color
 * that starts at 1.
 */
using System;

namespace drarebex.geom.g2D {
    public class PObject {
        private int index;
        protected internal int color = 1;

        internal PObject(int Index) {
            index = Index;
        }

        public virtual void SetColor(int color) {
            this.color = color;
        }
    }
}
