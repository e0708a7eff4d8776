namespace ContBase
{
	public struct IContConst_Fields
	{
		//--- адреса параметров пути в векторе параметрического описания

        //Параметры начала/конца дуги
		public const int ARC_TAG = 10000;
		/// <summary>
		/// Tags from 10001 onward are positions of arc parameters in the parametric description
		/// vector.
		/// </summary>
		public const int ARC_TAG_TYPE = 10001; //значение параметра задающего тип описания дуги dArcTag == ARC

		public const int ARC_TAG_CENTER = 10002;
		public const int ARC_TAG_X_AXIS = 10003;
		public const int ARC_TAG_Y_AXIS = 10004;
		public const int ARC_TAG_RAD_A = 10005;
		public const int ARC_TAG_RAD_B = 10006;
		public const int ARC_TAG_START_ANG = 10007;
		public const int ARC_TAG_END_ANG = 10008;
		public const int ARC_TAG_ANGLE_DELTA = 10009;

		// Параметры отрезка
		public const int PLINE_TAG = 20000;
		public const int PLINE_TAG_TYPE = 20001; //значение параметра задающего тип описания отрезка dPLineTag == PLINE
		public const int PLINE_TAG_LEN = 20002;

        // Параметры пути
        public const int CONTPATH_TAG = 30000;
        public const int CONTPATH_TAG_TYPE = 30001; //значение параметра задающего тип описания пути dContPathTag == CONTPATH
        public const int CONTPATH_TAG_COMPLETE = 30002; //замкнутый путь?
        public const int CONTPATH_TAG_ITEM_COUNT = 30003; //число описаний содержащихся в векторе описаний пути
        public const int CONTPATH_TAG_BEG_FIRST = 30004;

        // Параметры контура
		public const int CONTOUR_TAG = 40000;

        /// <summary>
        /// PATH to MILLING_CONT are bit flags; MAINFOLDER, 48, is FOLDER combined with the 32 bit.
        /// </summary>
        public const int PATH = 1; // для создания пути
        public const int CONTOUR = 2; // для создания контура
        public const int OUTER = 4; public const int INNER = 8; // для создания контура
        public const int FOLDER = 16; public static readonly int MAINFOLDER = 48; // для создани папки
        public const int MILLING_CONT = 64; //контур фрезеровки
        /// <summary>
        /// CIRCLE and COMPLETE reuse the values 1 and 2 in a different set from PATH and CONTOUR.
        /// </summary>
        public const int CIRCLE = 1;
        public const int COMPLETE = 2; //замкнутый путь

        /// <summary>
        /// 0.1 degree in radians, i.e. pi / 1800.
        /// </summary>
        public static readonly double stepAngle = 0.0017453292519943296; //шаг в 0.1 градуса
		public static readonly double arcDeviation = 0.5; // отклонение дуги для описания полигоном в диаметральных единицах

		// константы в расчетах используемые
		public const double _sin5 = 0.08715574274765818;
    }
}
