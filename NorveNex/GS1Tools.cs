using System;

namespace NorveNex
{
    public static class GS1Tools
    {
        /// <summary>
        /// Checks if a GTIN is valid.
        /// 
        /// WARNING: This does not work with all GTINs, because not all GTINs
        /// have a length of 14 or less, there are boundaries where the number
        /// goes beyong the 14 digit limit.
        /// </summary>
        public static bool ValidGTIN(string gtin)
        {
            // check number of digits
            if (gtin.Length != 14 && gtin.Length != 13 && gtin.Length != 12 && gtin.Length != 8)
            {
                return false;
            }
            // check if all digits.
            foreach (char c in gtin)
            {
                if (!Char.IsDigit(c))
                {
                    return false;
                }
            }

            if (gtin[gtin.Length-1].ToString() != GS1Tools.CalcControlDigit(gtin))
               return false;
            return true;
        }


        /// <summary>
        /// Fix the Control digit of a number, like a GTIN or SSCC
        /// </summary>
        public static string FixControlDigit(string number, int length)
        {
            // check numeber length
            if (number.Length != 13 && number.Length != 12 && number.Length != 8 && number.Length !=14)
            {
                return string.Empty;
            }
            
            return (number.Substring(0, number.Length - 1) 
                + CalcControlDigit(number)).PadLeft(length, '0');
        }

        /// <summary>
        /// Gets the Control Digit, or Check Digit, of a number, outputs a string
        /// that has only 1 char.
        /// 
        /// The control digit is used to verify that the number is valid.
        /// </summary>
        /// <param name="number">The number including its (possibly wrong) control digit.</param>
        /// <returns>The control digit character.</returns>
        public static string CalcControlDigit(string number)
        {
            // Set the weighting factor to 3.
            int weightingFactor = 3;

            // Initialize a variable to hold the sum of the results
            // of the math operations we do in the 'for' loop below.
            int resultSum = 0;

            // We start from the last character that isn't the control digit
            // and walk back to the first character.
            for (int i = number.Length - 1 /* We exclude the control digit */; i > 0; i--)
            {
                resultSum += System.Convert.ToInt32(number.Substring(i - 1, 1)) 
                    * weightingFactor;
                // Alternate weighting factor values between 3 and 1.
                weightingFactor = 4 - weightingFactor;
            }

            int controlDigit = (1000 - resultSum) % 10;

            return controlDigit.ToString();
        }
    }
}
