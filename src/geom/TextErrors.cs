using ContBase;

namespace geom
{
	/// <summary>
	/// Results of building outlines from a list of curves: 0 or an error code from ContResult.
	/// </summary>
	public enum TextErrors
	{
		NoError = ContResult.RES_OK,
		/// <summary>
		/// More than one outer outline, or curves left over that do not join the path.
		/// </summary>
		BoolError = ContResult.ERR_MORE_OUTSIDE,
		/// <summary>
		/// Closed and open outlines mixed.
		/// </summary>
		WrongListOfCurves = ContResult.ERR_NO_CLOSED,
		/// <summary>
		/// Two outlines cross.
		/// </summary>
		CrossingObject = ContResult.ERR_PATH_INTER
	}

	/// <summary>
	/// Kinds of an outline (ContPath.ObjType flags): a path, the outer outline or an inner one.
	/// </summary>
	public enum OBJ
	{
		PATH = IContConst_Fields.PATH,
		BASE = IContConst_Fields.OUTER,
		ANY = IContConst_Fields.INNER
	}
}
