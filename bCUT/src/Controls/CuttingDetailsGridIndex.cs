namespace CyteRel.bCUT.Controls
{
    public static class CuttingDetailsGridIndex
    {
        /// <summary>
        /// Column indices in the parts grid; the grid's columns must keep this order.
        /// </summary>
        public const int Number = 0;            // номер детали
        public const int Included = 1;          // наличие в раскрое
        public const int Length = 2;            // длина детали
        public const int Rotate = 3;            // признак поворота
        public const int Width = 4;             // ширина детали   
        public const int Quantity = 5;          // количество деталей
        public const int Placed = 6;            // уже размещено
        public const int CanRotate = 7;         // может разворачиваться
        public const int LengthAllowance = 8;   // припуск детали по длине
        public const int WidthAllowance = 9;    // припуск детали по ширине
        public const int TotalLength = 10;      // общая длина детали
        public const int TotalWidth = 11;       // общая ширина детали
        public const int EdgeLen = 12;          // кромка по длине
        public const int EdgeHig = 13;          // кромка по ширине
        public const int Name = 14;             // наименование детали
        public const int Code = 15;             // код детали
        public const int Comment = 16;          // комментарий
        public const int Maps = 17;             // карта с расположением детали
        /// <summary>
        /// Last and Preprocessing share the value 18, so both refer to the same column.
        /// </summary>
        public const int Last = 18;             // Идентификатор последней IdColumn
        public const int Preprocessing = 18;
        public const int BotNorm = 19;
        /// <summary>
        /// LastXmlData is 20, one past BotNorm.
        /// </summary>
        public const int LastXmlData = 20;
    }
}
