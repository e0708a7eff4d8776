/*
 * Plain data record describing one tool, with a copy constructor that duplicates every field.
 */
using System;

namespace CyteRel.Works.Server
{
    public class GcodeTool
    {
        public int _spindleNumber;
        public double _diameter;
        public double _step;
        public double _rotationSpeed;
        public double _workingFeed;
        public string _toolName = String.Empty;
        public bool _millingTool;
        /// <summary>
        /// Each new tool gets its own Guid. The copy constructor overwrites it, so a copy shares
        /// the original's identity.
        /// </summary>
        public Guid _guid = Guid.NewGuid();
        public GcodeTool()
        {}
        public GcodeTool(GcodeTool other)
        {
            // String.Copy throws ArgumentNullException if the source name was set to null.
            this._toolName = String.Copy(other._toolName);
            this._spindleNumber = other._spindleNumber;
            this._diameter = other._diameter;
            this._step = other._step;
            this._rotationSpeed = other._rotationSpeed;
            this._workingFeed = other._workingFeed;
            this._millingTool = other._millingTool;
            this._guid = other._guid;
        }
    }
}
