/*
 * Holds angle constants derived from Math.PI for the geometry code; Tolerances.NormalizeAngle
 * wraps angles with M_2Pi.
 */
using System;

namespace drarebex.geom
{
	public class Const
	{
		public const double M_Pi = Math.PI; // 3.14159265358979323846 /* pi */
		public const double M_Pi_2 = Math.PI / 2; // 1.57079632679489661923     /*pi/2*/
		public const double M_Pi_3 = Math.PI / 3; // 1.04719755119659774615     /*pi/3*/
		public const double M_Pi_4 = Math.PI / 4; // 0.78539816339744830962     /*pi/4*/
		public const double M_Pi_6 = Math.PI / 6; // 0.52359877559829887308     /*pi/6*/
		public const double M_Pi_12 = Math.PI / 12; // 0.26 /*pi/12*/
		public const double M_Pi_180 = Math.PI / 180; // 0.01745329252  /*pi/180*/
		public const double M_Pi_360 = Math.PI / 360; // 0.00872664626  /*pi/360*/
		public const double M_180Pi = Math.PI * 180; // 565.4866776461628  /*180*pi*/
		/// <summary>
		/// NormalizeAngle adds or subtracts this full turn until the angle is in range, so 7
		/// becomes about 0.717.
		/// </summary>
		public const double M_2Pi = Math.PI * 2; // 6.283185307179586  /*2*pi*/
		public const double M_1p5Pi = Math.PI * 1.5; // 3*pi/2
		/// <summary>
		/// These are static readonly, not const, because C# const needs a compile-time value and
		/// Math.Cos and Math.Tan run at type initialization.
		/// </summary>
		public static readonly double cosM_Pi_4 = Math.Cos (Math.PI/4); // 0.70710678118654752437144
		public static readonly double M_Tan_Pi_6 = Math.Tan (Math.PI / 6);
	}
}
