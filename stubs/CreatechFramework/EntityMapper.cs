// A stand-in for the maker's CreatechFramework, which no registry serves: written from its callers.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;

namespace CreatechFramework.EntityBase
{
    /// <summary>
    /// Fills entities from a query's result set: each row makes one object, created with its
    /// parameterless constructor, whose CreaColumn properties are then set from the columns of the
    /// same name, matched exactly.
    /// </summary>
    public static class EntityMapper
    {
        public static List<T> Fill<T>(IDataReader reader) where T : new()
        {
            var columns = new List<(PropertyInfo Property, int Ordinal, Type Type)>();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                var column = property.GetCustomAttribute<CreaColumnAttribute>();
                if (column != null)
                {
                    Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                    columns.Add((property, Ordinal(reader, column.Name), type));
                }
            }

            var entities = new List<T>();
            while (reader.Read())
            {
                var entity = new T();
                foreach (var column in columns)
                {
                    object value = reader.GetValue(column.Ordinal);
                    column.Property.SetValue(entity, value is DBNull ? null : Convert.ChangeType(value, column.Type, CultureInfo.InvariantCulture));
                }
                entities.Add(entity);
            }
            return entities;
        }

        private static int Ordinal(IDataReader reader, string name)
        {
            for (int i = 0; i < reader.FieldCount; i++)
            {
                if (reader.GetName(i) == name)
                {
                    return i;
                }
            }
            throw new InvalidOperationException("The result set has no column " + name + ".");
        }
    }
}
