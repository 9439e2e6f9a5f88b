// A replacement for Mehroz's Fraction class, which no package registry serves. It holds only
// what MainWindow calls, a constructor from double and ToString(), and hands the work to the
// Fractions package.
namespace Mehroz
{
    public class Fraction
    {
        private readonly Fractions.Fraction value;

        public Fraction(double value)
        {
            this.value = Fractions.Fraction.FromDoubleRounded(value);
        }

        public override string ToString()
        {
            return value.ToString();
        }
    }
}
