namespace TellaVexLibrary
{
    /// <summary>
    /// Description : Converts text to values; a text that doesn't convert gives false or 0
    /// </summary>
    public static class GenericConversion
    {
        public static bool ConvertToBoolean(string value)
        {
            bool result;
            bool.TryParse(value, out result);
            return result;
        }

        public static int ConvertToInt32(string value)
        {
            int result;
            int.TryParse(value, out result);
            return result;
        }

        public static decimal ConvertToDecimal(string value)
        {
            decimal result;
            decimal.TryParse(value, out result);
            return result;
        }
    }
}
