using System;

namespace MdsApi
{
    ///<summary>Decimal value is an unsyned integer value plus
    ///an exponent value in the range from -7 to 0</summary>
    [Serializable]
    public class DecimalStruct
    {
        ///<summary>an integer value - left part of the real number</summary>
        public int Mantissa;

        ///<summary>exponent - right (radix) part of the real number</summary>
        public char Exponent; // actually, exponent range [-7..0]

        ///<summary>Consstrucs DecimalStruct as zero value</summary>
        ///<remarks>Integer value of the undefined decimal is zero and exponent
        ///is also zero, that it difference from the <i>ptr</i> value, which is
        ///numeric quiet NaN, that looks like (0x7FC00000, '\0')</remarks>
        public DecimalStruct()
        {
            // Undefined is (0, 0), which is the same as a real zero value.
            Mantissa = 0;
            Exponent = '\0';
        }

        ///<summary>Constructs DecimalStuct from the specified mantissa and
        ///exponent values</summary>
        ///<param name="mantissa">Integer value</param>
        ///<param name="exponent">Radix value</param>
        public DecimalStruct(int mantissa, char exponent)
        {
            Mantissa = mantissa;
            Exponent = exponent;
        }

        ///<summary>Determines whether the DecimalStruct is undefined value</summary>
        ///<returns>True if is undefined - otherwise - False</returns>
        public bool IsUndefined()
        {
            // The == here compares references, because the class has no operator overload, so only
            // the exact Undef instance counts as undefined.
            return this == Undef.APIUndefDecimal;
        }
    }
}
