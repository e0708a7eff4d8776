namespace ContBase
{
    /// <summary>
    /// ADD_OK and RES_OK are both 0. Positive codes mean success, and ADD_OK_END also means the
    /// contour closed. Negative codes are errors that leave the path unchanged, except where a
    /// caller has already flipped the first item's direction.
    /// </summary>
    public class ContResult
    {
        /// <summary>
        /// объект добавлен
        /// </summary>
        public const int ADD_OK = 0;
        /// <summary>
        /// операция выполнена успешно
        /// </summary>
        public const int RES_OK = 0;

        /// <summary>
        /// объект добавлен и контур замкнулся 
        /// </summary>
        public const int ADD_OK_END = 1;
        /// <summary>
        /// error - в контуре уже есть объект замыкающий его
        /// </summary>
        public const int ADD_ERR_COMPLETE = -1;
        /// <summary>
        /// нельзя добавить - есть пересечения
        /// </summary>
        public const int ADD_ERR_CROSS = -2;
        /// <summary>
        /// нет соединения по концам
        /// </summary>
        public const int ADD_ERR_NO_CONT = -3;
        /// <summary>
        /// new item in contour intersect others
        /// </summary>
        public const int ADD_ERR_TWO_EQ = -4;
        /// <summary>
        /// не тот тип объекта - не умеем
        /// </summary>
        public const int ADD_ERR_BAD_OBJ = -5;
        
        /// <summary>
        /// Нету объекта в процессинге
        /// </summary>
        public const int ERR_NO_OBJECT = -6;

        /// <summary>
        /// Не удается обработать два и больше объекта в контуре (функция getCorrectContours)
        /// </summary>
        public const int ERR_MORE_TWO = -7;

        /// <summary>
        /// В контуре есть пересечения
        /// </summary>
        public const int ERR_HAVE_INTER = -8;

        /// <summary>
        /// Контур не замкнут
        /// </summary>
        public const int ERR_NO_CLOSED = -9;
        
        /// <summary>
        /// Контур замкнут
        /// </summary>
        public const int ERR_CLOSED = -10;

        /// <summary>
        /// Есть пересечение между внутренним и внешним контурами
        /// </summary>
        public const int ERR_PATH_INTER = -11;

        /// <summary>
        /// У исходного объекта более одного внутреннего контура
        /// </summary>
        public const int ERR_MORE_INSIDE = -12;

        /// <summary>
        /// У исходного объекта более одного внешнего контура
        /// </summary>
        public const int ERR_MORE_OUTSIDE = -13;

        /// <summary>
        /// Исходный объект == null
        /// </summary>
        public const int ERR_NULL_OBJECT = -14;

        /// <summary>
        /// Не все объекты лежат в одной плоскости
        /// </summary>
        public const int ADD_ERR_NOT_IN_PLANE = -15;

        public ContResult()
        {
		}
	}
}
