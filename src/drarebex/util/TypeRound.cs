namespace drarebex.util 
{
    /// <summary>
    /// Members start at 1, so a default value of 0 matches no mode.
    /// </summary>
    public enum TypeRound
    {
		RoundMin=1, // return smallest integer in the interval
        RoundMax=2, // return higher integer in the interval
        RoundNearest=3, // return nearest integer
    }
}
