/*
 * Declares a converter that gives a double coefficient for converting one currency into another.
 */
namespace CyteRel.Works.Core.Financial
{
	public interface ICurrencyConverter
	{
        double GetCoefficient(Currency from, Currency to);
    }
}
