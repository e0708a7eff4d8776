/*
 * Credential whose SessionID is simply the program name given to the constructor, kept in a
 * readonly field.
 */
using CyteRel.Remoting;

namespace CyteRel.Works.Communication
{
    public sealed class ProgramCredential : ICredential
    {
        private readonly string _programName;

        public ProgramCredential(string name)
        {
            _programName = name;
        }

        #region ICredential Members

        public string SessionID
        {
            get { return _programName; }
        }

        #endregion
    }
}
