using System;
using System.Globalization;
using System.Reflection;

namespace LocalModels
{
    /// <summary>
    /// Base of every table row: fills the public fields whose names match the table's columns.
    /// </summary>
    public class BeanBuilder
    {
        public void Fill(string[] names, string[] values)
        {
            for (int i = 0; i < names.Length && i < values.Length; i++)
            {
                FieldInfo field = GetType().GetField(names[i].Trim(), BindingFlags.Public | BindingFlags.Instance);
                if (field == null)
                    continue;
                string value = values[i].Trim();
                if (field.FieldType == typeof(string))
                    field.SetValue(this, value);
                else if (value.Length > 0)
                    field.SetValue(this, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
            }
        }
    }
}
