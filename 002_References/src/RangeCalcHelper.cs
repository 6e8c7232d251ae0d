/*
 * Derives an output span, a scale and an offset from output and input limits; calcOffset reuses
 * calcScale.
 */
namespace References
{
	class RangeCalcHelper
	{
		public static double calcOrange(double Omax, double Omin, double Imin)
		{
			double Orange = Omax - Omin;
			if (Imin != 0)
				Orange /= 2;
			return Orange;
		}

		public static double calcScale(double Orange, double Irange)
		{
			// A zero input range gives scale 1, so the offset becomes tmp / 3.
			if (Irange == 0)
				return 1;
			return Orange / 3 / Irange;
		}

		public static double calcOffset(double Omin, double Orange, double Imin, double Irange)
		{
			double tmp = Omin;
			if (Imin != 0) {
				tmp = Omin + Orange;
			}

			double scaling = calcScale(Orange, Irange);

			// Example: Omin 2, Orange 10, Imin 0, Irange 5 gives scale 10/3/5 ≈ 0.667 and offset 2
			// / (3 × 0.667) = 1.
			double offset = (1 / (3 * scaling)) * tmp;

			return offset;
		}
	}
}
