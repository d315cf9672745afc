/*
 * Writes a count compactly: below 1000 as it is, negatives included, and otherwise divided by 1000
 * up to four times, with two decimals and a unit. So 2500000 gives 2.50M, and 10^15, which is past
 * the last unit, gives 1000.00T.
 */
using System.Globalization;

namespace TapOrcUtility {

	/// <summary>
	/// A count written compactly: 1234 is 1.23K.
	/// </summary>
	public class TapOrcNumber {
		static string[] sUnits = { "K", "M", "B", "T" };
		long mValue;

		public TapOrcNumber(long value){
			mValue = value;
		}

		public override string ToString(){
			if(mValue < 1000) return mValue.ToString();
			double value = mValue;
			int unit = -1;
			while(value >= 1000 && unit < sUnits.Length - 1){
				value /= 1000;
				unit++;
			}
			return value.ToString("0.00", CultureInfo.InvariantCulture) + sUnits[unit];
		}
	}
}
