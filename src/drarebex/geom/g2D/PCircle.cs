using System;
namespace drarebex.geom.g2D
{
	
	// PCircle.java Класс - Круг на плоскости
	public class PCircle:PObject
	{
		// Координаты центра
		private double _centerX;
		private double _centerY;
		// Радиус
		private double _radius;
		
		// Конструктор
		public PCircle(double x, double y, double R):base(2)
		{
			_centerX = x;
			_centerY = y;
			_radius = R;
		}
		
		// Конструктор
		public PCircle(PVector C, double R):this(C.x, C.y, R)
		{
		}
		
		// Конструктор
		public PCircle(PVector C, PVector pnt):base(2)
		{
			_centerX = C.x;
			_centerY = C.y;
			// The radius is the distance from C to pnt, so pnt lies on the circle.
			_radius = System.Math.Sqrt((C.x - pnt.x) * (C.x - pnt.x) + (C.y - pnt.y) * (C.y - pnt.y));
		}
		
		// Переинициализация
		public virtual void  ReInit(double x, double y, double R)
		{
			_centerX = x;
			_centerY = y;
			_radius = R;
		}
		
		// Возвращает радиус круга
		public virtual double radius()
		{
			return _radius;
		}
		
		// Возвращает координату x центра
		public virtual double center_x()
		{
			return _centerX;
		}
		
		// Возвращает координату y центра
		public virtual double center_y()
		{
			return _centerY;
		}
		
		// Центр круга
		public virtual PVector center()
		{
			return new PVector(_centerX, _centerY);
		}
		
		// точки пересечения окружности с прямой, проходящей через её центр и через pntA
		// если точка слишком близко к центру - 0
		// иначе 2, результат возвращается в Res[0], Res[1]
		public virtual int Perpendicular(PVector pntA, PVector[] Res)
		{
			// вектор из центра к pntA
			double dx = pntA.x - _centerX;
			double dy = pntA.y - _centerY;
			// длина вектора
			double dist = System.Math.Sqrt(dx * dx + dy * dy);
			// Below this length the direction to pntA is treated as undefined and Res is left
			// unchanged.
			if (dist < 0.0001)
			{
				// слишком близко - направление не определено
				return 0;
			}
			// надо найти точки пересечения окружности и прямой на расстоянии радиуса от центра
			// радиус разделить на длину вектора и умножить на его координаты
			dx = dx * _radius / dist;
			dy = dy * _radius / dist;
			// Res[0] lies on the side of pntA and Res[1] is opposite; both must be existing
			// vectors.
			Res[0].ReInit(_centerX + dx, _centerY + dy);
			Res[1].ReInit(_centerX - dx, _centerY - dy);
			return 2;
		}
		
		// смещение от центра к точке окружности на луче, исходящем из её центра и проходящем через pntA
		// если точка слишком близко к центру - false
		// иначе true, результат возвращается в Res
		public virtual bool IntersectionWithAxisOA(PVector pntA, PVector Res)
		{
			// вектор из центра к pntA
			double dx = pntA.x - _centerX;
			double dy = pntA.y - _centerY;
			// длина вектора
			double dist = System.Math.Sqrt(dx * dx + dy * dy);
			if (dist < 0.0001)
			{
				// слишком близко - направление не определено
				return false;
			}
			// Res gets the offset from the centre, not an absolute point; add center() to get the
			// point on the circle.
			Res.ReInit(dx * _radius / dist, dy * _radius / dist);
			return true;
		}
		
		
		// Находит проекцию точки на круг, записывает в аргумент - вершину
		// Если нельзя — возвращает false
		public virtual bool Perpendicular(PVector pntA, PVector LocRes)
		{
			PVector[] resLocStatic;
			resLocStatic = new PVector[2];
			resLocStatic[0] = new PVector(0, 0);
			resLocStatic[1] = new PVector(0, 0);
			if (Perpendicular(pntA, resLocStatic) == 2)
			{
				// The candidate nearer to the value LocRes already holds is chosen, so LocRes is
				// both input and output.
				if (Util.Distance(LocRes, resLocStatic[0]) < Util.Distance(LocRes, resLocStatic[1]))
				{
					LocRes.ReInit(resLocStatic[0]);
				}
				else
				{
					LocRes.ReInit(resLocStatic[1]);
				}
			}
			else
			{
				return false;
			}
			return true;
		}
		
		// Расстояние от точки до окружности
		public virtual double Distance(PVector pntA)
		{
			double dx = pntA.x - _centerX;
			double dy = pntA.y - _centerY;
			// Negative inside the circle, zero on it, positive outside.
			return System.Math.Sqrt(dx * dx + dy * dy) - _radius;
		}
		
		
		// Внешние касательные
		public static int ExternalTangentLine(PCircle c1, PCircle c2, PLine[] lnRes)
		{
			var x1 = c1.center_x();
			var y1 = c1.center_y();
			var x2 = c2.center_x();
			var y2 = c2.center_y();
			var R1 = c1.radius();
			var R2 = c2.radius();
			
			// найдём сначала длину отрезка, соединяющего центры окружностей
			var d = Math.Sqrt((x1 - x2) * (x1 - x2) + (y1 - y2) * (y1 - y2));
			// Only exactly coincident centres are rejected; d must be nonzero before the divisions
			// below.
			if (d == 0) // совпали - решений нет
			{
				return 0;
			}
			var dVectorToC2FromC1 = new PVector((x2 - x1) / d, (y2 - y1) / d);
			
			// теперь найдём единичный вектор, перпендикулярный этому отрезку
			var dUnitRtPerpendicularToDistance = new PVector(-dVectorToC2FromC1.y, dVectorToC2FromC1.x);
			
			//В прямогольном тр-ке с гипотенузой до центра второй окружности до центра первой
			// угол при гипотенузе - это угол между внешней касательной и прямой, проходящей через центры окружностей
			// т.к. катет против этого угла равен разности радиусов, косинус этого угла равен
			// (R1 - R2) / d, а синус, соответственно, равен:
			// √(1 - ((R1 - R2) / d)²) = √(d² - (R1 - R2)²) / d
			var dRelBig_R_DivSmallD = (R1 - R2) / d;
			if (Math.Abs(dRelBig_R_DivSmallD) > 1) // одна окружность внутри другой - решений нет
			{
				return 0;
			}
			// Cosine times the unit direction plus sine times the perpendicular gives the unit
			// normal from each centre to its tangent point. If |R1 - R2| exceeds d, there is no
			// outer tangent and 0 is returned above.
			var dSqrtOfOneMinusSquareOf_dRelBig_R_DivSmallD = Math.Sqrt(1 - dRelBig_R_DivSmallD * dRelBig_R_DivSmallD);
			
			var v1 = new PVector(0, 0);
			// Первый касательный отрезок
			// умножаем вектор к центру второй окружности на cos(угла между касательной прямой и прямой линией между центрами)
			
			v1.Add(dVectorToC2FromC1);
			v1.MultL(dRelBig_R_DivSmallD);
			// преобразуем на синус угла между касательной прямой и прямой линией между центрами
			// прибавляем перпендикулярный вектор
			var v2 = new PVector(dUnitRtPerpendicularToDistance.x,
			                      dUnitRtPerpendicularToDistance.y);
			v2.MultL(dSqrtOfOneMinusSquareOf_dRelBig_R_DivSmallD);
			
			v1.Add(v2);
			// получили нормированный вектор, перпендикуляр к первой точке касания
			v2.ReInit(v1.x, v1.y);
			
			// Умножаем нормированные векторы на соответстующие радиусы и прибавляем к координатам центров
			// получаем внешние точки прямой
			v1.MultL(R1);
			v2.MultL(R2);
			
			// Example: c1 at (0,0) with R1 = 2 and c2 at (4,0) with R2 = 2 give d = 4, cosine 0
			// and sine 1, so the first line runs (0,2)-(4,2) and the second (0,-2)-(4,-2).
			var pnt11 = new PVector(x1 + v1.x, y1 + v1.y);
			var pnt22 = new PVector(x2 + v2.x, y2 + v2.y);
			// и первый отрезок касательной прямой готов
			lnRes[0].ReInit(pnt11, pnt22);
			
			// Второй касательный отрезок
			// умножаем вектор к центру второй окружности на cos(угла между касательной прямой и прямой линией между центрами)
			
			v1.ReInit(0, 0);
			v1.Add(dVectorToC2FromC1);
			v1.MultL(dRelBig_R_DivSmallD);
			// преобразуем на синус угла между касательной прямой и прямой линией между центрами
			// вычитаем перпендикулярный вектор
			v2.ReInit(0, 0);
			v2.Add(dUnitRtPerpendicularToDistance);
			// The negated sine mirrors the normal across the line of centres, giving the other
			// outer tangent.
			v2.MultL(-dSqrtOfOneMinusSquareOf_dRelBig_R_DivSmallD);
			v1.Add(v2);
			v2.ReInit(0, 0);
			// Same copy step as for the first line, so v1 and v2 are scaled independently.
			v2.Add(v1);
			
			// получили нормированный вектор, перпендикуляр ко второй точке касания
			// Умножаем нормированные векторы на соответстующие радиусы и прибавляем к координатам центров
			// получаем внешние точки прямой
			v1.MultL(R1);
			v2.MultL(R2);
			
			pnt11.ReInit(x1 + v1.x, y1 + v1.y);
			pnt22.ReInit(x2 + v2.x, y2 + v2.y);
            // и второй отрезок касательной прямой
			lnRes[1].ReInit(pnt11, pnt22);
			return 2;
		}
		
		// Рисование
		public virtual void  Draw()
		{
		}
	}
}
