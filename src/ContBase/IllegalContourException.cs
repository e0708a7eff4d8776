/*
 * Exception signalling an invalid contour, created with or without a message.
 */
using System;
namespace ContBase
{
	[Serializable]
	public class IllegalContourException : System.Exception
	{

		public IllegalContourException(System.String message) : base(message)
        {
        }
		public IllegalContourException() :base()
        {
        }

    }
}
