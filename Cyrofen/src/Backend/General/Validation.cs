using System;
using System.Globalization;
using System.Reflection;

namespace Cyrofen.Backend.General
{
    /// <summary>
    /// Checks typed values before they are stored, and tidies an entity's text before its fields
    /// are bound to SQL parameters.
    /// </summary>
    class Validation
    {
        /// <summary>
        /// Trims every public text property of the entity and turns a null text into an empty one,
        /// so no parameter is bound without a value. The same entity is returned.
        /// </summary>
        public object CleanDataForSQL(object inEntity)
        {
            foreach (PropertyInfo p in inEntity.GetType().GetProperties())
            {
                if (p.PropertyType == typeof(string) && p.CanRead && p.CanWrite)
                {
                    string value = (string)p.GetValue(inEntity, null);
                    p.SetValue(inEntity, value == null ? "" : value.Trim(), null);
                }
            }
            return inEntity;
        }

        /// <summary>
        /// True when the text is an amount of money under the current culture, such as "10.59"
        /// or "$1,234.50".
        /// </summary>
        public bool Validate_Currency(string inAmount)
        {
            decimal amount;
            return decimal.TryParse(inAmount, NumberStyles.Currency, CultureInfo.CurrentCulture, out amount);
        }

        /// <summary>
        /// True when the text is not a whole number, such as "1.5" or "abc": quantities and
        /// markups are entered as whole numbers (12, 10).
        /// </summary>
        public bool Validate_Decimal(string inNumber)
        {
            int number;
            return !int.TryParse(inNumber, NumberStyles.Integer, CultureInfo.CurrentCulture, out number);
        }
    }
}
