namespace CyteRel.Works.Manufacturing.CAM
{
    /// <summary>
    /// Номер детали и её код
    /// </summary>
    public class DetailCodePair
    {
        public uint _number;
        public string _code = string.Empty;

        /// <summary>
        /// The code is stored as given, so a null argument replaces the empty default.
        /// </summary>
        public DetailCodePair(uint number, string code)
        {
            _number = number;
            _code = code;
        }
    }
}
