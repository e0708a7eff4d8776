/*
 * Checks MeasuredValue: conversion and formatting in other units, sums within one measure,
 * products and quotients that yield derived measures, equality within a tolerance, and refusal to
 * mix measures or take unknown formats. Mm builds the millimetre values the tests start from.
 */
using System;
using System.Globalization;
using System.Threading;
using CyteRel.Works.Core.Measures;
using Xunit;

namespace CyteRel.Tests
{
    /// <summary>Measures (Works/Core/Measures): values convert between units, combine into derived measures and format with their sign.</summary>
    public class MeasureTests
    {
        private static MeasuredValue Mm(double v) => new MeasuredValue(v, MeasureSystem.Millimeter);

        [Fact]
        public void Value_ConvertsAndFormatsInAnyUnit()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // Invariant culture keeps the decimal point in "1.5" on any machine; the finally
            // restores the thread's culture for the tests that follow.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try
            {
                MeasuredValue length = Mm(1500);
                Assert.Equal(1.5, length.ToUnits(MeasureSystem.Meter));
                // BringToDefault gives a length in metres: 1500 mm becomes 1.5.
                Assert.Equal(1.5, length.BringToDefault);
                // The digit after "T:" sets the decimals shown: 1 gives 1.5, 0 gives 1500.
                Assert.Equal("1.5 м", length.ToString(MeasureSystem.Meter, "T:1"));
                Assert.Equal("1500 MM", length.ToString("T:0"));
                // 1 km plus 500 m, read in metres, is 1500.
                Assert.Equal(1500, (new MeasuredValue(1, MeasureSystem.Kilometer) + new MeasuredValue(500, MeasureSystem.Meter)).ToUnits(MeasureSystem.Meter));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void Products_AndQuotients_AreDerivedMeasures()
        {
            MeasuredValue area = new MeasuredValue(2, MeasureSystem.Meter) * Mm(3000);
            Assert.True(area.HasType(MeasureSystem.Square));
            // 2 m times 3000 mm is 2 × 3 = 6 square metres, compared to 6 decimal places.
            Assert.Equal(6, area.BringToDefault, 6);

            MeasuredValue speed = new MeasuredValue(30, MeasureSystem.Meter) / new MeasuredValue(1, MeasureSystem.Minute);
            Assert.True(speed.HasType(MeasureSystem.Velocity));
            // 30 m over 1 minute is 30 m over 60 s, so 0.5 m/s.
            Assert.Equal(0.5, speed.BringToDefault, 6);

            // Millimetres over millimetres leave a plain ratio with no named measure.
            Assert.True((Mm(600) / Mm(300)).Unnamed);
        }

        [Fact]
        public void Comparison_HoldsWithinTolerance_AndRefusesOtherMeasures()
        {
            // The values differ by 1e-7 mm and still compare equal.
            Assert.Equal(new MeasuredValue(1, MeasureSystem.Meter), Mm(1000.0000001));
            Assert.True(Mm(999) < new MeasuredValue(1, MeasureSystem.Meter));
            MeasuredValue mass = new MeasuredValue(1, MeasureSystem.Kilogram);
            // Mixing length with mass fails in arithmetic and in comparison alike.
            Assert.Throws<ArgumentException>(() => Mm(1) + mass);
            Assert.Throws<ArgumentException>(() => Mm(1).CompareTo(mass));
            Assert.Throws<FormatException>(() => Mm(1).ToString("X"));
        }
    }
}
